/*
 * Starts the units the TCP QOTD server uses, from contexts and the custom TCP server base through
 * the TCP connection and IO handler, the first time this class is touched. The empty
 * EnsureInitialized exists so outside code can force that start.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdQotdServer 
	{
		static IdQotdServer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdContext).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdCustomTCPServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection).TypeHandle);

			// Each RunClassConstructor call runs a unit's static constructor at most once, however
			// many files list it.
			RuntimeHelpers.RunClassConstructor(typeof(IdIOHandler).TypeHandle);
			
			EnsureInitialized();
		}
		/// <summary>
		/// Has no body; calling it from outside only makes the static constructor run first.
		/// </summary>
		public static void EnsureInitialized()
		{
		}
		private static class TypeRefs
		{
			private static TIdQOTDGetEvent TIdQOTDGetEvent { get; set;} = default(TIdQOTDGetEvent);
			private static QOTDServer QOTDServer { get; set;} = default(QOTDServer);
		}
	} /* class IdQotdServer */

} /* namespace Solbevio.Sockets.Units */
