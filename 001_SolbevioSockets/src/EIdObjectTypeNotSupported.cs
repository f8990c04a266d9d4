/*
 * Declares an exception class under EIdTCPConnectionError with no members of its own. It shares
 * that parent with EIdFileNotFound and EIdNoDataToRead, so one handler for the parent covers all
 * three.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdObjectTypeNotSupported
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdObjectTypeNotSupported : EIdTCPConnectionError
    {
        public EIdObjectTypeNotSupported()
            : base()
        {
        }
        public EIdObjectTypeNotSupported(string AMsg)
            : base(AMsg)
        {
        }
        public EIdObjectTypeNotSupported(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
