/*
 * Shows import progress for a loop that runs on the UI thread: the caller creates it with the file
 * count, calls FileDone after each file and polls ShouldCancel, whose message pumping lets a
 * Cancel click set the flag it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Shows the files being imported, with a cancel button.
	/// </summary>
	public class ImportProgressForm : Torrerix.Base.FormTemplateDialog
	{
		private Label lblFile;
		private ProgressBar pbFiles;
		private Button btnCancel;
		private bool FCancelled;

		public ImportProgressForm(int AFileCount)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 100);
			Text = "Import";
			lblFile = new Label();
			lblFile.SetBounds(8, 8, 384, 16);
			pbFiles = new ProgressBar();
			pbFiles.SetBounds(8, 30, 384, 20);
			// With zero files the maximum stays 1, since Math.Max(0, 1) is 1.
			pbFiles.Maximum = Math.Max(AFileCount, 1);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.SetBounds(317, 64, 75, 25);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			Controls.AddRange(new Control[] { lblFile, pbFiles, btnCancel });
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			FCancelled = true;
		}

		public void FileDone(string AFileName)
		{
			lblFile.Text = AFileName;
			// Capping at Maximum keeps extra calls from making ProgressBar throw; the bar just
			// stays full.
			if (pbFiles.Value < pbFiles.Maximum)
				pbFiles.Value++;
			Application.DoEvents();
		}

		public bool ShouldCancel()
		{
			Application.DoEvents();
			return FCancelled;
		}
	}
}
