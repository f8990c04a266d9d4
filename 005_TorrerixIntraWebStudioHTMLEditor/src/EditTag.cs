/*
 * Resizable modal dialog holding one multi-line text box; HtmlText reads and writes its text
 * unchanged.
 */
using System;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	/// <summary>
	/// Edits a piece of HTML (an element's outer HTML, or a script's code) as text.
	/// </summary>
	public class EditTag : FormTemplateDialog
	{
		private System.Windows.Forms.TextBox txtHtml;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public EditTag()
		{
			InitializeComponent();
		}

		public string HtmlText
		{
			get { return txtHtml.Text; }
			set { txtHtml.Text = value; }
		}

		/// <summary>
		/// No AcceptButton is set, because AcceptsReturn makes Enter insert a new line; OK needs a
		/// click, and Escape cancels.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtHtml = new System.Windows.Forms.TextBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			this.txtHtml.AcceptsReturn = true;
			this.txtHtml.AcceptsTab = true;
			this.txtHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHtml.Multiline = true;
			this.txtHtml.Name = "txtHtml";
			this.txtHtml.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtHtml.WordWrap = false;
			this.pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnOK, this.btnCancel });
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Height = 40;
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(312, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&OK";
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(393, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(476, 300);
			this.Controls.Add(this.txtHtml);
			this.Controls.Add(this.pnlButtons);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit tag";
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
