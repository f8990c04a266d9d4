/*
 * Dialog that lists the server projects in a drop-down and reports a folder key for the chosen
 * one. The constructor fills the combo box from the project list kept in dicto. After the dialog
 * closes, NewFolderID maps the selected name back to a project ID through that same dictionary and
 * returns the FPK of that project's GetFolders result.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
    public class MoveFolderToProjectForm : Torrerix.Base.FormTemplateDialog
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbProject;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Kept after the constructor so NewFolderID can translate the selected name back to its
        /// ID.
        /// </summary>
        IWSStringDictionary dicto;

        public MoveFolderToProjectForm()
        {
            InitializeComponent();

            dicto = FormMain.GetServerLogic().GetProjectList();

            // The combo is a DropDownList, so its Text can only be one of the names added here, or
            // empty.
            dicto.AddToComboBox(cmbProject);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MoveFolderToProjectForm));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbProject = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Move to project:";
            // 
            // cmbProject
            // 
            this.cmbProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProject.Location = new System.Drawing.Point(8, 24);
            this.cmbProject.Name = "cmbProject";
            this.cmbProject.Size = new System.Drawing.Size(184, 21);
            this.cmbProject.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(32, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(120, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // MoveFolderToProjectForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(200, 99);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbProject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoveFolderToProjectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Move Folder";
            this.ResumeLayout(false);

        }
        #endregion

        public int NewFolderID
        {
            // Resolved from the combo text on every read rather than cached, so read it only after
            // a project has been chosen.
            get { return ServerLogic.GetServerProject(
                dicto.GetIDByValue(cmbProject.Text)).GetFolders().FPK; }
        }
    }
}
