using System.IO;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Constants of the editor bridge (DataProvider): path pieces, texts and the keys of the
	/// HTML editor's window settings (the editor hands them over under these keys).
	/// </summary>
	internal static class Cst
	{
		internal static readonly string DS = Path.DirectorySeparatorChar.ToString();
		internal const string TitleSeparator = " - ";
		internal const string OneSlash = "/";
		internal const string DocItemError = "The document item is not available.";
		internal const string PropertiesEnabledField = "Maximized";
		internal const string DefaultTabWidthField = "Top";
		internal const string DefaultBlockIndentField = "Left";
		internal const string RightMarginField = "Width";
		internal const string GutterWidthField = "Height";
	}
}
