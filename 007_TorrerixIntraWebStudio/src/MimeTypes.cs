namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// The program that opens files of a type, as chosen in the editors settings (StudioSettings).
	/// </summary>
	public class MimeTypes
	{
		// null: no program chosen for the extension (".css")
		public static string GetMimeType(string AExtension)
		{
			return StudioSettings.GetEditor(AExtension);
		}
	}
}
