/*
 * Declares three exception types derived from EIdHTTPServerError, each paired with a nested
 * factory class that builds it through overridden Create methods. Each exception's static
 * constructor runs the class constructor of Solbevio.Sockets.Units.IdCustomHTTPServer, so that
 * type is initialized before any of these exceptions is first used. Each factory's static
 * constructor stores its single Instance and then runs the outer exception's class constructor, so
 * touching a factory also reaches that initialization. Callers holding a base-typed
 * EIdHTTPServerError.adr reference can create the exception without naming its concrete type.
 */
using System;
using System.Runtime.CompilerServices;

namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdCustomHTTPServer")]
	public class EIdHTTPErrorParsingCommand : EIdHTTPServerError
	{
		
		/// <summary>
		/// RuntimeHelpers.RunClassConstructor does nothing if the target's class constructor has
		/// already run, so repeated triggering from several types is harmless.
		/// </summary>
		static EIdHTTPErrorParsingCommand()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdCustomHTTPServer).TypeHandle);
		}
		
#pragma warning disable 169, 414, 219
		public EIdHTTPErrorParsingCommand(string AMsg)
            : base(AMsg)
        {
		}
#pragma warning restore 169, 414, 219
#pragma warning disable 169, 414, 219
		/// <summary>
		/// The base class's parameterless constructor runs here, so no message is supplied by this
		/// type.
		/// </summary>
		public EIdHTTPErrorParsingCommand()
		{
		}
#pragma warning restore 169, 414, 219
#pragma warning disable 1591
		public EIdHTTPErrorParsingCommand(String message, Exception innerException)
			 : base(message, innerException)
		{
		}
#pragma warning restore 1591
		
		#region Nested Class: MetaEIdHTTPErrorParsingCommand

        /// <summary>
        /// Stores the exception's type handle and parent link on construction, and maps each Create
        /// overload to the matching exception constructor.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaEIdHTTPErrorParsingCommand : EIdHTTPServerError.adr
        {
            /// <summary>
            /// Public and writable; it is assigned once by the static constructor below and is
            /// otherwise left to callers.
            /// </summary>
            public static MetaEIdHTTPErrorParsingCommand Instance;
			
            public MetaEIdHTTPErrorParsingCommand()
			{
				// FInstanceTypeHandle identifies the exception this factory builds, and
				// FClassParent is taken from EIdHTTPServerError.adr.cec, chaining this factory to
				// its parent's factory.
				FInstanceTypeHandle = typeof (EIdHTTPErrorParsingCommand).TypeHandle;
				FClassParent = EIdHTTPServerError.adr.cec;
				
			}
			
			static MetaEIdHTTPErrorParsingCommand()
			{
				// Instance is assigned before the outer class constructor runs, so the field is
				// already set if that initialization reads it.
				Instance = new MetaEIdHTTPErrorParsingCommand();
				RuntimeHelpers.RunClassConstructor(typeof(EIdHTTPErrorParsingCommand).TypeHandle);
			}
			
			/// <summary>
			/// Each Create returns object rather than the concrete type, so callers must cast the
			/// result; the arguments pass straight to the constructor with the same signature.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result;
				result = new EIdHTTPErrorParsingCommand(AMsg);
				return result;
			}
			
			public override object Create()
			{
				object result;
				result = new EIdHTTPErrorParsingCommand();
				return result;
			}
			
			/// <summary>
			/// The inner exception is kept via the base constructor, preserving the original error
			/// as the cause.
			/// </summary>
			public override object Create(String message, Exception innerException)
			{
				object result;
				result = new EIdHTTPErrorParsingCommand(message, innerException);
				return result;
			}
		}
		
		#endregion
		
	}
	
	/// <summary>
	/// Follows the same layout as EIdHTTPErrorParsingCommand: unit initialization in the static
	/// constructor, three constructors and a nested factory.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdCustomHTTPServer")]
	public class EIdHTTPUnsupportedAuthorisationScheme : EIdHTTPServerError
	{
		
		static EIdHTTPUnsupportedAuthorisationScheme()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdCustomHTTPServer).TypeHandle);
		}
		
#pragma warning disable 169, 414, 219
		public EIdHTTPUnsupportedAuthorisationScheme(string AMsg)
            : base(AMsg)
        {
		}
#pragma warning restore 169, 414, 219
#pragma warning disable 169, 414, 219
		public EIdHTTPUnsupportedAuthorisationScheme()
		{
		}
