/*
 * Sets up tc, the class object for EIdNNTPNoOnNewNewsList, as a subclass of EIdNNTPException.sz.
 * The static constructor stores one tc in bkl. The Create overloads each return a new
 * EIdNNTPNoOnNewNewsList typed as object, built by the constructor that takes the same arguments.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdNNTP")]
    public partial class EIdNNTPNoOnNewNewsList : Solbevio.Sockets.EIdNNTPException
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class tc : Solbevio.Sockets.EIdNNTPException.sz
        {
            public tc()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdNNTPNoOnNewNewsList).TypeHandle;
                // The parent reference is copied from bki at construction, so walking FClassParent
                // from here reaches the EIdNNTPException object.
                FClassParent = Solbevio.Sockets.EIdNNTPException.sz.bki;
            }

            static tc()
            {
                bkl = new Solbevio.Sockets.EIdNNTPNoOnNewNewsList.tc();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdNNTPNoOnNewNewsList).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdNNTPNoOnNewNewsList(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdNNTPNoOnNewNewsList();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                // Hands both the message and the inner exception to the matching
                // EIdNNTPNoOnNewNewsList constructor.
                Result = new EIdNNTPNoOnNewNewsList(message, innerException);
                return Result;
            }
        }
    }
}
