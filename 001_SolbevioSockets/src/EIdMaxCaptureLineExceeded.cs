/*
 * Declares a stateless exception class deriving straight from EIdException. It differs from its
 * base only in type, so callers tell it apart by catching it before any broader EIdException
 * handler.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdMaxCaptureLineExceeded
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdMaxCaptureLineExceeded : EIdException
    {
        public EIdMaxCaptureLineExceeded()
            : base()
        {
        }
        public EIdMaxCaptureLineExceeded(string AMsg)
            : base(AMsg)
        {
        }
        public EIdMaxCaptureLineExceeded(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
