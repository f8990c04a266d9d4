/*
 * Declares an intermediate exception class between EIdException and EIdConnClosedGracefully, so
 * catching it also takes that subclass. Its constructors forward their arguments unchanged, and it
 * adds no members.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdSilentException
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdException")]
    public class EIdSilentException : EIdException
    {
        public EIdSilentException()
            : base()
        {
        }
        public EIdSilentException(string AMsg)
            : base(AMsg)
        {
        }
        public EIdSilentException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
