using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Shows the registration (edition, limits, expiry) that the back end reports.
	/// </summary>
	public class RegistrationForm : Torrerix.Base.FormTemplateDialog
	{
		private TextBox txtInfo;
		private Button btnOK;

		public RegistrationForm()
		{
			Text = "Registration";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 220);
			txtInfo = new TextBox();
			txtInfo.Multiline = true;
			txtInfo.ReadOnly = true;
			txtInfo.SetBounds(8, 8, 344, 168);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(277, 186, 75, 25);
			Controls.AddRange(new Control[] { txtInfo, btnOK });
			AcceptButton = CancelButton = btnOK;

			RegistrationInfo info = ServerLogic.GetRegistrationInfo();
			txtInfo.Lines = new string[] {
				"Edition: " + info.Edition,
				"Registered to: " + info.Name_Company + " " + info.Name_Developer,
				"Serial number: " + info.SerialNo,
				"Days until expiry: " + (info.DaysUntilExpired == -1 ? "does not expire" : info.DaysUntilExpired.ToString()),
				"Websites: " + info.MaxWebsiteCount + ", documents: " + info.MaxDocCount + ", languages: " + info.MaxLanguageCount + ", users: " + info.MaxUserCount,
				info.LicenseMessage };
		}
	}
}
