/*
 * Gives EIdNNTPNoOnNewGroupsList a nested class object, tb, derived from EIdNNTPException.sz. A
 * static constructor creates the one shared tb in bkk. The instance constructor records the
 * exception's type handle and links FClassParent to sz.bki. The Create overrides build the
 * exception from a message, from nothing, or from a message and an inner exception.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdNNTP")]
    public partial class EIdNNTPNoOnNewGroupsList : Solbevio.Sockets.EIdNNTPException
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class tb : Solbevio.Sockets.EIdNNTPException.sz
        {
            public tb()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdNNTPNoOnNewGroupsList).TypeHandle;
                // bki is the parent for each of the NNTP exception class objects tb, tc, ta, td
                // and te.
                FClassParent = Solbevio.Sockets.EIdNNTPException.sz.bki;
            }

            static tb()
            {
                bkk = new Solbevio.Sockets.EIdNNTPNoOnNewGroupsList.tb();
                // Forces EIdNNTPNoOnNewGroupsList's static constructor to run once bkk holds its
                // object.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdNNTPNoOnNewGroupsList).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdNNTPNoOnNewGroupsList(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdNNTPNoOnNewGroupsList();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdNNTPNoOnNewGroupsList(message, innerException);
                return Result;
            }
        }
    }
}
