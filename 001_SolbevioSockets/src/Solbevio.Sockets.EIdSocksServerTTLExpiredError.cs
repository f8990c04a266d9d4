/*
 * Declares EIdSocksServerTTLExpiredError, an EIdSocksError subclass, and ib, its reference class.
 * ib's static constructor creates the one ib stored in azq, stamped with the exception's type
 * handle and with EIdSocksError.hf.ayu as its parent link. It then initializes the exception class
 * through RuntimeHelpers. Each Create override builds the exception with the constructor of
 * matching parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksServerTTLExpiredError : EIdSocksError
	{
		public EIdSocksServerTTLExpiredError(string AMsg) : base(AMsg) { }
		public EIdSocksServerTTLExpiredError() { }
		public EIdSocksServerTTLExpiredError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public class ib : EIdSocksError.hf
		{
			public static ib azq;
			
			public  ib() : base()
			{
				// Reading hf.ayu here makes sure the hf type is initialized, so the parent link is
				// read after hf's static setup.
				FInstanceTypeHandle = typeof(EIdSocksServerTTLExpiredError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static ib()
			{
				azq = new EIdSocksServerTTLExpiredError.ib();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerTTLExpiredError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerTTLExpiredError(AMsg);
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
					object Self = new EIdSocksServerTTLExpiredError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Both arguments pass through unchanged to the two-argument constructor.
			/// </summary>
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerTTLExpiredError(message, innerException);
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
