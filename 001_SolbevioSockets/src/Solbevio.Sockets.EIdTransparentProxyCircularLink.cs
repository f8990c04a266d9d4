/*
 * Declares EIdTransparentProxyCircularLink, an EIdException subclass, and gz, its nested reference
 * class. gz's static constructor builds the single gz stored in ayo; its constructor fixes the
 * type handle to EIdTransparentProxyCircularLink and the parent link to EIdException.bf.asw. The
 * static constructor then makes the runtime run the exception's type initializer. Its Create
 * overloads return new exceptions built from the arguments they are given.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdCustomTransparentProxy")]
	public class EIdTransparentProxyCircularLink : EIdException
	{
		public EIdTransparentProxyCircularLink(string AMsg) : base(AMsg) { }
		public EIdTransparentProxyCircularLink() { }
		public EIdTransparentProxyCircularLink(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class gz : EIdException.bf
		{
			public static gz ayo;
			
			public  gz() : base()
			{
				FInstanceTypeHandle = typeof(EIdTransparentProxyCircularLink).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static gz()
			{
				ayo = new EIdTransparentProxyCircularLink.gz();
				// The type initializer of EIdTransparentProxyCircularLink runs at most once, so
				// this call has no effect if the class was already initialized.
				RuntimeHelpers.RunClassConstructor(typeof(EIdTransparentProxyCircularLink).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdTransparentProxyCircularLink(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// Creates the exception with no message argument.
			/// </summary>
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdTransparentProxyCircularLink();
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
					object Self = new EIdTransparentProxyCircularLink(message, innerException);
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
