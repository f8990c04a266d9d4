/*
 * Declares EIdSocksServerNetUnreachableError as an EIdSocksError subclass, and hy, its reference
 * class. The only hy is created in hy's static constructor and stored in azn; it records the
 * exception's type handle and links to EIdSocksError.hf.ayu. That constructor then makes the
 * runtime initialize EIdSocksServerNetUnreachableError. Each Create override constructs the
 * exception with the arguments it receives.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksServerNetUnreachableError : EIdSocksError
	{
		public EIdSocksServerNetUnreachableError(string AMsg) : base(AMsg) { }
		/// <summary>
		/// No message is given here; the base parameterless constructor is used.
		/// </summary>
		public EIdSocksServerNetUnreachableError() { }
		public EIdSocksServerNetUnreachableError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hy : EIdSocksError.hf
		{
			public static hy azn;
			
			public  hy() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksServerNetUnreachableError).TypeHandle;
				// Copies the parent reference instance, so following FClassParent from hy leads to
				// hf's instance, matching EIdSocksServerNetUnreachableError : EIdSocksError.
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hy()
			{
				azn = new EIdSocksServerNetUnreachableError.hy();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerNetUnreachableError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerNetUnreachableError(AMsg);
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
					object Self = new EIdSocksServerNetUnreachableError();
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
					object Self = new EIdSocksServerNetUnreachableError(message, innerException);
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
