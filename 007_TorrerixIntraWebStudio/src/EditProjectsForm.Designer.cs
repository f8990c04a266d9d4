namespace Torrerix.IntraWeb.Studio
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class EditProjectsForm
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbProjects = new System.Windows.Forms.ListBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnProperties = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbProjects
			// 
			this.lbProjects.Location = new System.Drawing.Point(8, 8);
			this.lbProjects.Name = "lbProjects";
			this.lbProjects.Size = new System.Drawing.Size(264, 225);
			this.lbProjects.Sorted = true;
			this.lbProjects.TabIndex = 0;
			this.lbProjects.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(280, 8);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(88, 23);
			this.btnNew.TabIndex = 1;
			this.btnNew.Text = "&New...";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnRename
			// 
			this.btnRename.Location = new System.Drawing.Point(280, 40);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(88, 23);
			this.btnRename.TabIndex = 2;
			this.btnRename.Text = "&Rename...";
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(280, 72);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(88, 23);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnProperties
			// 
			this.btnProperties.Location = new System.Drawing.Point(280, 104);
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Size = new System.Drawing.Size(88, 23);
			this.btnProperties.TabIndex = 4;
			this.btnProperties.Text = "&Properties...";
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(280, 210);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			// 
			// EditProjectsForm
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(376, 242);
			this.Controls.Add(this.lbProjects);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnProperties);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditProjectsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Projects";
			this.Load += new System.EventHandler(this.EditProjectsForm_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
