/*
 * Declares an exception class directly under EIdException, not under EIdTCPConnectionError, so a
 * handler for EIdTCPConnectionError lets it pass. Its three constructors only relay their
 * arguments to the base.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdReadLnMaxLineLengthExceeded
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdReadLnMaxLineLengthExceeded : EIdException
    {
        public EIdReadLnMaxLineLengthExceeded()
            : base()
        {
        }
        public EIdReadLnMaxLineLengthExceeded(string AMsg)
            : base(AMsg)
        {
        }
        public EIdReadLnMaxLineLengthExceeded(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
