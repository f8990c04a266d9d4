/*
 * Supplies EIdIdentHiddenUser's nested class object, uf, a subclass of EIdIdentReply.uc. Its
 * Create overrides build EIdIdentHiddenUser instead of EIdIdentReply. The static constructor makes
 * the one shared uf and stores it in blo. The instance constructor chains it to its parent through
 * EIdIdentReply.uc.bll.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentHiddenUser : Solbevio.Sockets.EIdIdentReply
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class uf : Solbevio.Sockets.EIdIdentReply.uc
        {
            public uf()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentHiddenUser).TypeHandle;
                // Following FClassParent from here reaches the EIdIdentReply object, whose own
                // link leads to the EIdIdentException object.
                FClassParent = Solbevio.Sockets.EIdIdentReply.uc.bll;
            }

            static uf()
            {
                blo = new Solbevio.Sockets.EIdIdentHiddenUser.uf();
                // Forces EIdIdentHiddenUser's static constructor to run as soon as blo holds the
                // new object.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentHiddenUser).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentHiddenUser(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdIdentHiddenUser();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentHiddenUser(message, innerException);
                return Result;
            }
        }
    }
}
