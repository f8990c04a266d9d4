/*
 * Declares EIdSocksServerHostUnreachableError below EIdSocksError, along with the reference class
 * hz. hz's static constructor builds the single hz kept in azo, whose constructor stamps it with
 * this exception's type handle and with EIdSocksError.hf.ayu as parent. The static constructor
 * then forces the exception class's type initializer to run. The three Create overrides return new
 * instances built with the corresponding constructors.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksServerHostUnreachableError : EIdSocksError
	{
		public EIdSocksServerHostUnreachableError(string AMsg) : base(AMsg) { }
		public EIdSocksServerHostUnreachableError() { }
		public EIdSocksServerHostUnreachableError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hz : EIdSocksError.hf
		{
			public static hz azo;
			
			public  hz() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksServerHostUnreachableError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hz()
			{
				azo = new EIdSocksServerHostUnreachableError.hz();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerHostUnreachableError).TypeHandle);
			}
			
			/// <summary>
			/// instance stays null if the constructor throws. The finally block still copies it to
			/// result, yet the throw leaves the method, so no null is returned in that case.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerHostUnreachableError(AMsg);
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
					object Self = new EIdSocksServerHostUnreachableError();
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
					object Self = new EIdSocksServerHostUnreachableError(message, innerException);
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
