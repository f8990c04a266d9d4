/*
 * Declares EIdSocksServerPermissionError beneath EIdSocksError, with its nested reference class
 * hx, whose single instance lives in azm. hx's constructor fixes the type handle to
 * EIdSocksServerPermissionError and the parent link to EIdSocksError.hf.ayu. Its static
 * constructor stores that instance first and only then runs the exception's type initializer. The
 * Create overrides mirror the constructors one for one.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksServerPermissionError : EIdSocksError
	{
		public EIdSocksServerPermissionError(string AMsg) : base(AMsg) { }
		public EIdSocksServerPermissionError() { }
		public EIdSocksServerPermissionError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public class hx : EIdSocksError.hf
		{
			public static hx azm;
			
			public  hx() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksServerPermissionError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hx()
			{
				azm = new EIdSocksServerPermissionError.hx();
				// This comes after the assignment to azm, so the exception class is initialized
				// once the reference instance already exists.
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerPermissionError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerPermissionError(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Builds the exception through its parameterless constructor and returns it as object.
			/// </summary>
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerPermissionError();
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
					object Self = new EIdSocksServerPermissionError(message, innerException);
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
