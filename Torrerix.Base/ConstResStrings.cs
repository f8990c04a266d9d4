namespace Torrerix.Base
{
	/// <summary>
	/// Stand-in for the maker's missing decoder of hidden constant strings: it decodes nothing and
	/// returns its first argument unchanged.
	/// </summary>
	public class ConstResStrings
	{
		public static string Constant(string AText, int AKey, int ASeed)
		{
			return AText;
		}
	}
}
