/*
 * Adds the nested class object uh for EIdIdentQueryTimeOut, chained under EIdIdentReply.uc. The
 * static constructor stores one shared uh in blq. Through the Create overrides, a uc-typed
 * reference can build an EIdIdentQueryTimeOut from a message, from nothing, or from a message with
 * an inner exception.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentQueryTimeOut : Solbevio.Sockets.EIdIdentReply
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class uh : Solbevio.Sockets.EIdIdentReply.uc
        {
            public uh()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentQueryTimeOut).TypeHandle;
                // The link is taken from bll when this object is built, so it names the reply
                // level as this type's parent.
                FClassParent = Solbevio.Sockets.EIdIdentReply.uc.bll;
            }

            static uh()
            {
                blq = new Solbevio.Sockets.EIdIdentQueryTimeOut.uh();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentQueryTimeOut).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentQueryTimeOut(AMsg);
                return Result;
            }

            /// <summary>
            /// Builds the exception through its parameterless constructor, with no message
            /// argument.
            /// </summary>
            public override object Create()
            {
                object Result;
                Result = new EIdIdentQueryTimeOut();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentQueryTimeOut(message, innerException);
                return Result;
            }
        }
    }
}
