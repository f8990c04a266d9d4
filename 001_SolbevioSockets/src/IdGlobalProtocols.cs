/*
 * Declares two EIdException subclasses without members, which differ from each other only by type.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    public class EIdFailedToRetreiveTimeZoneInfo : EIdException
    {
    }

    public class EIdExtensionAlreadyExists : EIdException
    {
    }
}
