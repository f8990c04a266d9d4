/*
 * Gives EIdFTPOnCustomFTPProxyRequired a factory class, zj, that derives from EIdFTPException.zf.
 * The static constructor creates a zj and assigns it to bqs, and the instance constructor records
 * the exception's type handle and parent. Each Create overload returns a freshly built exception
 * typed as object.
 */
using System;

using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Solbevio.Sockets;

namespace Solbevio.Sockets
{
    using __n4 = System.String;
    using __n14 = System.Exception;

    [Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdFTP")]
    public partial class EIdFTPOnCustomFTPProxyRequired : EIdFTPException
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class zj : EIdFTPException.zf
        {
            public zj() : base()
            {
                // This is the type handle of the exception the factory creates, not the handle of
                // zj itself.
                FInstanceTypeHandle = typeof(EIdFTPOnCustomFTPProxyRequired).TypeHandle;
                FClassParent = EIdFTPException.zf.bqo;
            }
            static zj()
            {
                bqs = new EIdFTPOnCustomFTPProxyRequired.zj();
                // Forces the exception class's type initializer to run if it has not already; a
                // later call has no further effect.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPOnCustomFTPProxyRequired).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPOnCustomFTPProxyRequired(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPOnCustomFTPProxyRequired();
        		return T;
        	}


            /// <summary>
            /// The message and inner exception go unchanged to the matching exception constructor.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPOnCustomFTPProxyRequired(message, innerException);
        		return T;
        	}
        }
    }
}
