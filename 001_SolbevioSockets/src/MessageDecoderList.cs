using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type MessageDecoderList
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdMessageCoder")]
    public partial class MessageDecoderList : IDisposable
    {
        /// <summary>
        /// The list holds no unmanaged resources; Dispose has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
    #endregion
}
