/*
 * Declares EIdTransparentProxyCantBind directly under EIdException, with its reference class hb,
 * whose one instance lives in ayq. The hb constructor records the exception's type handle and uses
 * EIdException.bf.asw as its parent link, mirroring the class inheritance. The static constructor
 * initializes the exception class after storing the instance. The Create overrides forward to the
 * three constructors.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
	public class EIdTransparentProxyCantBind : EIdException
	{
		public EIdTransparentProxyCantBind(string AMsg) : base(AMsg) { }
		public EIdTransparentProxyCantBind() { }
		/// <summary>
		/// Passes the message and inner exception to the EIdException two-argument constructor.
		/// </summary>
		public EIdTransparentProxyCantBind(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hb : EIdException.bf
		{
			public static hb ayq;
			
			public  hb() : base()
			{
				FInstanceTypeHandle = typeof(EIdTransparentProxyCantBind).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static hb()
			{
				ayq = new EIdTransparentProxyCantBind.hb();
				RuntimeHelpers.RunClassConstructor(typeof(EIdTransparentProxyCantBind).TypeHandle);
			}
			
			/// <summary>
			/// Calling this through a reference typed as EIdException.bf but holding ayq returns an
			/// EIdTransparentProxyCantBind, because the method overrides the base declaration.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdTransparentProxyCantBind(AMsg);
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
					object Self = new EIdTransparentProxyCantBind();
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
					object Self = new EIdTransparentProxyCantBind(message, innerException);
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
