/*
 * Creates EIdFTPWrongIOHandler exceptions through zi, a factory derived from EIdFTPException.zf.
 * The instance constructor records the exception's type handle and a parent from
 * EIdFTPException.zf. The static constructor stores one zi in bqr and then runs the exception
 * type's static constructor. Each Create overload returns a new exception typed as object.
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
    public partial class EIdFTPWrongIOHandler : EIdFTPException
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class zi : EIdFTPException.zf
        {
            public zi() : base()
            {
                // The type handle names the exception class, not the factory.
                FInstanceTypeHandle = typeof(EIdFTPWrongIOHandler).TypeHandle;
                FClassParent = EIdFTPException.zf.bqo;
            }
            static zi()
            {
                bqr = new EIdFTPWrongIOHandler.zi();
                // The exception class is initialized right after its factory instance is stored.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPWrongIOHandler).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPWrongIOHandler(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPWrongIOHandler();
        		return T;
        	}


            /// <summary>
            /// The message and inner exception are forwarded unchanged; a new object is built each
            /// call.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPWrongIOHandler(message, innerException);
        		return T;
        	}
        }
    }
}
