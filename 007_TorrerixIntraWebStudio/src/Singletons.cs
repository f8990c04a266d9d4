namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Values shared by the dialogs while the studio runs.
	/// </summary>
	internal class Singletons
	{
		// The project chosen last in SelectProjectForm
		internal static string LastProject = "";
		// New projects are made by the wizard instead of the dialog
		internal static bool UseWizards = false;
	}
}
