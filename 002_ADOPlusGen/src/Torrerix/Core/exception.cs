using System;

namespace Torrerix.Core
{
	/// <summary>
	/// Raises errors in one line: exception.e.Throw / IfNull / IfTrue. A subclass may raise its
	/// own exception type by overriding Create (see ADOPlus.EFailedRowValidation.e).
	/// </summary>
	public class exception
	{
		public static readonly exception e = new exception();

		protected virtual Exception Create(string aMessage)
		{
			return new Exception(aMessage);
		}

		public void Throw(string aMessage)
		{
			throw Create(aMessage);
		}

		public void IfNull(object aValue, string aMessage)
		{
			if (aValue == null) Throw(aMessage);
		}

		public void IfTrue(bool aCondition, string aMessage)
		{
			if (aCondition) Throw(aMessage);
		}
	}
}
