/*
 * Defines zn, the factory for EIdFTPSiteToSiteTransfer, derived from EIdFTPException.zf. The
 * static constructor stores a new zn in bqw. The factory for EIdFTPSToSNATFastTrack reads that
 * field as its parent. Each zn records the exception's type handle and a parent taken from
 * EIdFTPException.zf. The Create overrides each return a newly constructed exception as an object.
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
    public partial class EIdFTPSiteToSiteTransfer : EIdFTPException
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class zn : EIdFTPException.zf
        {
            public zn() : base()
            {
                FInstanceTypeHandle = typeof(EIdFTPSiteToSiteTransfer).TypeHandle;
                // Points one level up, to the base exception's nested class.
                FClassParent = EIdFTPException.zf.bqo;
            }
            static zn()
            {
                // Other factories can read this stored instance, such as the
                // EIdFTPSToSNATFastTrack factory, which uses it as its parent.
                bqw = new EIdFTPSiteToSiteTransfer.zn();
                // Ensures the exception type's static constructor has run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPSiteToSiteTransfer).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPSiteToSiteTransfer(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPSiteToSiteTransfer();
        		return T;
        	}


            /// <summary>
            /// Both arguments pass straight to the exception constructor.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPSiteToSiteTransfer(message, innerException);
        		return T;
        	}
        }
    }
}
