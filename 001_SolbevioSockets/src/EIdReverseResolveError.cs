/*
 * Declares a subclass of EIdSocketError with no members of its own, so handlers can catch it by
 * type.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    public class EIdReverseResolveError : EIdSocketError
    {
    }
}
