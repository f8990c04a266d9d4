using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Solbevio.Sockets
{
	/// <summary>
	/// Root of the library's exceptions; EIdException derives from it.
	/// </summary>
	[TUnitName("Solbevio.Sockets.IdException")]
	public class EIdExceptionBase : Exception
	{
		public EIdExceptionBase(string AMsg) : base(AMsg) { }
		public EIdExceptionBase() { }
		public EIdExceptionBase(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Root exception metaclass: declares the three virtual factories that every exception
		/// metaclass overrides; asx holds the shared instance.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class bg : TClass
		{
			public static bg asx;
			public bg() { FInstanceTypeHandle = typeof(EIdExceptionBase).TypeHandle; }
			static bg()
			{
				asx = new EIdExceptionBase.bg();
				RuntimeHelpers.RunClassConstructor(typeof(EIdExceptionBase).TypeHandle);
			}
			public virtual object Create(string AMsg) { return new EIdExceptionBase(AMsg); }
			public virtual object Create() { return new EIdExceptionBase(); }
			public virtual object Create(string message, Exception innerException) { return new EIdExceptionBase(message, innerException); }
		}
	}
}
