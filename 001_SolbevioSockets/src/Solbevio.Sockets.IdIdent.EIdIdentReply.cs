/*
 * Sets up EIdIdentReply's class object, uc, as the middle level between EIdIdentException.ub and
 * the reply subclasses. EIdIdentHiddenUser, EIdIdentInvalidPort, EIdIdentNoUser,
 * EIdIdentQueryTimeOut and EIdIdentUnknownError each set FClassParent to the bll stored here. Each
 * Create override builds a plain EIdIdentReply.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentReply : Solbevio.Sockets.EIdIdentException
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class uc : Solbevio.Sockets.EIdIdentException.ub
        {
            public uc()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentReply).TypeHandle;
                // Links upward to EIdIdentException's shared object blk, so one step further up
                // the chain reaches EIdException.bf.asw.
                FClassParent = Solbevio.Sockets.EIdIdentException.ub.blk;
            }
            
            static uc()
            {
                bll = new Solbevio.Sockets.EIdIdentReply.uc();
                // Forces EIdIdentReply's static constructor to run once bll is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentReply).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentReply(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdIdentReply();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentReply(message, innerException);
                return Result;
            }
        }
    }
}
