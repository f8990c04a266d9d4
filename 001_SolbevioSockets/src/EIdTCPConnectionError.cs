/*
 * Declares the exception class that EIdFileNotFound, EIdNoDataToRead and EIdObjectTypeNotSupported
 * derive from. It also nests a MetaClass that records this type's handle, links to EIdException's
 * metaclass as its parent, and builds instances through the three constructors.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Exceptions;
using Elrevia.Delphi.Runtime;
using Elrevia.Delphi.System;
namespace Solbevio.Sockets
{
#region Type EIdTCPConnectionError
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public class EIdTCPConnectionError : EIdException
    {
        public EIdTCPConnectionError()
            : base()
        {
        }
        public EIdTCPConnectionError(string AMsg)
            : base(AMsg)
        {
        }
        public EIdTCPConnectionError(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Metaclass of EIdTCPConnectionError; the metaclasses of EIdInterceptPropIsNil and
        /// EIdInterceptPropInvalid name it as their parent.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Shared metaclass object, set once by the static constructor below. The new modifier
            /// hides the inherited Instance field, so EIdException.MetaClass.Instance remains a
            /// separate object.
            /// </summary>
            public static new MetaClass Instance;
            /// <summary>
            /// The parent link is copied from EIdException.MetaClass.Instance when this object is
            /// built, so it holds whatever that field contains at that moment.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdTCPConnectionError).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Builds Instance first and then forces EIdTCPConnectionError's own static
            /// initialisation to run, so both are done once any code touches the metaclass.
            /// </summary>
            static MetaClass() { Instance = new EIdTCPConnectionError.MetaClass(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTCPConnectionError).TypeHandle); }
            public override object Create(string AMsg) { return new EIdTCPConnectionError(AMsg); }
            public override object Create() { return new EIdTCPConnectionError(); }
            public override object Create(string message, System.Exception innerException) { return new EIdTCPConnectionError(message, innerException); }
        }
    }
    #endregion
}
