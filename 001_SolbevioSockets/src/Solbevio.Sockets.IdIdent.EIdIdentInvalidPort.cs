/*
 * Gives EIdIdentInvalidPort a nested class object, ud, derived from EIdIdentReply.uc, and keeps
 * one shared instance of it in blm. The instance constructor records the exception's type handle
 * and points FClassParent at the reply class's object. The three Create overrides let code holding
 * a uc reference construct EIdIdentInvalidPort.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdIdent")]
    public partial class EIdIdentInvalidPort : Solbevio.Sockets.EIdIdentReply
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ud : Solbevio.Sockets.EIdIdentReply.uc
        {
            public ud()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIdentInvalidPort).TypeHandle;
                // Shares the same parent object, bll, as the other reply subclasses such as
                // EIdIdentNoUser.
                FClassParent = Solbevio.Sockets.EIdIdentReply.uc.bll;
            }

            static ud()
            {
                blm = new Solbevio.Sockets.EIdIdentInvalidPort.ud();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIdentInvalidPort).TypeHandle);
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdIdentInvalidPort(AMsg);
                // The result is typed object, so it must be cast to EIdIdentInvalidPort before its
                // members can be used.
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdIdentInvalidPort();
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdIdentInvalidPort(message, innerException);
                return Result;
            }
        }
    }
}
