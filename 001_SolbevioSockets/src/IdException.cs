/*
 * Declares four exception types that add no members. Three derive from EIdSocketHandleError and
 * one derives from EIdException, so catching the base catches all three.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    public class EIdBlockingNotSupported : EIdException
    {
    }

    public class EIdPackageSizeTooBig : EIdSocketHandleError
    {
    }

    public class EIdNotAllBytesSent : EIdSocketHandleError
    {
    }

    public class EIdInvalidIPAddress : EIdSocketHandleError
    {
    }
}
