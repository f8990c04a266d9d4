/*
 * Defines two exception types that carry only a message and an optional inner exception. Each has
 * a nested class whose shared Instance builds that exception through three Create overloads and
 * returns it as object. Touching the nested class sets Instance and then forces the exception's
 * static constructor, which in turn forces the static constructor of
 * Solbevio.Sockets.Units.IdIMAP4. The second type repeats the first pattern exactly.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.System.RTL2;

namespace Solbevio.Sockets {
using Solbevio.Sockets.Protocols;
using Solbevio.Sockets.Stack;
using Solbevio.Sockets.Types;
using Solbevio.Sockets.Utils;


[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdIMAP4")]
public class EIdNumberInvalid : EIdException {
	
	[global::System.CLSCompliantAttribute(false)]
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class MetaEIdNumberInvalid : EIdException.cs {
		
		/// <summary>
		/// Null until the static constructor below runs, then holds the one instance that it
		/// creates.
		/// </summary>
		public static EIdNumberInvalid.MetaEIdNumberInvalid Instance;
		public MetaEIdNumberInvalid() {
			// The type handle ties this instance to the exception type its Create overloads build,
			// and FClassParent points at EIdException.cs.bdm.
			this.FInstanceTypeHandle = typeof(EIdNumberInvalid).TypeHandle;
			this.FClassParent = EIdException.cs.bdm;
		}
		
		static MetaEIdNumberInvalid() {
			// Instance is assigned before the exception's static constructor is forced, so it is
			// already set while that chain of initialisation runs.
			EIdNumberInvalid.MetaEIdNumberInvalid.Instance = new EIdNumberInvalid.MetaEIdNumberInvalid();
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(EIdNumberInvalid).TypeHandle);
		}
		
		/// <summary>
		/// Each overload calls the matching constructor; the result is typed as object to fit the
		/// overridden signature.
		/// </summary>
		public override object Create(string AMsg) {
			object c = new EIdNumberInvalid(AMsg);
			return c;
		}
		
		public override object Create() {
			object c = new EIdNumberInvalid();
			return c;
		}
		
		public override object Create(string message, global::System.Exception innerException) {
			object c = new EIdNumberInvalid(message, innerException);
			return c;
		}
	}

	/// <summary>
	/// RunClassConstructor runs the IdIMAP4 static constructor only if it has not yet run, so using
	/// this exception first sets up that type.
	/// </summary>
	static EIdNumberInvalid() {
		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
			typeof(Solbevio.Sockets.Units.IdIMAP4).TypeHandle);
	}

	public EIdNumberInvalid(string AMsg) : base(AMsg) { }
	/// <summary>
	/// The parameterless form calls the base parameterless constructor implicitly.
	/// </summary>
	public EIdNumberInvalid() { }
	public EIdNumberInvalid(string message, global::System.Exception innerException) : base(message, innerException) { }
} // EIdNumberInvalid
} // Sockets
namespace Solbevio.Sockets {
using Solbevio.Sockets.Protocols;
using Solbevio.Sockets.Stack;
using Solbevio.Sockets.Types;
using Solbevio.Sockets.Utils;


[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdIMAP4")]
public class EIdDisconnectedProbablyIdledOut : EIdException {
	
	[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[global::System.CLSCompliantAttribute(false)]
	public class MetaEIdDisconnectedProbablyIdledOut : EIdException.cs {
		
		public static EIdDisconnectedProbablyIdledOut.MetaEIdDisconnectedProbablyIdledOut Instance;
		public MetaEIdDisconnectedProbablyIdledOut() {
			this.FInstanceTypeHandle = typeof(EIdDisconnectedProbablyIdledOut).TypeHandle;
			this.FClassParent = EIdException.cs.bdm;
		}
		
		static MetaEIdDisconnectedProbablyIdledOut() {
			// Same order as above: Instance is set first, then the exception's static constructor
			// is forced.
			EIdDisconnectedProbablyIdledOut.MetaEIdDisconnectedProbablyIdledOut.Instance = new EIdDisconnectedProbablyIdledOut.MetaEIdDisconnectedProbablyIdledOut();
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(EIdDisconnectedProbablyIdledOut).TypeHandle);
		}
		
		public override object Create(string AMsg) {
			object c = new EIdDisconnectedProbablyIdledOut(AMsg);
			return c;
		}
		
		public override object Create() {
			object c = new EIdDisconnectedProbablyIdledOut();
			return c;
		}
		
		public override object Create(string message, global::System.Exception innerException) {
			object c = new EIdDisconnectedProbablyIdledOut(message, innerException);
			return c;
		}
	}

	/// <summary>
	/// Like the first type, this forces the IdIMAP4 static constructor before the exception is
	/// used.
	/// </summary>
	static EIdDisconnectedProbablyIdledOut() {
		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
			typeof(Solbevio.Sockets.Units.IdIMAP4).TypeHandle);
	}

	public EIdDisconnectedProbablyIdledOut(string AMsg) : base(AMsg) { }
	public EIdDisconnectedProbablyIdledOut() { }
	public EIdDisconnectedProbablyIdledOut(string message, global::System.Exception innerException) : base(message, innerException) { }
} // EIdDisconnectedProbablyIdledOut
} // Sockets
