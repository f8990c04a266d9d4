/*
 * Holds the POP3 client defaults and, on first use, starts every unit the POP3 client depends on,
 * from the Delphi System unit through TLS, SASL, hashing, MIME coding and IO handling. Other code
 * calls the empty EnsureInitialized so that the static constructor and all of those unit starts
 * finish before any POP3 type is touched. The nested TypeRefs class holds one default-valued
 * property per POP3 type.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdPOP3 
	{
		/// <summary>
		/// Being const, this value is copied into each calling assembly at compile time, so
		/// changing it only takes effect after those callers are rebuilt.
		/// </summary>
		public const bool DEF_POP3USE_IMPLICIT_TLS = false;
		/// <summary>
		/// Also const, so the enum member is baked into referencing code when that code is
		/// compiled.
		/// </summary>
		public const POP3AuthenticationType DEF_ATYPE = POP3AuthenticationType.atUserPass;
		
		static IdPOP3()
		{
			// RunClassConstructor runs a type's static constructor only if it has not yet run, so
			// a unit shared with other files, such as IdGlobal, starts once, whichever unit asks
			// first.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdException).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdExplicitTLSClientServerBase).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobalProtocols).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdMessage).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdMessageClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdReply).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSASL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSASLCollection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSys).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdUserPassProvider).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdHash).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdHashMessageDigest).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSSL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdResourceStringsProtocols).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdReplyPOP3).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdCoderMIME).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSysNet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandler).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdComponent).TypeHandle);
			
			EnsureInitialized();
		}
		/// <summary>
		/// Has no body. Because the class declares an explicit static constructor, any outside call
		/// to this method first makes the runtime finish that constructor and every dependency
		/// start above.
		/// </summary>
		public static void EnsureInitialized()
		{
		}
		/// <summary>
		/// Each property is private and set to default(T), so TypeRefs holds no live objects; it
		/// only names the POP3 client types together.
		/// </summary>
		private static class TypeRefs
		{
			private static POP3AuthenticationType POP3AuthenticationType { get; set;} = default(POP3AuthenticationType);
			private static POP3 POP3 { get; set;} = default(POP3);
			private static EIdPOP3Exception EIdPOP3Exception { get; set;} = default(EIdPOP3Exception);
			private static EIdDoesNotSupportAPOP EIdDoesNotSupportAPOP { get; set;} = default(EIdDoesNotSupportAPOP);
			private static EIdUnrecognizedReply EIdUnrecognizedReply { get; set;} = default(EIdUnrecognizedReply);
		}
	} /* class IdPOP3 */

} /* namespace Solbevio.Sockets.Units */
