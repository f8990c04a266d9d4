/*
 * Declares an exception class under EIdTCPConnectionError, so catching either that class or
 * EIdException also takes it. Each constructor forwards its arguments unchanged and no members are
 * added.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdNoDataToRead
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdNoDataToRead : EIdTCPConnectionError
    {
        public EIdNoDataToRead()
            : base()
        {
        }
        public EIdNoDataToRead(string AMsg)
            : base(AMsg)
        {
        }
        public EIdNoDataToRead(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
