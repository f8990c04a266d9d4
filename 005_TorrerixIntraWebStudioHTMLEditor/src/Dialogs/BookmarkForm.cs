/*
 * Modal dialog asking for a bookmark name. OK stays disabled until the name, trimmed, is not
 * empty, and BookmarkName returns the trimmed text.
 */
using System;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor.Dialogs
{
	/// <summary>
	/// Asks for the name of a bookmark (an anchor) to insert.
	/// </summary>
	public class BookmarkForm : FormTemplateDialog
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public BookmarkForm()
		{
			InitializeComponent();
		}

		public string BookmarkName
		{
			// Trimmed on read; the setter stores text exactly as given.
			get { return txtName.Text.Trim(); }
			set { txtName.Text = value; }
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(8, 12);
			this.lblName.Size = new System.Drawing.Size(96, 16);
			this.lblName.Text = "Bookmark name:";
			this.txtName.Location = new System.Drawing.Point(104, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(176, 20);
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(124, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(288, 72);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblName, this.txtName, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert bookmark";
			this.ResumeLayout(false);
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			// Text of only spaces trims to length 0, so OK stays disabled.
			btnOK.Enabled = BookmarkName.Length > 0;
		}
	}
}
