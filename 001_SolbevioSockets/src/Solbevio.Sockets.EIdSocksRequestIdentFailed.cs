/*
 * Declares EIdSocksRequestIdentFailed as an EIdSocksError subclass, together with its reference
 * class hk, whose static constructor keeps the sole hk in ayz. That instance records the
 * exception's type handle and uses EIdSocksError.hf.ayu as its parent link. Creating it is
 * followed by a forced run of the exception class's own type initializer. Three Create overrides
 * give the three constructor forms.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksRequestIdentFailed : EIdSocksError
	{
		public EIdSocksRequestIdentFailed(string AMsg) : base(AMsg) { }
		public EIdSocksRequestIdentFailed() { }
		public EIdSocksRequestIdentFailed(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hk : EIdSocksError.hf
		{
			public static hk ayz;
			
			public  hk() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksRequestIdentFailed).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hk()
			{
				ayz = new EIdSocksRequestIdentFailed.hk();
				// RuntimeHelpers.RunClassConstructor does nothing more if the type initializer has
				// already run, so the exception class is never initialized twice by this call.
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksRequestIdentFailed).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksRequestIdentFailed(AMsg);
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
					object Self = new EIdSocksRequestIdentFailed();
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
					object Self = new EIdSocksRequestIdentFailed(message, innerException);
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
