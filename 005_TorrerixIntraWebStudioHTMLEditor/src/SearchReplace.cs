/*
 * Find-or-replace dialog whose options the caller reads through read-only properties after it
 * closes. checkBox4 switches the mode: its handler enables the replace field and its label and
 * retitles the window "Replace" or "Find". checkBox4 is public, so a caller can check it before
 * showing the dialog, which runs the same handler through CheckedChanged.
 */
using System;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	/// <summary>
	/// Asks what to find, and with checkBox4 what to replace it with, and how.
	/// </summary>
	public class SearchReplace : FormTemplateDialog
	{
		private System.Windows.Forms.Label lblSearch;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label lblReplace;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		public System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public SearchReplace()
		{
			InitializeComponent();
			// InitializeComponent leaves the replace box enabled. Running the handler once here
			// disables the box and its label, so the dialog starts in find mode.
			checkBox4_CheckedChanged(this, EventArgs.Empty);
		}

		public string Search { get { return txtSearch.Text; } }
		public string Replace { get { return txtReplace.Text; } }
		/// <summary>
		/// The properties map in order to Match case (checkBox1), Whole word (checkBox2), Search up
		/// (checkBox3) and Replace all (checkBox4).
		/// </summary>
		public bool Match { get { return checkBox1.Checked; } }
		public bool Word { get { return checkBox2.Checked; } }
		public bool Up { get { return checkBox3.Checked; } }
		public bool WithReplace { get { return checkBox4.Checked; } }

		private void InitializeComponent()
		{
			this.lblSearch = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.lblReplace = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblSearch.Location = new System.Drawing.Point(8, 12);
			this.lblSearch.Size = new System.Drawing.Size(80, 16);
			this.lblSearch.Text = "Find what:";
			this.txtSearch.Location = new System.Drawing.Point(88, 8);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(208, 20);
			this.lblReplace.Location = new System.Drawing.Point(8, 40);
			this.lblReplace.Size = new System.Drawing.Size(80, 16);
			this.lblReplace.Text = "Replace with:";
			this.txtReplace.Location = new System.Drawing.Point(88, 36);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(208, 20);
			this.checkBox1.Location = new System.Drawing.Point(8, 64);
			this.checkBox1.Size = new System.Drawing.Size(140, 20);
			this.checkBox1.Text = "Match case";
			this.checkBox2.Location = new System.Drawing.Point(8, 86);
			this.checkBox2.Size = new System.Drawing.Size(140, 20);
			this.checkBox2.Text = "Whole word";
			this.checkBox3.Location = new System.Drawing.Point(156, 64);
			this.checkBox3.Size = new System.Drawing.Size(140, 20);
			this.checkBox3.Text = "Search up";
			this.checkBox4.Location = new System.Drawing.Point(156, 86);
			this.checkBox4.Size = new System.Drawing.Size(140, 20);
			this.checkBox4.Text = "Replace all";
			this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(140, 116);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(221, 116);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 148);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblSearch, this.txtSearch, this.lblReplace, this.txtReplace,
				this.checkBox1, this.checkBox2, this.checkBox3, this.checkBox4, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);
		}

		private void checkBox4_CheckedChanged(object sender, EventArgs e)
		{
			// The chained assignment gives the box and its label the same enabled state.
			txtReplace.Enabled = lblReplace.Enabled = checkBox4.Checked;
			Text = checkBox4.Checked ? "Replace" : "Find";
		}
	}
}