#pragma warning restore 169, 414, 219
#pragma warning disable 1591
		public EIdHTTPUnsupportedAuthorisationScheme(String message, Exception innerException)
			 : base(message, innerException)
		{
		}
#pragma warning restore 1591
		
		#region Nested Class: MetaEIdHTTPUnsupportedAuthorisationScheme

        /// <summary>
        /// Same factory pattern, bound to EIdHTTPUnsupportedAuthorisationScheme through its type
        /// handle.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaEIdHTTPUnsupportedAuthorisationScheme : EIdHTTPServerError.adr
        {
            public static MetaEIdHTTPUnsupportedAuthorisationScheme Instance;
			
            public MetaEIdHTTPUnsupportedAuthorisationScheme()
			{
				FInstanceTypeHandle = typeof (EIdHTTPUnsupportedAuthorisationScheme).TypeHandle;
				FClassParent = EIdHTTPServerError.adr.cec;
				
			}
			
			static MetaEIdHTTPUnsupportedAuthorisationScheme()
			{
				// The order matches the first factory: the shared Instance is set first, then the
				// exception's class constructor is forced.
				Instance = new MetaEIdHTTPUnsupportedAuthorisationScheme();
				RuntimeHelpers.RunClassConstructor(typeof(EIdHTTPUnsupportedAuthorisationScheme).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result;
				result = new EIdHTTPUnsupportedAuthorisationScheme(AMsg);
				return result;
			}
			
			public override object Create()
			{
				object result;
				result = new EIdHTTPUnsupportedAuthorisationScheme();
				return result;
			}
			
			public override object Create(String message, Exception innerException)
			{
				object result;
				result = new EIdHTTPUnsupportedAuthorisationScheme(message, innerException);
				return result;
			}
		}
		
		#endregion
		
	}
	
	/// <summary>
	/// Third exception with the identical structure; it differs from the other two only in its type
	/// and its factory's target.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdCustomHTTPServer")]
	public class EIdHTTPCannotSwitchSessionStateWhenActive : EIdHTTPServerError
	{
		
		static EIdHTTPCannotSwitchSessionStateWhenActive()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdCustomHTTPServer).TypeHandle);
		}
		
#pragma warning disable 169, 414, 219
		public EIdHTTPCannotSwitchSessionStateWhenActive(string AMsg)
            : base(AMsg)
        {
		}
#pragma warning restore 169, 414, 219
#pragma warning disable 169, 414, 219
		public EIdHTTPCannotSwitchSessionStateWhenActive()
		{
		}
#pragma warning restore 169, 414, 219
#pragma warning disable 1591
		public EIdHTTPCannotSwitchSessionStateWhenActive(String message, Exception innerException)
			 : base(message, innerException)
		{
		}
#pragma warning restore 1591
		
		#region Nested Class: MetaEIdHTTPCannotSwitchSessionStateWhenActive

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaEIdHTTPCannotSwitchSessionStateWhenActive : EIdHTTPServerError.adr
        {
            public static MetaEIdHTTPCannotSwitchSessionStateWhenActive Instance;
			
            public MetaEIdHTTPCannotSwitchSessionStateWhenActive()
			{
				// If this handle named a different type, the factory's recorded type would no
				// longer match the objects its Create methods return.
				FInstanceTypeHandle = typeof (EIdHTTPCannotSwitchSessionStateWhenActive).TypeHandle;
				FClassParent = EIdHTTPServerError.adr.cec;
				
			}
			
			static MetaEIdHTTPCannotSwitchSessionStateWhenActive()
			{
				Instance = new MetaEIdHTTPCannotSwitchSessionStateWhenActive();
				RuntimeHelpers.RunClassConstructor(typeof(EIdHTTPCannotSwitchSessionStateWhenActive).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result;
				result = new EIdHTTPCannotSwitchSessionStateWhenActive(AMsg);
				return result;
			}
			
			public override object Create()
			{
				object result;
				result = new EIdHTTPCannotSwitchSessionStateWhenActive();
				return result;
			}
			
			/// <summary>
			/// This overload keeps both the message and the inner exception.
			/// </summary>
			public override object Create(String message, Exception innerException)
			{
				object result;
				result = new EIdHTTPCannotSwitchSessionStateWhenActive(message, innerException);
				return result;
			}
		}
		
		#endregion
		
	}
	
}
