using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Lets the user choose a skin file to import.
	/// </summary>
	public class ImportSkinForm
	{
		// The skin file chosen, null when cancelled
		public static string SelectSkin()
		{
			using (OpenFileDialog open = new OpenFileDialog())
			{
				open.Filter = "IWS Skin files|*.IWSSkin|All files|*.*";
				open.Title = "Import skin";
				if (open.ShowDialog(FormMain.GetFormMain()) == DialogResult.OK)
					return open.FileName;
				return null;
			}
		}
	}
}
