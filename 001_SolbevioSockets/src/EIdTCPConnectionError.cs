using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdTCPConnectionError
    /// <summary>
    /// Base for connection faults. EIdObjectTypeNotSupported, EIdNoDataToRead and EIdFileNotFound
    /// derive from it, and one catch handles all three.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdTCPConnectionError : EIdException
    {
        public EIdTCPConnectionError()
            : base()
        {
        }
        public EIdTCPConnectionError(string AMsg)
            : base(AMsg)
        {
        }
        public EIdTCPConnectionError(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
