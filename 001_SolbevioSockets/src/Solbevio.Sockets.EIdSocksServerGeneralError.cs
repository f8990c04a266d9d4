/*
 * Declares EIdSocksServerGeneralError, an EIdSocksError subclass, and hw, the reference class
 * standing for it. The sole hw, stored in azl, is made during hw's type initialization with the
 * exception's type handle and the parent link EIdSocksError.hf.ayu. The exception class is
 * initialized right after. Its Create overrides forward their arguments to the matching
 * constructors.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksServerGeneralError : EIdSocksError
	{
		public EIdSocksServerGeneralError(string AMsg) : base(AMsg) { }
		public EIdSocksServerGeneralError() { }
		public EIdSocksServerGeneralError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hw : EIdSocksError.hf
		{
			/// <summary>
			/// Set once, by hw's static constructor, to the hw it builds.
			/// </summary>
			public static hw azl;
			
			public  hw() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksServerGeneralError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hw()
			{
				azl = new EIdSocksServerGeneralError.hw();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerGeneralError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerGeneralError(AMsg);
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
					object Self = new EIdSocksServerGeneralError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Through virtual dispatch, a call on a reference typed as EIdSocksError.hf that holds
			/// azl lands here.
			/// </summary>
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerGeneralError(message, innerException);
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
