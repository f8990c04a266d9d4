/*
 * Empty abstract class with no members; it can only be used through concrete subclasses that
 * extend it.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type MessageDecoderInfo
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdMessageCoder")]
    public abstract class MessageDecoderInfo
    {
    }
    #endregion
}
