/*
 * On first use, starts the System, base component and IdObjsFCL units for the user and password
 * provider. Other code calls the empty EnsureInitialized to trigger this.
 */
namespace Solbevio.Sockets.Units
{
	using System.Runtime.CompilerServices;

	public sealed class IdUserPassProvider 
	{
		static IdUserPassProvider()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(IdObjsFCL).TypeHandle);
			EnsureInitialized();
		}
		public static void EnsureInitialized()
		{
		}
		/// <summary>
		/// Holds one default-valued UserPassProvider property and no provider state.
		/// </summary>
		private static class TypeRefs
		{
			private static UserPassProvider UserPassProvider { get; set;} = default(UserPassProvider);
		}
	} /* class IdUserPassProvider */

} /* namespace Solbevio.Sockets.Units */
