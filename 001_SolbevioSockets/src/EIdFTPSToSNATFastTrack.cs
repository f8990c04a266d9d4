/*
 * Supplies the factory zm for EIdFTPSToSNATFastTrack, which derives from the site-to-site transfer
 * factory zn instead of EIdFTPException.zf. This mirrors the exception's own base class. A zm
 * records its exception's type handle and uses the zn instance as its parent. Its static
 * constructor keeps one zm in bqv, and each Create overload returns a new exception.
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
    public partial class EIdFTPSToSNATFastTrack : EIdFTPSiteToSiteTransfer
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class zm : EIdFTPSiteToSiteTransfer.zn
        {
            public zm() : base()
            {
                FInstanceTypeHandle = typeof(EIdFTPSToSNATFastTrack).TypeHandle;
                // This is the field that the static constructor of EIdFTPSiteToSiteTransfer.zn
                // fills with a new zn, so the parent is the site-to-site factory.
                FClassParent = EIdFTPSiteToSiteTransfer.zn.bqw;
            }
            static zm()
            {
                bqv = new EIdFTPSToSNATFastTrack.zm();
                // Makes sure the exception class's static constructor has run by the time the
                // factory is initialized.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSToSNATFastTrack).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPSToSNATFastTrack(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPSToSNATFastTrack();
        		return T;
        	}


            /// <summary>
            /// Returned as object so the override matches the base signature.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPSToSNATFastTrack(message, innerException);
        		return T;
        	}
        }
    }
}
