/*
 * Gives each exception type and each thread-safe holder in this namespace a nested singleton
 * MetaClass that can build instances of its outer type on request, so the metaclass object can be
 * passed around and asked to create an object. Each metaclass's static constructor creates its
 * Instance and then forces the outer type's static constructor to run. Its instance constructor
 * records the outer type's TypeHandle and sets FClassParent to the parent type's metaclass
 * singleton, so following FClassParent walks the same tree as the C# inheritance. Callers call an
 * overridden Create, virtual dispatch picks the concrete type, and the result comes back typed as
 * object. Exception metaclasses override three overloads (message; none; message plus inner
 * exception), the ThreadSafe and HashMessageDigest2 ones only the parameterless form, and
 * EIdResolveError's adds an error-code form.
 */
using System;
using System.Resources;
using Elrevia.Delphi;
using CLSCompliant = System.CLSCompliantAttribute;
using NonSerialized = System.NonSerializedAttribute;
using Serializable = System.SerializableAttribute;
namespace Solbevio.Sockets
{
    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdHttpProxyError : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Runs once, from the static constructor below. It stores EIdHttpProxyError's
            /// TypeHandle so the metaclass knows which runtime type it stands for. It sets
            /// FClassParent to EIdException's metaclass singleton, matching EIdHttpProxyError :
            /// EIdException. That singleton has to be assigned before this runs; otherwise
            /// FClassParent is left null and the chain stops here.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdHttpProxyError).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Creates the single shared metaclass. It then calls
            /// RuntimeHelpers.RunClassConstructor on EIdHttpProxyError, so that type's static
            /// initialisation is finished before the metaclass is used to build an instance. The
            /// runtime runs a type's static constructor at most once, so if it has already run,
            /// this call has no effect.
            /// </summary>
            static MetaClass() { Instance = new EIdHttpProxyError.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdHttpProxyError).TypeHandle); }
            /// <summary>
            /// Override of the message overload, so the call lands here even through a base
            /// reference. For example, if a variable typed EIdException.MetaClass points at this
            /// singleton, Create("x") builds an EIdHttpProxyError with message x, not a plain
            /// EIdException.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdHttpProxyError(AMsg);
                // The result is typed as object, so the caller casts it back, to EIdHttpProxyError
                // or to EIdException, before throwing or inspecting it.
                return c;
            }
            
            /// <summary>
            /// Parameterless overload; it relies on the exception's own default constructor for the
            /// message.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdHttpProxyError();
                return c;
            }
            
            /// <summary>
            /// Hands message and innerException unchanged to the two-argument constructor, so that
            /// constructor decides what a null inner exception means.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdHttpProxyError(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdUDPServer")]
    public partial class EIdUDPServerException : EIdUDPException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdUDPException.MetaClass
        {
            /// <summary>
            /// FClassParent is EIdUDPException's metaclass, whose definition appears next in this
            /// file and links on to EIdException's. Walking FClassParent from here therefore
            /// reaches EIdException's metaclass in two steps.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdUDPServerException).TypeHandle; FClassParent = EIdUDPException.MetaClass.Instance; }
            /// <summary>
            /// Same pattern as every metaclass here: build the singleton, then make sure
            /// EIdUDPServerException's static constructor has run.
            /// </summary>
            static MetaClass() { Instance = new EIdUDPServerException.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdUDPServerException).TypeHandle); }
            /// <summary>
            /// Builds an EIdUDPServerException. A caller holding this singleton through an
            /// EIdUDPException.MetaClass reference still gets this subtype.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdUDPServerException(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdUDPServerException();
                return c;
            }
            
            /// <summary>
            /// Message plus inner exception, forwarded as given to EIdUDPServerException's matching
            /// constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdUDPServerException(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdUDPBase")]
    public partial class EIdUDPException : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Parent link to EIdException's metaclass. Two metaclasses in this file,
            /// EIdUDPServerException's and EIdUDPReceiveErrorZeroBytes's, read this type's Instance
            /// as their own FClassParent, so both point to the same object.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdUDPException).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Assigning Instance here is what gives those child metaclasses a non-null parent to
            /// link to.
            /// </summary>
            static MetaClass() { Instance = new EIdUDPException.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdUDPException).TypeHandle); }
            /// <summary>
            /// Creates an EIdUDPException from a message alone.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdUDPException(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdUDPException();
                return c;
            }
            
            /// <summary>
            /// Two-argument form, passed straight through to EIdUDPException's constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdUDPException(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdUDPBase")]
    public partial class EIdUDPReceiveErrorZeroBytes : EIdUDPException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdUDPException.MetaClass
        {
            /// <summary>
            /// Sibling of EIdUDPServerException's metaclass: both store
            /// EIdUDPException.MetaClass.Instance, so a check such as FClassParent ==
            /// EIdUDPException.MetaClass.Instance holds for both.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdUDPReceiveErrorZeroBytes).TypeHandle; FClassParent = EIdUDPException.MetaClass.Instance; }
            /// <summary>
            /// Builds the singleton and runs EIdUDPReceiveErrorZeroBytes's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdUDPReceiveErrorZeroBytes.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdUDPReceiveErrorZeroBytes).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdUDPReceiveErrorZeroBytes(AMsg);
                return c;
            }
            
            /// <summary>
            /// Parameterless construction of EIdUDPReceiveErrorZeroBytes.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdUDPReceiveErrorZeroBytes();
                return c;
            }
            
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdUDPReceiveErrorZeroBytes(message,innerException);
                return c;
            }
        }
    }

    public partial class EIdInvalidAlgorithm : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Links directly to EIdException's metaclass, one step from the common exception root.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdInvalidAlgorithm).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Singleton creation followed by the forced static initialisation of
            /// EIdInvalidAlgorithm.
            /// </summary>
            static MetaClass() { Instance = new EIdInvalidAlgorithm.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInvalidAlgorithm).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdInvalidAlgorithm(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdInvalidAlgorithm();
                return c;
            }
            
            /// <summary>
            /// Forwards both arguments to EIdInvalidAlgorithm's two-argument constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdInvalidAlgorithm(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdHashMessageDigest")]
    public partial class HashMessageDigest2 : HashMessageDigest
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : HashMessageDigest.MetaClass
        {
            /// <summary>
            /// Hash metaclass rather than an exception one. The parent link is HashMessageDigest's
            /// metaclass singleton, and the TypeHandle identifies HashMessageDigest2.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(HashMessageDigest2).TypeHandle; FClassParent = HashMessageDigest.MetaClass.Instance; }
            /// <summary>
            /// Creates the singleton and triggers HashMessageDigest2's static initialisation, so
            /// any static tables that type sets up are ready before the first Create.
            /// </summary>
            static MetaClass() { Instance = new HashMessageDigest2.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HashMessageDigest2).TypeHandle); }
            /// <summary>
            /// The only override in this metaclass. It builds a HashMessageDigest2 with its default
            /// constructor, because the type has no message constructors to mirror.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new HashMessageDigest2();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdMessage")]
    public partial class EIdTextInvalidCount : EIdMessageException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdMessageException.MetaClass
        {
            /// <summary>
            /// Parent link is EIdMessageException's metaclass, matching EIdTextInvalidCount :
            /// EIdMessageException.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdTextInvalidCount).TypeHandle; FClassParent = EIdMessageException.MetaClass.Instance; }
            /// <summary>
            /// One-time setup: singleton first, then EIdTextInvalidCount's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdTextInvalidCount.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTextInvalidCount).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdTextInvalidCount(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdTextInvalidCount();
                return c;
            }
            
            /// <summary>
            /// Message and inner exception are both handed to EIdTextInvalidCount's constructor
            /// unchanged.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdTextInvalidCount(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExplicitTLSClientServerBase")]
    public partial class EIdTLSClientTLSNegCmdFailed : EIdTLSClientException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdTLSClientException.MetaClass
        {
            /// <summary>
            /// Parent link is EIdTLSClientException's metaclass singleton, matching the C# base
            /// class.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdTLSClientTLSNegCmdFailed).TypeHandle; FClassParent = EIdTLSClientException.MetaClass.Instance; }
            /// <summary>
            /// Builds the singleton and runs EIdTLSClientTLSNegCmdFailed's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdTLSClientTLSNegCmdFailed.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientTLSNegCmdFailed).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdTLSClientTLSNegCmdFailed(AMsg);
                return c;
            }
            
            /// <summary>
            /// Default construction of EIdTLSClientTLSNegCmdFailed through the metaclass.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdTLSClientTLSNegCmdFailed();
                return c;
            }
            
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdTLSClientTLSNegCmdFailed(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdTCPServer")]
    public partial class EIdNoExecuteSpecified : EIdTCPServerError
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdTCPServerError.MetaClass
        {
            /// <summary>
            /// Parent link is EIdTCPServerError's metaclass, shared with
            /// EIdTerminateThreadTimeout's metaclass below.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdNoExecuteSpecified).TypeHandle; FClassParent = EIdTCPServerError.MetaClass.Instance; }
            /// <summary>
            /// Singleton plus forced static initialisation for EIdNoExecuteSpecified.
            /// </summary>
            static MetaClass() { Instance = new EIdNoExecuteSpecified.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdNoExecuteSpecified).TypeHandle); }
            /// <summary>
            /// Builds an EIdNoExecuteSpecified even when called through an
            /// EIdTCPServerError.MetaClass reference.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdNoExecuteSpecified(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdNoExecuteSpecified();
                return c;
            }
            
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdNoExecuteSpecified(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdTCPServer")]
    public partial class EIdTerminateThreadTimeout : EIdTCPServerError
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdTCPServerError.MetaClass
        {
            /// <summary>
            /// Same FClassParent object as EIdNoExecuteSpecified's metaclass, because both read
            /// EIdTCPServerError.MetaClass.Instance.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdTerminateThreadTimeout).TypeHandle; FClassParent = EIdTCPServerError.MetaClass.Instance; }
            /// <summary>
            /// Creates the singleton, then runs EIdTerminateThreadTimeout's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdTerminateThreadTimeout.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdTerminateThreadTimeout).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdTerminateThreadTimeout(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdTerminateThreadTimeout();
                return c;
            }
            
            /// <summary>
            /// Two-argument form, passed through to EIdTerminateThreadTimeout's constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdTerminateThreadTimeout(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
    public partial class ThreadSafeCardinal : ThreadSafe
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : ThreadSafe.MetaClass
        {
            /// <summary>
            /// Thread-safe holder metaclass. It links to ThreadSafe's metaclass singleton, as the
            /// five holder metaclasses after it also do.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(ThreadSafeCardinal).TypeHandle; FClassParent = ThreadSafe.MetaClass.Instance; }
            /// <summary>
            /// Singleton creation, then ThreadSafeCardinal's static initialisation.
            /// </summary>
            static MetaClass() { Instance = new ThreadSafeCardinal.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeCardinal).TypeHandle); }
            /// <summary>
            /// Only the parameterless form is overridden, so the metaclass builds the holder with
            /// its default constructor.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new ThreadSafeCardinal();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
    public partial class ThreadSafeInt64 : ThreadSafe
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : ThreadSafe.MetaClass
        {
            /// <summary>
            /// Parent link to ThreadSafe's metaclass; the TypeHandle identifies ThreadSafeInt64.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(ThreadSafeInt64).TypeHandle; FClassParent = ThreadSafe.MetaClass.Instance; }
            static MetaClass() { Instance = new ThreadSafeInt64.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeInt64).TypeHandle); }
            /// <summary>
            /// Default construction of a ThreadSafeInt64.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new ThreadSafeInt64();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
    public partial class ThreadSafeString : ThreadSafe
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : ThreadSafe.MetaClass
        {
            /// <summary>
            /// Parent link to ThreadSafe's metaclass; the TypeHandle identifies ThreadSafeString.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(ThreadSafeString).TypeHandle; FClassParent = ThreadSafe.MetaClass.Instance; }
            static MetaClass() { Instance = new ThreadSafeString.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeString).TypeHandle); }
            /// <summary>
            /// Default construction of a ThreadSafeString.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new ThreadSafeString();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
    public partial class ThreadSafeStringList : ThreadSafe
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : ThreadSafe.MetaClass
        {
            /// <summary>
            /// Parent link to ThreadSafe's metaclass; the TypeHandle identifies
            /// ThreadSafeStringList.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(ThreadSafeStringList).TypeHandle; FClassParent = ThreadSafe.MetaClass.Instance; }
            static MetaClass() { Instance = new ThreadSafeStringList.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeStringList).TypeHandle); }
            /// <summary>
            /// Default construction of a ThreadSafeStringList. Any list it holds comes from that
            /// constructor.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new ThreadSafeStringList();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
    public partial class ThreadSafeDateTime : ThreadSafe
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : ThreadSafe.MetaClass
        {
            /// <summary>
            /// Parent link to ThreadSafe's metaclass; the TypeHandle identifies ThreadSafeDateTime.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(ThreadSafeDateTime).TypeHandle; FClassParent = ThreadSafe.MetaClass.Instance; }
            static MetaClass() { Instance = new ThreadSafeDateTime.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeDateTime).TypeHandle); }
            /// <summary>
            /// Default construction of a ThreadSafeDateTime.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new ThreadSafeDateTime();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdThreadSafe")]
    public partial class ThreadSafeDouble : ThreadSafe
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : ThreadSafe.MetaClass
        {
            /// <summary>
            /// Parent link to ThreadSafe's metaclass; the TypeHandle identifies ThreadSafeDouble.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(ThreadSafeDouble).TypeHandle; FClassParent = ThreadSafe.MetaClass.Instance; }
            static MetaClass() { Instance = new ThreadSafeDouble.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadSafeDouble).TypeHandle); }
            /// <summary>
            /// Default construction of a ThreadSafeDouble.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new ThreadSafeDouble();
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdFiber : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Links to EIdException's metaclass. Its own Instance is the parent that
            /// EIdFiberFinished's and EIdFibersNotSupported's metaclasses link to.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdFiber).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Sets the Instance that the two fiber subclasses' metaclasses depend on, then runs
            /// EIdFiber's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdFiber.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFiber).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdFiber(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdFiber();
                return c;
            }
            
            /// <summary>
            /// Two-argument form, forwarded to EIdFiber's constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdFiber(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdFiberFinished : EIdFiber
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdFiber.MetaClass
        {
            /// <summary>
            /// Worked chain: this FClassParent is EIdFiber.MetaClass.Instance, and that object's
            /// FClassParent is EIdException.MetaClass.Instance. So two steps up from here reach the
            /// EIdException metaclass.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdFiberFinished).TypeHandle; FClassParent = EIdFiber.MetaClass.Instance; }
            /// <summary>
            /// Singleton creation, then EIdFiberFinished's static initialisation.
            /// </summary>
            static MetaClass() { Instance = new EIdFiberFinished.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFiberFinished).TypeHandle); }
            /// <summary>
            /// Builds an EIdFiberFinished with the given message. Code that holds an
            /// EIdFiber.MetaClass reference gets this subtype.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdFiberFinished(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdFiberFinished();
                return c;
            }
            
            public override object /* TClass */ Create( string /* const message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdFiberFinished(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdFibersNotSupported : EIdFiber
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdFiber.MetaClass
        {
            /// <summary>
            /// Shares its parent singleton with EIdFiberFinished's metaclass, since both are
            /// EIdFiber subclasses.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdFibersNotSupported).TypeHandle; FClassParent = EIdFiber.MetaClass.Instance; }
            /// <summary>
            /// Builds the singleton and triggers EIdFibersNotSupported's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdFibersNotSupported.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdFibersNotSupported).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdFibersNotSupported(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdFibersNotSupported();
                return c;
            }
            
            /// <summary>
            /// Message and inner exception pass unchanged to EIdFibersNotSupported's constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdFibersNotSupported(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdResponseError : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Direct link to EIdException's metaclass, like EIdHttpProxyError's.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdResponseError).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Singleton, then EIdResponseError's static initialisation.
            /// </summary>
            static MetaClass() { Instance = new EIdResponseError.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdResponseError).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdResponseError(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdResponseError();
                return c;
            }
            
            /// <summary>
            /// Two-argument form for EIdResponseError.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdResponseError(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdInterceptPropIsNil : EIdTCPConnectionError
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdTCPConnectionError.MetaClass
        {
            /// <summary>
            /// Parent link is EIdTCPConnectionError's metaclass, shared with
            /// EIdInterceptPropInvalid's metaclass below.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdInterceptPropIsNil).TypeHandle; FClassParent = EIdTCPConnectionError.MetaClass.Instance; }
            /// <summary>
            /// Creates the singleton and runs EIdInterceptPropIsNil's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdInterceptPropIsNil.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInterceptPropIsNil).TypeHandle); }
            /// <summary>
            /// Message overload building an EIdInterceptPropIsNil.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdInterceptPropIsNil(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdInterceptPropIsNil();
                return c;
            }
            
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdInterceptPropIsNil(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdInterceptPropInvalid : EIdTCPConnectionError
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdTCPConnectionError.MetaClass
        {
            /// <summary>
            /// Same parent singleton as EIdInterceptPropIsNil's metaclass,
            /// EIdTCPConnectionError.MetaClass.Instance.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdInterceptPropInvalid).TypeHandle; FClassParent = EIdTCPConnectionError.MetaClass.Instance; }
            /// <summary>
            /// Singleton, then EIdInterceptPropInvalid's static initialisation.
            /// </summary>
            static MetaClass() { Instance = new EIdInterceptPropInvalid.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInterceptPropInvalid).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdInterceptPropInvalid(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdInterceptPropInvalid();
                return c;
            }
            
            /// <summary>
            /// Forwards both arguments to EIdInterceptPropInvalid's two-argument constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdInterceptPropInvalid(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdInvalidSocket : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Direct link to EIdException's metaclass, matching EIdInvalidSocket : EIdException.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdInvalidSocket).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Builds the singleton and triggers EIdInvalidSocket's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdInvalidSocket.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdInvalidSocket).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdInvalidSocket(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdInvalidSocket();
                return c;
            }
            
            /// <summary>
            /// Two-argument form for EIdInvalidSocket.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdInvalidSocket(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdThreadMgrError : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Links to EIdException's metaclass. Its Instance becomes the parent of
            /// EIdThreadClassNotSpecified's metaclass, defined next.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdThreadMgrError).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Assigns the Instance that EIdThreadClassNotSpecified's metaclass reads, then runs
            /// EIdThreadMgrError's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdThreadMgrError.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdThreadMgrError).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdThreadMgrError(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdThreadMgrError();
                return c;
            }
            
            /// <summary>
            /// Two-argument form for EIdThreadMgrError.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdThreadMgrError(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdThreadClassNotSpecified : EIdThreadMgrError
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdThreadMgrError.MetaClass
        {
            /// <summary>
            /// Chain of two: this metaclass to EIdThreadMgrError's, then on to EIdException's.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdThreadClassNotSpecified).TypeHandle; FClassParent = EIdThreadMgrError.MetaClass.Instance; }
            /// <summary>
            /// Singleton, then EIdThreadClassNotSpecified's static initialisation.
            /// </summary>
            static MetaClass() { Instance = new EIdThreadClassNotSpecified.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdThreadClassNotSpecified).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdThreadClassNotSpecified(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdThreadClassNotSpecified();
                return c;
            }
            
            /// <summary>
            /// Message and inner exception forwarded to EIdThreadClassNotSpecified's constructor.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdThreadClassNotSpecified(message,innerException);
                return c;
            }
        }
    }

    public partial class EIdIcmpException : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Direct link to EIdException's metaclass; the TypeHandle identifies EIdIcmpException.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdIcmpException).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Builds the singleton and runs EIdIcmpException's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdIcmpException.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdIcmpException).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdIcmpException(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdIcmpException();
                return c;
            }
            
            /// <summary>
            /// Two-argument form for EIdIcmpException.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdIcmpException(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdSetSizeExceeded : EIdException
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdException.MetaClass
        {
            /// <summary>
            /// Direct link to EIdException's metaclass; the TypeHandle identifies
            /// EIdSetSizeExceeded.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdSetSizeExceeded).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
            /// <summary>
            /// Singleton, then EIdSetSizeExceeded's static initialisation.
            /// </summary>
            static MetaClass() { Instance = new EIdSetSizeExceeded.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSetSizeExceeded).TypeHandle); }
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdSetSizeExceeded(AMsg);
                return c;
            }
            
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdSetSizeExceeded();
                return c;
            }
            
            /// <summary>
            /// Two-argument form for EIdSetSizeExceeded.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdSetSizeExceeded(message,innerException);
                return c;
            }
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdExceptionCore")]
    public partial class EIdResolveError : EIdSocketError
    {
        [@CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaClass : EIdSocketError.MetaClass
        {
            /// <summary>
            /// Parent link is EIdSocketError's metaclass, matching EIdResolveError :
            /// EIdSocketError.
            /// </summary>
            public MetaClass() { FInstanceTypeHandle = typeof(EIdResolveError).TypeHandle; FClassParent = EIdSocketError.MetaClass.Instance; }
            /// <summary>
            /// Creates the singleton and triggers EIdResolveError's static constructor.
            /// </summary>
            static MetaClass() { Instance = new EIdResolveError.MetaClass();System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdResolveError).TypeHandle); }
            /// <summary>
            /// Declared virtual rather than override, so this error-code overload begins at this
            /// metaclass. Callers need a reference typed as EIdResolveError.MetaClass, or as a
            /// metaclass derived from it, to call it, and derived metaclasses may override it. It
            /// forwards the code, message and IP version to the three-argument constructor.
            /// DefaultParameterValue records default(IPVersion) as the parameter's default, and the
            /// In attributes only matter for interop marshalling.
            /// </summary>
            public virtual object /* TClass */ Create( [System.Runtime.InteropServices.In] int /* aErr: Integer */ AErr, [System.Runtime.InteropServices.In] string /* const aMsg: String */ AMsg, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(IPVersion))] IPVersion AIPVersion )
            {   object l;
                l = new EIdResolveError(AErr,AMsg,AIPVersion);
                return l;
            }
            /// <summary>
            /// Message-only override, so code holding an EIdSocketError.MetaClass reference to this
            /// singleton still builds an EIdResolveError.
            /// </summary>
            public override object /* TClass */ Create( string /* const AMsg: String */ AMsg )
            {   object c;
                c = new EIdResolveError(AMsg);
                return c;
            }
            
            /// <summary>
            /// Parameterless override; the error code and IP version are whatever EIdResolveError's
            /// default constructor leaves them as.
            /// </summary>
            public override object /* TClass */ Create()
            {   object c;
                c = new EIdResolveError();
                return c;
            }
            
            /// <summary>
            /// Two-argument form. Like the message form, it carries no error code or IP version.
            /// </summary>
            public override object /* TClass */ Create( string /* const Message: String */ message, System.Exception /* TObject */ innerException )
            {   object c;
                c = new EIdResolveError(message,innerException);
                return c;
            }
        }
    }
}
