/*
 * Defines ug, the class object for EIdIdentUnknownError, derived from EIdIdentReply.uc. Its static
 * constructor keeps one instance in blp. The instance constructor records EIdIdentUnknownError's
 * type handle and parent. The Create overrides replace uc's versions, so they return
 * EIdIdentUnknownError rather than EIdIdentReply.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentUnknownError : Solbevio.Sockets.EIdIdentReply
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ug : Solbevio.Sockets.EIdIdentReply.uc
        {
            public ug()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentUnknownError).TypeHandle;
                // Uses the same reply-level parent as every other EIdIdentReply subclass, so they
                // share one parent object.
                FClassParent = Solbevio.Sockets.EIdIdentReply.uc.bll;
            }

            static ug()
            {
                blp = new Solbevio.Sockets.EIdIdentUnknownError.ug();
                // Ensures the exception class's static constructor has run by the time ug's static
                // setup finishes.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentUnknownError).TypeHandle);
            }
            
            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentUnknownError(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdIdentUnknownError();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentUnknownError(message, innerException);
                return Result;
            }
        }
    }
}
