/*
 * Lists server projects in a dialog and lets the user create, rename or delete them, or open the
 * properties of the selected one. ReloadProjectList fetches a dictionary into projectsData and
 * fills lbProjects with its values, so each list item is the very object held in that dictionary.
 * GetSelectedProject and the delete handler map the selection back to a project by matching that
 * object and parsing the entry's key as an integer id. Every handler that changes projects calls
 * ReloadProjectList afterwards, so the cached dictionary and the list stay in step.
 */
namespace Torrerix.IntraWeb.Studio
{
	using System;
	using System.Collections;
	using System.Windows.Forms;



	//---------------------------------------------------------------------------

	public partial class EditProjectsForm : Torrerix.Base.FormTemplateDialog
	{

		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ListBox lbProjects;
		private System.Windows.Forms.Button btnProperties;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// Dictionary from the last ReloadProjectList call; its keys are project ids stored as
		/// strings, and its values are the items shown in lbProjects.
		/// </summary>
		private IWSStringDictionary projectsData;
		private System.ComponentModel.Container components = null;

		//---------------------------------------------------------------------------
		private ServerProject GetSelectedProject()
		{
			// -1 means nothing is selected, so there is no project to look up.
			int projSel = this.lbProjects.SelectedIndex;
			if ( projSel == -1 )
				return null;

			// Matches by reference, since both sides are typed object, so an entry is found only
			// while lbProjects holds the values of the current projectsData; null is returned if
			// none matches.
			foreach( System.Collections.DictionaryEntry projectData in this.projectsData )
				if ( projectData.Value == this.lbProjects.SelectedItem )
					return ServerLogic.GetProject( int.Parse( (string)(projectData.Key)) );

			return null;
		}
		//---------------------------------------------------------------------------
		private void ReloadProjectList()
		{

			this.projectsData = FormMain.GetServerLogic().GetProjectList( 0 );

			this.lbProjects.Items.Clear();
			foreach( System.Collections.DictionaryEntry projectData in this.projectsData )
				this.lbProjects.Items.Add( projectData.Value );

		}
		//---------------------------------------------------------------------------
		public EditProjectsForm()
		{
			InitializeComponent();

			// Filling the list uses lbProjects, so the reload comes after InitializeComponent.
			ReloadProjectList();
		}
		//---------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		//---------------------------------------------------------------------------
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			NewProjectForm dialog = new NewProjectForm();
			if ( dialog.ShowDialog( this ) != DialogResult.OK )
				return;

			// A duplicate name stops creation after the error message, and the values entered in
			// the dialog are discarded.
			if ( ServerLogic.ProjectExists(dialog.ProjectName) ) {
				MessageBox.Show( this,
						"Project already exists with this name!",
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			ServerProject prj = ServerLogic.CreateProject( dialog.ProjectName, dialog.ProjectShortName, dialog.ProjectLanguage );
			// The list is refreshed only when creation returned a project.
			if ( prj != null )
				ReloadProjectList();
		}
		//---------------------------------------------------------------------------
		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			if ( GetSelectedProject() != null )
				PropertiesForm.Show( this, GetSelectedProject() );
		}
		//---------------------------------------------------------------------------
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if ( lbProjects.SelectedIndex == -1 )
				return;

			// Uses the same reference match as GetSelectedProject; the parsed id supplies both the
			// name shown in the confirmation and the argument for the removal.
			foreach( System.Collections.DictionaryEntry projectData in this.projectsData ) {
				if ( projectData.Value == lbProjects.SelectedItem ) {
					int projectID = int.Parse( (string)(projectData.Key) );
					if ( System.Windows.Forms.MessageBox.Show( this,
							"Do you want really to delete project " + ServerLogic.GetProject(projectID).GetName() + "?",
							"Delete Project", System.Windows.Forms.MessageBoxButtons.YesNo,
							System.Windows.Forms.MessageBoxIcon.Question ) == DialogResult.Yes ) {
						ServerLogic.RemoveProject( projectID );
						ReloadProjectList();
					}

					// Only the first matching entry is handled, whether or not the user confirmed.
					break;
				}
			}
		}
		//---------------------------------------------------------------------------
		private void btnRename_Click(object sender, System.EventArgs e)
		{
			if ( GetSelectedProject() == null )
				return;

			string caption = "New project name:";
			string projName = "";
			// The do/while(false) block runs once, and each break leaves it and skips the
			// remaining steps.
			do {
				projName = InputBox.ShowInputBox( this, caption, "Rename Project", GetSelectedProject().GetName() );

				if ( projName == null || projName == "" ) // cancel pressed
					break;

				if ( projName == GetSelectedProject().GetName() ) // not changed - do nothing
					break;

				if ( ServerLogic.ProjectExists(projName) ) {
					MessageBox.Show( this,
						"Project already exists with this name!",
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
					continue;
				}
				// The name is set on the project returned by ServerLogic, then the list is rebuilt
				// so lbProjects shows the new name.
				GetSelectedProject().SetName( projName );
				this.ReloadProjectList();
				break;

			}
			while ( false );
		}
		//---------------------------------------------------------------------------
		private void EditProjectsForm_Load(object sender, System.EventArgs e)
		{

		}
		//---------------------------------------------------------------------------
	}
	//---------------------------------------------------------------------------
}
