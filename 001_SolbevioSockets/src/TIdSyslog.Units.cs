/*
 * Defines an exception for invalid syslog messages and a nested factory, uf, that builds it
 * through matching Create overloads; static constructors make the unit's initialisation run before
 * either type is used.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Solbevio.Sockets
{

	#region EInvalidSyslogMessage

	[TUnitName("Solbevio.Sockets.IdExceptionCore")]
	public class EInvalidSyslogMessage : EIdException
	{
		/// <summary>
		/// Runs the IdExceptionCore unit's static initialisation before this exception type is
		/// first used.
		/// </summary>
		static EInvalidSyslogMessage() => RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdExceptionCore).TypeHandle);
		public EInvalidSyslogMessage (string AMsg) : base(AMsg) { }
		public EInvalidSyslogMessage() : base() { }
		public EInvalidSyslogMessage(string message, Exception innerException) : base(message, innerException) { }
		#region Unit bridge
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class uf : EIdException.cs
		{
			public static EInvalidSyslogMessage.uf bur = new EInvalidSyslogMessage.uf();
			/// <summary>
			/// Records which type this factory builds and links it to its parent factory object.
			/// </summary>
			public uf() { FInstanceTypeHandle = typeof(EInvalidSyslogMessage).TypeHandle; FClassParent = EIdException.cs.bdm; }
			static uf() => RuntimeHelpers.RunClassConstructor(typeof(EInvalidSyslogMessage).TypeHandle);
			/// <summary>
			/// Each Create overload passes its arguments to the matching constructor and returns
			/// the new exception as object.
			/// </summary>
			public override object Create (string AMsg) { object result = new EInvalidSyslogMessage(AMsg); return result; }
			public override object Create () { object result = new EInvalidSyslogMessage(); return result; }
			public override object Create (string message, Exception innerException) { object result = new EInvalidSyslogMessage(message, innerException); return result; }
		}
		#endregion
	}

	#endregion
}
