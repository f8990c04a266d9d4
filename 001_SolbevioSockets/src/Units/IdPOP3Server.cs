/*
 * Holds POP3 server constants and, on first use, starts the units the POP3 server relies on,
 * including command handlers, contexts, TCP server bases, mailbox, hashing, SSL, the socket stack
 * and IO handlers. Calling the empty EnsureInitialized forces this static constructor to run to
 * the end, so every listed unit is started before server types are used. TypeRefs groups one
 * default-valued property for each server type, event delegate and exception type.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdPOP3Server 
	{
		/// <summary>
		/// A const bool, so callers get false compiled in and must be rebuilt if it changes.
		/// </summary>
		public const bool DEF_POP3_IMPLICIT_TLS = false;
		/// <summary>
		/// "+OK" and "-ERR" are the positive and negative status indicators that begin POP3
		/// replies.
		/// </summary>
		public const string OK = "+OK";
		public const string ERR = "-ERR";
		
		static IdPOP3Server()
		{
			// Each call is a no-op if that unit's static constructor has already run, so this list
			// can overlap with the client unit's list without starting anything twice.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdCommandHandlers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdCustomTCPServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdCmdTCPServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdException).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdExplicitTLSClientServerBase).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdReply).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdServerIOHandler).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdMailBox).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSys).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdYarn).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobalProtocols).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdHash).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdHashMessageDigest).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdReplyPOP3).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdResourceStringsProtocols).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSSL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSysNet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandler).TypeHandle);
			
			// Called last, after every dependency has started; the method body is empty, so the
			// only work here is the RunClassConstructor calls above.
			EnsureInitialized();
		}
		
		/// <summary>
		/// An empty entry point: an outside call runs the static constructor first, which is its
		/// only effect.
		/// </summary>
		public static void EnsureInitialized()
		{
		}
		/// <summary>
		/// One private property per POP3 server type, each set to default(T); they store no server
		/// state.
		/// </summary>
		private static class TypeRefs
		{
			private static POP3ServerContext POP3ServerContext { get; set;} = default(POP3ServerContext);
			private static TIdPOP3ServerNoParamEvent TIdPOP3ServerNoParamEvent { get; set;} = default(TIdPOP3ServerNoParamEvent);
			private static TIdPOP3ServerStatEvent TIdPOP3ServerStatEvent { get; set;} = default(TIdPOP3ServerStatEvent);
			private static TIdPOP3ServerMessageNumberEvent TIdPOP3ServerMessageNumberEvent { get; set;} = default(TIdPOP3ServerMessageNumberEvent);
			private static TIdPOP3ServerLogin TIdPOP3ServerLogin { get; set;} = default(TIdPOP3ServerLogin);
			private static TIdPOP3ServerAPOPCommandEvent TIdPOP3ServerAPOPCommandEvent { get; set;} = default(TIdPOP3ServerAPOPCommandEvent);
			private static TIdPOP3ServerTOPCommandEvent TIdPOP3ServerTOPCommandEvent { get; set;} = default(TIdPOP3ServerTOPCommandEvent);
			private static EIdPOP3ServerException EIdPOP3ServerException { get; set;} = default(EIdPOP3ServerException);
			private static EIdPOP3ImplicitTLSRequiresSSL EIdPOP3ImplicitTLSRequiresSSL { get; set;} = default(EIdPOP3ImplicitTLSRequiresSSL);
			private static POP3Server POP3Server { get; set;} = default(POP3Server);
		}
	} /* class IdPOP3Server */

} /* namespace Solbevio.Sockets.Units */
