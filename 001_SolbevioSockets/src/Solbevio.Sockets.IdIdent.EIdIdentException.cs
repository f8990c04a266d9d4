/*
 * Pairs EIdIdentException with a nested class object, ub. The object links to its parent object
 * and builds new instances of the exception. A static constructor stores one shared ub in blk.
 * Each Create overload mirrors an exception constructor and returns the new exception typed as
 * object.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentException : Solbevio.Sockets.EIdException
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ub : Solbevio.Sockets.EIdException.bf
        {
            public ub()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentException).TypeHandle;
                // Copies the reference that EIdException.bf.asw holds at construction time, so
                // this parent link is fixed once the single instance exists.
                FClassParent = Solbevio.Sockets.EIdException.bf.asw;
            }

            static ub()
            {
                blk = new Solbevio.Sockets.EIdIdentException.ub();
                // Runs the exception class's static constructor right after blk is set; the
                // runtime skips this step if that constructor has already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentException).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentException(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdIdentException();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentException(message, innerException);
                return Result;
            }
        }
    }
}
