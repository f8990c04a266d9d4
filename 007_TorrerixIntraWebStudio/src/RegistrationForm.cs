/*
 * Shows what the back end reports about the registration and lets the user submit new registration
 * text. The constructor builds the controls by hand and fills the info box from
 * ServerLogic.GetRegistrationInfo right away. Register sends the trimmed text to the service's
 * SaveRegistration and shows the info that call returns. The box therefore shows the back end's
 * answer rather than the local input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Shows the registration (edition, limits, expiry) that the back end reports, and takes a new one.
	/// </summary>
	public class RegistrationForm : Torrerix.Base.FormTemplateDialog
	{
		private TextBox txtInfo;
		private Label lblLicence;
		private TextBox txtLicence;
		private Button btnRegister;
		private Button btnOK;

		public RegistrationForm()
		{
			Text = "Registration";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 340);
			txtInfo = new TextBox();
			txtInfo.Multiline = true;
			txtInfo.ReadOnly = true;
			txtInfo.SetBounds(8, 8, 344, 120);
			lblLicence = new Label();
			lblLicence.Text = "Registration (the contents of your reginfo.xml; empty removes it):";
			lblLicence.SetBounds(8, 136, 344, 16);
			txtLicence = new TextBox();
			txtLicence.Multiline = true;
			txtLicence.ScrollBars = ScrollBars.Vertical;
			txtLicence.SetBounds(8, 156, 344, 140);
			btnRegister = new Button();
			btnRegister.Text = "Register";
			btnRegister.SetBounds(196, 306, 75, 25);
			btnRegister.Click += new EventHandler(btnRegister_Click);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(277, 306, 75, 25);
			Controls.AddRange(new Control[] { txtInfo, lblLicence, txtLicence, btnRegister, btnOK });
			// With the OK button as CancelButton, Escape also closes the dialog with
			// DialogResult.OK.
			CancelButton = btnOK;

			ShowInfo(ServerLogic.GetRegistrationInfo());
		}

		private void ShowInfo(RegistrationInfo info)
		{
			// A DaysUntilExpired of -1 is shown as "does not expire"; any other value, e.g. 30, is
			// printed as the number.
			txtInfo.Lines = new string[] {
				"Edition: " + info.Edition,
				"Registered to: " + info.Name_Company + " " + info.Name_Developer,
				"Serial number: " + info.SerialNo,
				"Days until expiry: " + (info.DaysUntilExpired == -1 ? "does not expire" : info.DaysUntilExpired.ToString()),
				"Websites: " + info.MaxWebsiteCount + ", documents: " + info.MaxDocCount + ", languages: " + info.MaxLanguageCount + ", users: " + info.MaxUserCount,
				info.LicenseMessage };
		}

		// The back end checks the registration (LicenseManager): what it makes of it is shown.
		private void btnRegister_Click(object sender, EventArgs e)
		{
			// Trim turns whitespace-only input into an empty string, which the label says removes
			// the registration.
			ShowInfo(ServerLogic.FService.SaveRegistration(txtLicence.Text.Trim()));
		}
	}
}
