namespace Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs
{
	/// <summary>
	/// Stand-in for the missing decoder of the editor's hidden strings: it decodes nothing and
	/// returns its first argument unchanged.
	/// </summary>
	public class c57a6315d050c928
	{
		public static string dd0a22b50fc46e2f(string AText, int AKey)
		{
			return AText;
		}
	}
}
