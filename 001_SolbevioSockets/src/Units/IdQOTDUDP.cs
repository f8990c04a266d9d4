/*
 * On first use, starts the System, assigned-numbers, UDP base and UDP client units, plus
 * IdObjsFCL, for the UDP QOTD client. The empty EnsureInitialized is the call that triggers this.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdQOTDUDP 
	{
		static IdQOTDUDP()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdUDPBase).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdUDPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			EnsureInitialized();
		}
		public static void EnsureInitialized()
		{
		}
		/// <summary>
		/// Holds only a default-valued QOTDUDP property, tying that type to this unit.
		/// </summary>
		private static class TypeRefs
		{
			private static QOTDUDP QOTDUDP { get; set;} = default(QOTDUDP);
		}
	} /* class IdQOTDUDP */

} /* namespace Solbevio.Sockets.Units */
