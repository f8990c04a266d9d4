/*
 * Lets code that holds only a class reference create an EIdException. The nested bf records the
 * type it builds and its parent class reference. Its Create overrides build an EIdException with
 * no arguments, with a message, or with a message and an inner exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets {
    [TUnitNameAttribute("Solbevio.Sockets.IdException")]
    public partial class EIdException : EIdExceptionBase {
        
        /// <summary>
        /// Class reference for EIdException. It derives from the base exception's class reference,
        /// so its overrides take the place of that type's Create methods.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class bf : EIdExceptionBase.bg {
            
            /// <summary>
            /// Shared instance, set by the static constructor below.
            /// </summary>
            public static bf asw;
            
            public bf() : 
                    base() {
                // Ties this class reference to EIdException's runtime type and links it to the
                // parent class reference asx.
                this.FInstanceTypeHandle = typeof(EIdException).TypeHandle;
                this.FClassParent = EIdExceptionBase.bg.asx;
            }
            
            /// <summary>
            /// Runs once, before first use of bf: stores a bf instance in EIdException.bf.asw, then
            /// forces EIdException's own static constructor, so both are initialised whenever the
            /// class reference is reached first.
            /// </summary>
            static bf() {
                EIdException.bf.asw = new EIdException.bf();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdException).TypeHandle);
            }
            
            /// <summary>
            /// Each overload returns the new exception as object, as the base signatures require.
            /// </summary>
            public override object Create(string AMsg) {
                object result = default(object);
                result = new EIdException(AMsg);
                return result;
            }
            
            public override object Create() {
                object result = default(object);
                result = new EIdException();
                return result;
            }
            
            public override object Create(string message, System.Exception innerException) {
                object result = default(object);
                result = new EIdException(message, innerException);
                return result;
            }
        }
    }
}
