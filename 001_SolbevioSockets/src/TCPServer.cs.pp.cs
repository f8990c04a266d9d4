/*
 * Acts as a class-reference object for EIdTCPServerError. The static constructor builds the single
 * shared instance bdk, then forces the exception class's own static initialization to run. Each
 * Create overload builds a new EIdTCPServerError with the matching constructor and returns it as
 * object.
 */
using System;

namespace Solbevio.Sockets
{
	#region EIdTCPServerError
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdTCPServer")]
	public partial class EIdTCPServerError : EIdException
	{
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public class ly : EIdException.bf
		{
			public static ly bdk;
			public ly() : base()
			{
				// Binds this instance to EIdTCPServerError's type handle and to the parent value
				// held by the base nested class.
				FInstanceTypeHandle = typeof(global::Solbevio.Sockets.EIdTCPServerError).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static ly()
			{
				bdk = new global::Solbevio.Sockets.EIdTCPServerError.ly();
				// Runs after bdk is assigned, so the exception type's static setup can already see
				// it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Solbevio.Sockets.EIdTCPServerError).TypeHandle);
			}
			public override System.Object Create(System.String AMsg)
			{
				System.Object result = (System.Object)(new EIdTCPServerError(AMsg));
				return result;
			}
			public override System.Object Create()
			{
				System.Object result = (System.Object)(new EIdTCPServerError());
				return result;
			}
			public override System.Object Create(System.String message, System.Exception innerException)
			{
				System.Object result = (System.Object)(new EIdTCPServerError(message, innerException));
				return result;
			}
		}
	}
	#endregion
}
