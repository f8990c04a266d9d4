/*
 * Defines a socket-handle error under EIdSocketHandleError, plus its nested reference class gv,
 * which lets code build this exception through an object rather than a new expression. gv's static
 * constructor makes the one gv kept in ayk, then forces EIdCanNotBindPortInRange's own type
 * initializer to run. Each gv carries the exception's type handle and a link to the parent
 * reference EIdSocketHandleError.gt.ayi.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdException")]
	public class EIdCanNotBindPortInRange : EIdSocketHandleError
	{
		public EIdCanNotBindPortInRange(string AMsg) : base(AMsg) { }
		public EIdCanNotBindPortInRange() { }
		public EIdCanNotBindPortInRange(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class gv : EIdSocketHandleError.gt
		{
			public static gv ayk;
			
			public  gv() : base()
			{
				FInstanceTypeHandle = typeof(EIdCanNotBindPortInRange).TypeHandle;
				// Reading this static field makes sure the gt type is initialized before its value
				// is copied into the parent link.
				FClassParent = EIdSocketHandleError.gt.ayi;
			}
			static gv()
			{
				ayk = new EIdCanNotBindPortInRange.gv();
				RuntimeHelpers.RunClassConstructor(typeof(EIdCanNotBindPortInRange).TypeHandle);
			}
			
			/// <summary>
			/// Returns the new exception typed as object, so a caller that needs the exception type
			/// must cast.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdCanNotBindPortInRange(AMsg);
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
					object Self = new EIdCanNotBindPortInRange();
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
					object Self = new EIdCanNotBindPortInRange(message, innerException);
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
