/*
 * Declares EIdSocksAuthError, one of the EIdSocksError subclasses, and its reference type hh. The
 * single hh is made in hh's static constructor and kept in ayw. Its constructor records the
 * exception's type handle and sets the parent link to EIdSocksError.hf.ayu, the shared instance of
 * EIdSocksError's reference type. Create calls through hh return new EIdSocksAuthError objects
 * typed as object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksAuthError : EIdSocksError
	{
		public EIdSocksAuthError(string AMsg) : base(AMsg) { }
		public EIdSocksAuthError() { }
		public EIdSocksAuthError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hh : EIdSocksError.hf
		{
			public static hh ayw;
			
			public  hh() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksAuthError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hh()
			{
				ayw = new EIdSocksAuthError.hh();
				// This runs only after ayw is assigned, so the exception's type initializer is
				// started with the reference instance already in place.
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksAuthError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksAuthError(AMsg);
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
					object Self = new EIdSocksAuthError();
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
					object Self = new EIdSocksAuthError(message, innerException);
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
