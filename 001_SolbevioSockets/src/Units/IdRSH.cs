/*
 * Starts everything the RSH client depends on, including the remote command client base, TCP
 * client, simple server and thread units, in the listed order the first time this class is used.
 * Other code calls the empty EnsureInitialized to force that start.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdRSH 
	{
		static IdRSH()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobal).TypeHandle);
			// Starting IdRemoteCMDClient here also runs that unit's own dependency starts, if they
			// have not run already.
			RuntimeHelpers.RunClassConstructor(typeof(IdRemoteCMDClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdGlobalProtocols).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdSimpleServer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdThread).TypeHandle);
			
			// Called after all dependency starts; its empty body adds no work.
			EnsureInitialized();
		}
		public static void EnsureInitialized()
		{
		}
		private static class TypeRefs
		{
			private static RSH RSH { get; set;} = default(RSH);
		}
	} /* class IdRSH */

} /* namespace Solbevio.Sockets.Units */
