/*
 * Declares EIdTransparentProxyUDPNotSupported under EIdException, together with ha, the reference
 * class that creates it and keeps its single instance in ayp. ha's constructor records the
 * exception's type handle and takes EIdException.bf.asw as parent. Its static constructor stores
 * the instance before forcing the exception type's initialization. Each Create override calls the
 * exception constructor with the same parameters and returns the result as object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdCustomTransparentProxy")]
	public class EIdTransparentProxyUDPNotSupported : EIdException
	{
		public EIdTransparentProxyUDPNotSupported(string AMsg) : base(AMsg) { }
		public EIdTransparentProxyUDPNotSupported() { }
		public EIdTransparentProxyUDPNotSupported(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class ha : EIdException.bf
		{
			public static ha ayp;
			
			public  ha() : base()
			{
				FInstanceTypeHandle = typeof(EIdTransparentProxyUDPNotSupported).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static ha()
			{
				ayp = new EIdTransparentProxyUDPNotSupported.ha();
				RuntimeHelpers.RunClassConstructor(typeof(EIdTransparentProxyUDPNotSupported).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdTransparentProxyUDPNotSupported(AMsg);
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
					object Self = new EIdTransparentProxyUDPNotSupported();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			/// <summary>
			/// If the constructor throws, the finally block sets result to the still-null instance,
			/// but result is never returned, because the exception leaves the method first.
			/// </summary>
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdTransparentProxyUDPNotSupported(message, innerException);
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
