/*
 * Pairs an otherwise empty ThreadSafeBoolean type with a nested class object that records its
 * runtime type handle and parent, and builds instances through Create.
 */
using Elrevia.Delphi;
using System;
namespace Solbevio.Sockets
{
[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
public class ThreadSafeBoolean : ThreadSafe {
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ThreadSafeBooleanClass : ThreadSafe.jf {
		public static ThreadSafeBooleanClass bue;
	    public ThreadSafeBooleanClass()
	    {
	        FInstanceTypeHandle = typeof(ThreadSafeBoolean).TypeHandle;
	        FClassParent = ThreadSafe.jf.bar;
	    }
	    /// <summary>
	    /// Builds the shared bue instance first, then forces ThreadSafeBoolean's own static
	    /// initialization to run.
	    /// </summary>
	    static ThreadSafeBooleanClass() {
	        bue = new ThreadSafeBoolean.ThreadSafeBooleanClass();
	        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeBoolean).TypeHandle);
	    }
	    /// <summary>
	    /// Each call returns a new ThreadSafeBoolean, typed as object.
	    /// </summary>
	    public override object Create() {
	        object c = new ThreadSafeBoolean();
	return c;
	    }
	}

}
}
