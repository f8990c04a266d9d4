/*
 * On first use, starts the System, assigned-numbers, TCP client and IdObjsFCL units for the TCP
 * QOTD client; calling the empty EnsureInitialized is how other code triggers this.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdQotd 
	{
		static IdQotd()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			EnsureInitialized();
		}
		public static void EnsureInitialized()
		{
		}
		private static class TypeRefs
		{
			private static QOTD QOTD { get; set;} = default(QOTD);
		}
	} /* class IdQotd */

} /* namespace Solbevio.Sockets.Units */
