/*
 * Defines te, the class object for EIdNNTPNoOnXOVER, derived from EIdNNTPException.sz. A static
 * constructor stores the one te in bkn. The instance constructor sets the type handle and points
 * FClassParent at sz.bki. The Create overloads return new EIdNNTPNoOnXOVER objects.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdNNTP")]
    public partial class EIdNNTPNoOnXOVER : Solbevio.Sockets.EIdNNTPException
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class te : Solbevio.Sockets.EIdNNTPException.sz
        {
            public te()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdNNTPNoOnXOVER).TypeHandle;
                FClassParent = Solbevio.Sockets.EIdNNTPException.sz.bki;
            }

            static te()
            {
                bkn = new Solbevio.Sockets.EIdNNTPNoOnXOVER.te();
                // Runs after bkn is set, so the exception's static setup can already see this
                // object.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdNNTPNoOnXOVER).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdNNTPNoOnXOVER(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                // The result is typed object and must be cast to EIdNNTPNoOnXOVER to reach its
                // members.
                Result = new EIdNNTPNoOnXOVER();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdNNTPNoOnXOVER(message, innerException);
                return Result;
            }
        }
    }
}
