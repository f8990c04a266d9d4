/*
 * Gives EIdReplyIMAP4Error a nested class object, va, derived from EIdReplyError.hu, with one
 * shared instance in bmj. Beside the three Create overrides, va adds CreateError, which builds the
 * error from a reply message and a command type. FClassParent links to hu.azj, so this object sits
 * one level below the EIdReplyError object.
 */
using System;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdReplyIMAP4")]
    public partial class EIdReplyIMAP4Error : Solbevio.Sockets.EIdReplyError
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class va : Solbevio.Sockets.EIdReplyError.hu
        {
            public va()
            {
                FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdReplyIMAP4Error).TypeHandle;
                // Copies the parent reference from azj when the single va is built by the static
                // constructor.
                FClassParent = Solbevio.Sockets.EIdReplyError.hu.azj;
            }
            
            static va()
            {
                bmj = new Solbevio.Sockets.EIdReplyIMAP4Error.va();
                // Forces EIdReplyIMAP4Error's static constructor to run once bmj holds its object.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdReplyIMAP4Error).TypeHandle);
            }

            /// <summary>
            /// Declared virtual rather than override, so the method is new at this level and
            /// subclasses of va can replace it. When ACommandType is omitted, default(aej) is
            /// handed to the EIdReplyIMAP4Error constructor as it is.
            /// </summary>
            public virtual object CreateError(string AReplyMessage, aej ACommandType = default(aej))
            {
                object Result;
                Result = new EIdReplyIMAP4Error(AReplyMessage, ACommandType);
                return Result;
            }

            public override object Create(string AMsg)
            {
                object Result;
                Result = new EIdReplyIMAP4Error(AMsg);
                return Result;
            }

            public override object Create()
            {
                object Result;
                Result = new EIdReplyIMAP4Error();
                // Builds the error through its parameterless constructor, with neither reply text
                // nor command type.
                return Result;
            }

            public override object Create(string message, System.Exception innerException)
            {
                object Result;
                Result = new EIdReplyIMAP4Error(message, innerException);
                return Result;
            }
        }
    }
}
