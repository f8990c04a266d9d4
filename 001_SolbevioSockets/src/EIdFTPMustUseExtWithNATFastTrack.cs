/*
 * Builds EIdFTPMustUseExtWithNATFastTrack exceptions through the nested factory zh, which derives
 * from EIdFTPException.zf. A zh object records the exception's type handle and a parent taken from
 * EIdFTPException.zf. Its static constructor stores one instance in bqq. Each of its three Create
 * overrides constructs a new exception and returns it as an object.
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
    public partial class EIdFTPMustUseExtWithNATFastTrack : EIdFTPException
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class zh : EIdFTPException.zf
        {
            public zh() : base()
            {
                FInstanceTypeHandle = typeof(EIdFTPMustUseExtWithNATFastTrack).TypeHandle;
                // The parent is read from the nested class of the base exception, which is also
                // the class zh derives from.
                FClassParent = EIdFTPException.zf.bqo;
            }
            static zh()
            {
                bqq = new EIdFTPMustUseExtWithNATFastTrack.zh();
                // Runs the exception type's static constructor now if it has not run yet, so that
                // class is set up once its factory is first touched.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPMustUseExtWithNATFastTrack).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPMustUseExtWithNATFastTrack(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPMustUseExtWithNATFastTrack();
        		return T;
        	}


            /// <summary>
            /// Because these are overrides, a caller that holds the factory as the base type still
            /// gets this exception class.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPMustUseExtWithNATFastTrack(message, innerException);
        		return T;
        	}
        }
    }
}
