/*
 * Dialog that lists HTML files from a PrintTemplates folder beside the application and also lets
 * the user browse for a file or type a path. After it closes, the caller reads the choice from
 * TemplatePath. The caller tells Preview (OK), Page setup (Abort) and Cancel apart by the dialog
 * result. PrinterName only sets the label text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	/// <summary>
	/// Picks the print template (an HTML file whose text heads the printed pages) for the print
	/// preview. OK previews, Page setup answers Abort, Cancel does nothing.
	/// </summary>
	public class PrinterTemplates : FormTemplateDialog
	{
		private System.Windows.Forms.Label lblPrinter;
		private System.Windows.Forms.Label lblTemplate;
		private System.Windows.Forms.ComboBox cbTemplate;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnPageSetup;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.OpenFileDialog ofdTemplate;

		public PrinterTemplates()
		{
			InitializeComponent();
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintTemplates");
			// The pattern "*.htm*" matches both .htm and .html. The items hold full paths.
			if (Directory.Exists(folder))
				foreach (string file in Directory.GetFiles(folder, "*.htm*"))
					cbTemplate.Items.Add(file);
			// Preselecting the first file gives TemplatePath a value without any user action. With
			// no files, TemplatePath stays empty until the user types or browses.
			if (cbTemplate.Items.Count > 0)
				cbTemplate.SelectedIndex = 0;
		}

		public string PrinterName
		{
			set { lblPrinter.Text = "Printer: " + value; }
		}

		public string TemplatePath
		{
			// This is the combo box text, which may be a typed path that is not in the list; the
			// path is not checked for existence.
			get { return cbTemplate.Text; }
		}

		private void InitializeComponent()
		{
			this.lblPrinter = new System.Windows.Forms.Label();
			this.lblTemplate = new System.Windows.Forms.Label();
			this.cbTemplate = new System.Windows.Forms.ComboBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnPageSetup = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.ofdTemplate = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			this.lblPrinter.Location = new System.Drawing.Point(8, 8);
			this.lblPrinter.Size = new System.Drawing.Size(360, 16);
			this.lblTemplate.Location = new System.Drawing.Point(8, 36);
			this.lblTemplate.Size = new System.Drawing.Size(64, 16);
			this.lblTemplate.Text = "Template:";
			this.cbTemplate.Location = new System.Drawing.Point(72, 32);
			this.cbTemplate.Name = "cbTemplate";
			this.cbTemplate.Size = new System.Drawing.Size(264, 21);
			this.btnBrowse.Location = new System.Drawing.Point(340, 31);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(28, 23);
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(112, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "&Preview";
			this.btnPageSetup.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.btnPageSetup.Location = new System.Drawing.Point(193, 68);
			this.btnPageSetup.Name = "btnPageSetup";
			this.btnPageSetup.Text = "Page &setup";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(274, 68);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "&Cancel";
			this.ofdTemplate.Filter = "HTML files (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(376, 100);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblPrinter, this.lblTemplate, this.cbTemplate, this.btnBrowse,
				this.btnOK, this.btnPageSetup, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print template";
			this.ResumeLayout(false);
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Cancelling the file dialog leaves the current path unchanged.
			if (ofdTemplate.ShowDialog(this) == DialogResult.OK)
				cbTemplate.Text = ofdTemplate.FileName;
		}
	}
}
