/*
 * Builds the class object ue for EIdIdentNoUser as one more subclass of EIdIdentReply.uc. A static
 * constructor creates the single instance in bln and then forces the exception class's own static
 * constructor to run. Each Create override returns a fresh EIdIdentNoUser built by the matching
 * constructor.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentNoUser : Solbevio.Sockets.EIdIdentReply
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ue : Solbevio.Sockets.EIdIdentReply.uc
        {
            public ue()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentNoUser).TypeHandle;
                FClassParent = Solbevio.Sockets.EIdIdentReply.uc.bll;
            }
            
            static ue()
            {
                bln = new Solbevio.Sockets.EIdIdentNoUser.ue();
                // bln is assigned before this call, so anything the exception's static constructor
                // reads from bln already sees the object.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentNoUser).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentNoUser(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdIdentNoUser();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentNoUser(message, innerException);
                return Result;
            }
        }
    }
}
