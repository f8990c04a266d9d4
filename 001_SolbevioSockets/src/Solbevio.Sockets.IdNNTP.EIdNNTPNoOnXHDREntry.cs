/*
 * Provides td, the class object for EIdNNTPNoOnXHDREntry, chained under EIdNNTPException.sz. The
 * static constructor creates the single td and keeps it in bkm. Each Create override constructs
 * EIdNNTPNoOnXHDREntry with the given arguments and returns it as object.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdNNTP")]
    public partial class EIdNNTPNoOnXHDREntry : Solbevio.Sockets.EIdNNTPException
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class td : Solbevio.Sockets.EIdNNTPException.sz
        {
            public td()
            {
                // Records which exception type this object stands for, as a runtime type handle.
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdNNTPNoOnXHDREntry).TypeHandle;
                FClassParent = Solbevio.Sockets.EIdNNTPException.sz.bki;
            }

            static td()
            {
                bkm = new Solbevio.Sockets.EIdNNTPNoOnXHDREntry.td();
                // The runtime runs EIdNNTPNoOnXHDREntry's static constructor here unless it has
                // already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdNNTPNoOnXHDREntry).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdNNTPNoOnXHDREntry(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                // Returns a new instance on every call, so no exception object is shared between
                // callers.
                Result = new EIdNNTPNoOnXHDREntry();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdNNTPNoOnXHDREntry(message, innerException);
                return Result;
            }
        }
    }
}
