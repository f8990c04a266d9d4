/*
 * Declares EIdSocksError, the common base of the Socks exception classes, directly under
 * EIdException, together with its reference type hf. The hf instance in ayu serves as the parent
 * link for the reference types of its subclasses, such as hh, hg and hi. It links upward to
 * EIdException.bf.asw.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdSocksError : EIdException
	{
		public EIdSocksError(string AMsg) : base(AMsg) { }
		public EIdSocksError() { }
		public EIdSocksError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hf : EIdException.bf
		{
			/// <summary>
			/// Subclass reference types copy this into their parent link. Reading it there triggers
			/// hf's static constructor if that has not yet run, so the field is assigned by then.
			/// </summary>
			public static hf ayu;
			
			public  hf() : base()
			{
				FInstanceTypeHandle = typeof(EIdSocksError).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static hf()
			{
				ayu = new EIdSocksError.hf();
				RuntimeHelpers.RunClassConstructor(typeof(EIdSocksError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksError(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Yields an EIdSocksError built without a message argument.
			/// </summary>
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdSocksError();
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
					object Self = new EIdSocksError(message, innerException);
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
