/*
 * Declares EIdSocksServerConnectionRefusedError under EIdSocksError and its nested reference class
 * ia, whose one instance, azp, is created by ia's static constructor. That instance holds the
 * exception's type handle and points to EIdSocksError.hf.ayu as parent, mirroring the class
 * inheritance. After storing it, the static constructor forces the exception class to initialize.
 * The Create overrides build the exception with the same three argument shapes as its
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
	public class EIdSocksServerConnectionRefusedError : EIdSocksError
	{
		public EIdSocksServerConnectionRefusedError(string AMsg) : base(AMsg) { }
		public EIdSocksServerConnectionRefusedError() { }
		public EIdSocksServerConnectionRefusedError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class ia : EIdSocksError.hf
		{
			public static ia azp;
			
			public  ia() : base()
			{
				// The type handle ties this reference object to the one class it builds. It is set
				// inside the constructor, before the static constructor assigns the object to azp.
				FInstanceTypeHandle = typeof(EIdSocksServerConnectionRefusedError).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static ia()
			{
				azp = new EIdSocksServerConnectionRefusedError.ia();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerConnectionRefusedError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerConnectionRefusedError(AMsg);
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
					object Self = new EIdSocksServerConnectionRefusedError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// The result is typed as object, so a caller that needs the exception type must cast.
			/// </summary>
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksServerConnectionRefusedError(message, innerException);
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
