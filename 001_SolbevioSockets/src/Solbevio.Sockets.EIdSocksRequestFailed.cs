/*
 * Declares EIdSocksRequestFailed beneath EIdSocksError and the reference class hi that stands for
 * it. One hi is created when hi is first initialized and is kept in ayx; it carries the
 * exception's type handle and the parent link EIdSocksError.hf.ayu. Code holding hi, or a
 * reference typed as its base, creates exceptions through the Create overrides instead of naming
 * the constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksRequestFailed : EIdSocksError
	{
		public EIdSocksRequestFailed(string AMsg) : base(AMsg) { }
		public EIdSocksRequestFailed() { }
		public EIdSocksRequestFailed(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hi : EIdSocksError.hf
		{
			public static hi ayx;
			
			public  hi() : base()
			{
				// Ties this reference object to the one exception class it creates.
				FInstanceTypeHandle = typeof(EIdSocksRequestFailed).TypeHandle;
				FClassParent = EIdSocksError.hf.ayu;
			}
			static hi()
			{
				ayx = new EIdSocksRequestFailed.hi();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksRequestFailed).TypeHandle);
			}
			
			/// <summary>
			/// result is declared as object and filled from instance in the finally block. On
			/// normal exit it is the freshly built EIdSocksRequestFailed.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksRequestFailed(AMsg);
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
					object Self = new EIdSocksRequestFailed();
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
					object Self = new EIdSocksRequestFailed(message, innerException);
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
