/*
 * Declares an exception class under EIdSilentException, so a catch for EIdSilentException or
 * EIdException also takes it. Each of its three constructors passes its arguments straight to the
 * matching base constructor and adds no state.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdConnClosedGracefully
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdException")]
    public class EIdConnClosedGracefully : EIdSilentException
    {
        public EIdConnClosedGracefully()
            : base()
        {
        }
        public EIdConnClosedGracefully(string AMsg)
            : base(AMsg)
        {
        }
        public EIdConnClosedGracefully(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    #endregion
}
