/*
 * Provides the factory zk for EIdFTPServerSentInvalidPort, derived from EIdFTPException.zf.
 * Constructing a zk records the exception's type handle and a parent from EIdFTPException.zf. The
 * static constructor keeps one zk in bqt and then triggers the exception type's initializer. The
 * three Create overrides each build a new exception with no arguments, a message, or a message and
 * inner exception.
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
    public partial class EIdFTPServerSentInvalidPort : EIdFTPException
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class zk : EIdFTPException.zf
        {
            public zk() : base()
            {
                FInstanceTypeHandle = typeof(EIdFTPServerSentInvalidPort).TypeHandle;
                // This ties the factory to the base exception's nested class, matching
                // EIdFTPServerSentInvalidPort's base EIdFTPException.
                FClassParent = EIdFTPException.zf.bqo;
            }
            static zk()
            {
                bqt = new EIdFTPServerSentInvalidPort.zk();
                // Runs the exception type's static constructor if it has not yet run; repeating
                // the call does nothing.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPServerSentInvalidPort).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPServerSentInvalidPort(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPServerSentInvalidPort();
        		return T;
        	}


            /// <summary>
            /// Each call makes a new instance; none is cached.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPServerSentInvalidPort(message, innerException);
        		return T;
        	}
        }
    }
}
