/*
 * A modal dialog built in code. The constructor fills the location list from the project's
 * deployment list, keeps each ID in FIDs at the same position as its combo item, and preselects
 * the project's default location. Deploy shows the dialog, maps the chosen item back to an ID,
 * fetches that deployment and passes it, with the chosen file scope, to DeployForm.Deploy.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Chooses the deployment location and which files to deploy, then runs the deployment (DeployForm).
	/// </summary>
	public class DeploySelectForm : Torrerix.Base.FormTemplateDialog
	{
		private Label lblLocation;
		private ComboBox cboLocation;
		private RadioButton rbModified;
		private RadioButton rbAllFiles;
		private RadioButton rbAllDocuments;
		private Button btnOK;
		private Button btnCancel;
		/// <summary>
		/// FIDs[i] is the deployment ID of cboLocation.Items[i]; both grow together in the
		/// constructor loop and the combo is not sorted, so the indexes stay aligned.
		/// </summary>
		private ArrayList FIDs = new ArrayList();

		private DeploySelectForm(ServerProject AProject)
		{
			Text = "Deploy";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 160);
			lblLocation = new Label();
			lblLocation.Text = "Location:";
			lblLocation.SetBounds(8, 11, 60, 16);
			cboLocation = new ComboBox();
			cboLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			cboLocation.SetBounds(72, 8, 280, 21);
			rbModified = new RadioButton();
			rbModified.Text = "Only modified files";
			rbModified.Checked = true;
			rbModified.SetBounds(8, 40, 344, 20);
			rbAllDocuments = new RadioButton();
			rbAllDocuments.Text = "All documents";
			rbAllDocuments.SetBounds(8, 62, 344, 20);
			rbAllFiles = new RadioButton();
			rbAllFiles.Text = "All files";
			rbAllFiles.SetBounds(8, 84, 344, 20);
			btnOK = new Button();
			btnOK.Text = "Deploy";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(196, 126, 75, 25);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(277, 126, 75, 25);
			Controls.AddRange(new Control[] { lblLocation, cboLocation, rbModified, rbAllDocuments, rbAllFiles, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			DeployInfo defaultDeploy = AProject.GetDefaultDeployFast();
			foreach (DictionaryEntry entry in AProject.GetDeployList())
			{
				// Keys are parsed from their string form, so key "7" gives id 7, and a key that is
				// not an integer throws FormatException.
				int id = int.Parse(entry.Key.ToString());
				cboLocation.Items.Add(entry.Value);
				FIDs.Add(id);
				// A match selects the item just added; with no match the fallback below picks the
				// first item, and with an empty list nothing is selected.
				if (defaultDeploy != null && defaultDeploy.ID == id)
					cboLocation.SelectedIndex = cboLocation.Items.Count - 1;
			}
			if (cboLocation.SelectedIndex == -1 && cboLocation.Items.Count > 0)
				cboLocation.SelectedIndex = 0;
		}

		private FileTypesToDeploy GetTypesToDeploy()
		{
			// Checked in order all files, then all documents; otherwise only modified files, which
			// is the preset choice.
			if (rbAllFiles.Checked)
				return FileTypesToDeploy.AllFiles;
			if (rbAllDocuments.Checked)
				return FileTypesToDeploy.AllDocuments;
			return FileTypesToDeploy.OnlyModified;
		}

		public static void Deploy(Form AParent, ServerProject AProject)
		{
			using (DeploySelectForm dlg = new DeploySelectForm(AProject))
			{
				// Cancel, or a list with no selection, ends here without deploying.
				if (dlg.ShowDialog(AParent) != DialogResult.OK || dlg.cboLocation.SelectedIndex == -1)
					return;
				// The selected index picks the ID from FIDs, which is unboxed back to int.
				DeployInfo deploy = AProject.GetDeploy((int)dlg.FIDs[dlg.cboLocation.SelectedIndex]);
				// The deployment runs inside the using block, so the selection dialog is disposed
				// only after DeployForm.Deploy returns.
				DeployForm.Deploy(AParent, AProject, deploy, dlg.GetTypesToDeploy());
			}
		}
	}
}
