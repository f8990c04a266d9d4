/*
 * Declares an exception class directly under EIdException and outside the EIdTCPConnectionError
 * branch, so catching EIdTCPConnectionError does not take it; its three constructors only forward
 * the message and inner exception.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdEndOfStream
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdStreamVCLBase")]
    public class EIdEndOfStream : EIdException
    {
        public EIdEndOfStream()
            : base()
        {
        }
        public EIdEndOfStream(string AMsg)
            : base(AMsg)
        {
        }
        public EIdEndOfStream(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
