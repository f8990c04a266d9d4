/*
 * Declares an exception type that adds no members to EIdException, so only its type sets it apart.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    public class EIdInvalidFTPListingFormat : EIdException
    {
    }
}
