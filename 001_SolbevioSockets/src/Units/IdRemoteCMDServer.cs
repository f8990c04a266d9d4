/*
 * Starts the units the remote command server depends on, including contexts, TCP client and custom
 * TCP server, socket handles, IO handlers, the socket stack and the network units, in the order
 * listed the first time this class is touched. Calling the empty EnsureInitialized from outside
 * forces that start. TypeRefs holds a single default-valued RemoteCMDServer property.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdRemoteCMDServer 
	{
		static IdRemoteCMDServer()
		{
			// A unit already started by another file is skipped, since the runtime runs each
			// static constructor only once.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdCustomTCPServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSocketHandle).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdException).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerSocket).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdStack).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSys).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection).TypeHandle);

			RuntimeHelpers.RunClassConstructor(typeof(IdSysNet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandler).TypeHandle);
			
			EnsureInitialized();
		}
		
		/// <summary>
		/// An empty entry point: its only effect is that calling it makes the runtime finish the
		/// static constructor above first.
		/// </summary>
		public static void EnsureInitialized()
		{
		}
		private static class TypeRefs
		{
			private static RemoteCMDServer RemoteCMDServer { get; set;} = default(RemoteCMDServer);
		}
	} /* class IdRemoteCMDServer */

} /* namespace Solbevio.Sockets.Units */
