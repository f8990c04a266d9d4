/*
 * Holds the remote command client flags and, on first use, starts the units that client uses,
 * including IO handler stack and socket, simple server, thread, socket handle and network units.
 * Calling the empty EnsureInitialized forces this static constructor to finish before remote
 * command types are used. TypeRefs lists the exception and client types.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdRemoteCMDClient 
	{
		/// <summary>
		/// Both flags are const true, so their values are compiled into every caller, and a change
		/// needs those callers rebuilt.
		/// </summary>
		public const bool IDRemoteUseStdErr = true;
		public const bool IDRemoteFixPort = true;
		static IdRemoteCMDClient()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdException).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSys).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerSocket).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSimpleServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdThread).TypeHandle);
			
			// These later calls follow the same rule as the ones above: each unit starts once, in
			// the order it is first reached.
			RuntimeHelpers.RunClassConstructor(typeof(IdSysNet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandler).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSocketHandle).TypeHandle);
			
			EnsureInitialized();
		}
		/// <summary>
		/// Has no body. Because the class declares a static constructor, any outside call runs that
		/// constructor first, and that is this method's only effect.
		/// </summary>
		public static void EnsureInitialized()
		{
		}
		private static class TypeRefs
		{
			private static EIdCanNotBindRang EIdCanNotBindRang { get; set;} = default(EIdCanNotBindRang);
			private static RemoteCMDClient RemoteCMDClient { get; set;} = default(RemoteCMDClient);
		}
	} /* class IdRemoteCMDClient */

} /* namespace Solbevio.Sockets.Units */
