/*
 * Makes the first use of this class run the Elrevia.Delphi.Units.System class constructor, then
 * call the empty EnsureInitialized, which outside code calls only to start that chain.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdObjsBase 
	{
		static IdObjsBase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			EnsureInitialized();
		}
		public static void EnsureInitialized()
		{
		}
	} /* class IdObjsBase */

} /* namespace Solbevio.Sockets.Units */
