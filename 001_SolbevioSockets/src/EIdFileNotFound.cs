/*
 * Declares an exception class under EIdTCPConnectionError, so a handler for that class or for
 * EIdException catches it. The constructors add no state and hand every argument to the base
 * unchanged.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdFileNotFound
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdFileNotFound : EIdTCPConnectionError
    {
        public EIdFileNotFound()
            : base()
        {
        }
        public EIdFileNotFound(string AMsg)
            : base(AMsg)
        {
        }
        public EIdFileNotFound(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
