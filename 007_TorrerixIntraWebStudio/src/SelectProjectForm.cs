/*
 * Modal project chooser for the main form, opened through the static SelectProject. FillList loads
 * the project list from the server, using GetProjectList(0) with a New Project button for DB
 * admins or GetProjectList(1) without it. The list is then shown in a list box that the search box
 * filters by substring. Clicking a name maps it back to its numeric key, loads that ServerProject,
 * and passes it to the main form. It also records it as the last project. FProject, set by that
 * click, is what SelectProject returns when the dialog ends with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Remoting;

namespace Torrerix.IntraWeb.Studio {
    public partial class SelectProjectForm : Torrerix.Base.FormTemplateDialog {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Entries map the project ID, as a numeric string, to the display name shown in the list;
        /// the click handler matches on the name and parses the key.
        /// </summary>
        private IWSStringDictionary FBounceProjectList;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnNewProject;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox cbxDatabases;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox PictureBox1;

        private FormMain FParent;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearch;

        /// <summary>
        /// Returns null on Cancel, or on OK when no click has set FProject yet.
        /// </summary>
        public static ServerProject SelectProject(FormMain AParent) {            
            SelectProjectForm dlg = new SelectProjectForm();

            dlg.FParent = AParent;
            dlg.FillList();

            if (dlg.ShowDialog(AParent) == DialogResult.OK) {
                return dlg.FProject;
            }

            return null;
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ServerProject FProject = null;

        public SelectProjectForm() {            
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DialogResult is set before the click handler runs, so the form closes as OK once the
        /// selected project has been loaded and announced.
        /// </summary>
        private void cbxDatabases_DoubleClick(object sender, System.EventArgs e) {
            if(cbxDatabases.SelectedIndex != -1) {
                DialogResult = DialogResult.OK;
                cbxDatabases_Click(null, null);
                this.Close();
            }
        }

        /// <summary>
        /// OK starts disabled and stays so if there is no server logic, leaving the list untouched.
        /// </summary>
        private void FillList() {
            btnOk.Enabled = false;

            if(FormMain.GetServerLogic() != null) {
                if(ServerLogic.GetIsDBAdmin() > 0) {
                    btnNewProject.Enabled = btnNewProject.Visible = true;
                    FBounceProjectList= FormMain.GetServerLogic().GetProjectList(0);
                } else {
                    btnNewProject.Enabled = btnNewProject.Visible = false;
                    FBounceProjectList= FormMain.GetServerLogic().GetProjectList(1);
                }

                cbxDatabases.Items.Clear();

                foreach (DictionaryEntry de in FBounceProjectList) {
                    this.cbxDatabases.Items.Add (de.Value);
                }
            
                if (this.cbxDatabases.Items.Count == 1) {
                    this.cbxDatabases.SelectedIndex = 0;
                }

                // Select last project
                if (cbxDatabases.Items.IndexOf(Singletons.LastProject) >= 0) {
                    cbxDatabases.SelectedIndex = cbxDatabases.Items.IndexOf(Singletons.LastProject);
                }

                btnOk.Enabled = this.cbxDatabases.Items.Count > 0;
            }
        }

        /// <summary>
        /// Both paths refill the list afterwards, but only the form path reselects the new project
        /// by name, and it refuses a name that already exists.
        /// </summary>
        private void btnNewProject_Click(object sender, System.EventArgs e) {
            bool useWizard = Singletons.UseWizards;

            if (useWizard) {
                Torrerix.IntraWeb.Studio.Wizards.NewProject.ShowWizard();
                FillList();
                return;
            }
            
            NewProjectForm dlg = new NewProjectForm();
                
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                if (!ServerLogic.ProjectExists(dlg.ProjectName)) {
                    ServerProject project = ServerLogic.CreateProject(dlg.ProjectName, dlg.ProjectShortName, dlg.ProjectLanguage);

                    // Refill list
                    FillList();

                    int index = cbxDatabases.Items.IndexOf(project.GetName());
                    if (index > -1) {
                        cbxDatabases.SelectedIndex = index;
                    }
                } else {
                    MessageBox.Show(this, ResourcesManager.GetString("ProjectExists"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void txtSearch_GotFocus(object sender, System.EventArgs e) {
            txtSearch.Focus ();
        }

        /// <summary>
        /// Matching is by display name, so when two projects share a name the first entry found in
        /// the dictionary wins. The key must parse as an int or int.Parse throws.
        /// </summary>
        private void cbxDatabases_Click(object sender, System.EventArgs e) {
            this.Enabled = false;

            int index = cbxDatabases.SelectedIndex;

            if (index != -1)
                foreach (DictionaryEntry de in this.FBounceProjectList)
                    if ((string)de.Value == (string)cbxDatabases.SelectedItem) {
                        this.FProject = ServerLogic.GetProject(int.Parse((string)de.Key));
                        // DeployId is reset to -1 each time a project is chosen.
                        ServerLogic.DeployId = -1;
                        FormMain.GetFormMain().ProjectSelected(this.FProject); 
                        Singletons.LastProject = (string)cbxDatabases.SelectedItem;
                        return;
                    }
        }

        /// <summary>
        /// Case-insensitive substring filter over the full project list; for example, "web" keeps
        /// "IntraWeb Demo". An empty box matches every project because IndexOf of an empty string
        /// returns 0. Clearing the list drops the selection, except that a single match is selected
        /// again.
        /// </summary>
        private void txtSearch_TextChanged(object sender, System.EventArgs e) {
            this.cbxDatabases.Items.Clear();

            foreach (DictionaryEntry de in FBounceProjectList)
                if (de.Value.ToString().ToLower().IndexOf(this.txtSearch.Text.ToLower()) >= 0)
                    this.cbxDatabases.Items.Add (de.Value);

            if (this.cbxDatabases.Items.Count == 1)
                cbxDatabases.SelectedIndex = 0;

            btnOk.Enabled = this.cbxDatabases.Items.Count > 0;
        }

        /// <summary>
        /// Down in the list jumps to the first item and keeps focus there.
        /// </summary>
        private void cbxDatabases_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyData == Keys.Down) {
                e.Handled = true;

                if (this.cbxDatabases.Items.Count > 0) {
                    this.cbxDatabases.SelectedIndex = 0;
                    this.cbxDatabases.Focus ();
                }
            }
        }
    }
}
