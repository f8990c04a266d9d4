/*
 * Defines EIdCouldNotBindSocket, a sibling of EIdCanNotBindPortInRange under EIdSocketHandleError,
 * plus its nested reference class gw. The gw static constructor stores the only gw in ayl, then
 * runs the exception class's type initializer. The gw constructor records the exception's type
 * handle and points its parent link at EIdSocketHandleError.gt.ayi. The three Create overrides
 * match the three constructors one for one.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdException")]
	public class EIdCouldNotBindSocket : EIdSocketHandleError
	{
		public EIdCouldNotBindSocket(string AMsg) : base(AMsg) { }
		public EIdCouldNotBindSocket() { }
		public EIdCouldNotBindSocket(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class gw : EIdSocketHandleError.gt
		{
			public static gw ayl;
			
			public  gw() : base()
			{
				FInstanceTypeHandle = typeof(EIdCouldNotBindSocket).TypeHandle;
				FClassParent = EIdSocketHandleError.gt.ayi;
			}
			static gw()
			{
				ayl = new EIdCouldNotBindSocket.gw();
				RuntimeHelpers.RunClassConstructor(typeof(EIdCouldNotBindSocket).TypeHandle);
			}
			
			/// <summary>
			/// The base reference class declares this method virtual, so a call made through a
			/// reference typed as that base, but holding ayl, ends up here and yields an
			/// EIdCouldNotBindSocket.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdCouldNotBindSocket(AMsg);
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
					object Self = new EIdCouldNotBindSocket();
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
					object Self = new EIdCouldNotBindSocket(message, innerException);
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
