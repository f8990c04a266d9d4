namespace Torrerix.Base
{
	/// <summary>
	/// The tree control of the Studio's forms.
	/// </summary>
	public class TreeView : System.Windows.Forms.TreeView
	{
		public TreeView()
		{
			HideSelection = false;
		}
	}
}
