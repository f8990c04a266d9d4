/*
 * Starts the units the UDP QOTD server needs (System, assigned numbers, IdGlobal, socket handles,
 * UDP base and UDP server, IdObjsFCL) in the order listed, the first time this class is used.
 * Outside code calls the empty EnsureInitialized to force that.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdQOTDUDPServer 
	{
		static IdQOTDUDPServer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobal).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSocketHandle).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdUDPBase).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdUDPServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			// Runs after all dependency starts; the method has no body, so it adds no work of its
			// own.
			EnsureInitialized();
		}
		public static void EnsureInitialized()
		{
		}
		private static class TypeRefs
		{
			private static TIdQotdUDPGetEvent TIdQotdUDPGetEvent { get; set;} = default(TIdQotdUDPGetEvent);
			private static QotdUDPServer QotdUDPServer { get; set;} = default(QotdUDPServer);
		}
	} /* class IdQOTDUDPServer */

} /* namespace Solbevio.Sockets.Units */
