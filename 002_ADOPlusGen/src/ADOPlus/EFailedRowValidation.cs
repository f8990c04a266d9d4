using System;

namespace ADOPlus
{
	/// <summary>
	/// Raised when a row fails its reader's Validate: EFailedRowValidation.e.Throw(message).
	/// </summary>
	public class EFailedRowValidation : Exception
	{
		public static readonly Torrerix.Core.exception e = new Raiser();

		public EFailedRowValidation(string aMessage) : base(aMessage) {}

		private class Raiser : Torrerix.Core.exception
		{
			protected override Exception Create(string aMessage)
			{
				return new EFailedRowValidation(aMessage);
			}
		}
	}
}
