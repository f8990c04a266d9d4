/*
 * Builds an options dialog in code whose controls start from the current values in StudioSettings
 * and Singletons. Only the OK handler writes them back and saves, so Cancel, Esc or closing the
 * window leaves every setting as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Edits the studio settings that have no place elsewhere, and saves them.
	/// </summary>
	public class ApplicationOptionsForm : Torrerix.Base.FormTemplateDialog
	{
		private CheckBox chkShowTips;
		private CheckBox chkUseWizards;
		private Label lblEMail;
		private TextBox txtEMail;
		private Button btnOK;
		private Button btnCancel;

		public ApplicationOptionsForm()
		{
			Text = "Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 140);
			chkShowTips = new CheckBox();
			chkShowTips.Text = "Show tips at startup";
			chkShowTips.Checked = StudioSettings.ShowTips;
			chkShowTips.SetBounds(8, 8, 344, 20);
			chkUseWizards = new CheckBox();
			chkUseWizards.Text = "Use wizards for new projects";
			chkUseWizards.Checked = Singletons.UseWizards;
			chkUseWizards.SetBounds(8, 32, 344, 20);
			lblEMail = new Label();
			lblEMail.Text = "E-mail:";
			lblEMail.SetBounds(8, 62, 60, 16);
			txtEMail = new TextBox();
			txtEMail.Text = StudioSettings.EMail;
			txtEMail.SetBounds(72, 60, 280, 20);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.SetBounds(196, 106, 75, 25);
			// OK has no DialogResult of its own, so the dialog stays open until btnOK_Click has
			// stored and saved the values and sets the result itself.
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(277, 106, 75, 25);
			Controls.AddRange(new Control[] { chkShowTips, chkUseWizards, lblEMail, txtEMail, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			StudioSettings.ShowTips = chkShowTips.Checked;
			// UseWizards is written to Singletons, not to StudioSettings, before Save is called.
			Singletons.UseWizards = chkUseWizards.Checked;
			StudioSettings.EMail = txtEMail.Text;
			StudioSettings.Save();
			// Setting DialogResult is what closes the modal dialog; it comes after Save, so if
			// Save throws, no result is set.
			DialogResult = DialogResult.OK;
		}
	}
}
