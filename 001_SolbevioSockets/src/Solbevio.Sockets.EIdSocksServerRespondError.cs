/*
 * Declares EIdSocksServerRespondError under EIdSocksError, plus its reference class he, which
 * holds the single he in ayt. The he constructor records EIdSocksServerRespondError's type handle
 * and the parent EIdSocksError.hf.ayu. The static constructor then forces the exception type to
 * initialize. Create calls through he return fresh EIdSocksServerRespondError objects typed as
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksServerRespondError : EIdSocksError
	{
		/// <summary>
		/// AMsg goes unchanged to the EIdSocksError string constructor.
		/// </summary>
		public EIdSocksServerRespondError(string AMsg) : base(AMsg) { }
		public EIdSocksServerRespondError() { }
		public EIdSocksServerRespondError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class he : EIdSocksError.hf
		{
			/// <summary>
			/// Assigned by he's static constructor.
			/// </summary>
			public static he ayt;
			
			public  he() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksServerRespondError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static he()
			{
				ayt = new EIdSocksServerRespondError.he();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerRespondError).TypeHandle);
			}
			
			/// <summary>
			/// Any exception from the constructor propagates to the caller after the finally block
			/// runs; only a completed construction reaches the return.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerRespondError(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerRespondError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerRespondError(message, innerException);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
		}
		
	}
	
}
