/*
 * Holds zl, the factory for EIdFTPUnknownOTPMethodException, derived from EIdFTPException.zf. Its
 * static constructor keeps one zl in bqu and then forces the exception type's static
 * initialization. Each zl records the exception's type handle and a parent from
 * EIdFTPException.zf. The three Create overrides construct a new exception on every call, matching
 * the parameterless, message, and message-plus-inner-exception constructors.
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
    public partial class EIdFTPUnknownOTPMethodException : EIdFTPException
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class zl : EIdFTPException.zf
        {
            public zl() : base()
            {
                FInstanceTypeHandle = typeof(EIdFTPUnknownOTPMethodException).TypeHandle;
                // Parent comes from the base exception's nested class, matching the class
                // inheritance.
                FClassParent = EIdFTPException.zf.bqo;
            }
            static zl()
            {
                bqu = new EIdFTPUnknownOTPMethodException.zl();
                // Runs the exception's type initializer if it is still pending; a second call has
                // no effect.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFTPUnknownOTPMethodException).TypeHandle);
            }

            public override System.Object Create(__n4 AMsg)
            {
                System.Object T = new EIdFTPUnknownOTPMethodException(AMsg);
        		return T;
        	}


            public override System.Object Create()
            {
                System.Object T = new EIdFTPUnknownOTPMethodException();
        		return T;
        	}


            /// <summary>
            /// Since this is an override, callers holding the base factory type get this exception.
            /// </summary>
            public override System.Object Create(__n4 message, __n14 innerException)
            {
                System.Object T = new EIdFTPUnknownOTPMethodException(message, innerException);
        		return T;
        	}
        }
    }
}
