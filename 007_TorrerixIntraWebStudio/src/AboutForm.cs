/*
 * Builds a fixed-size About box in code: a label with the studio version and, when FormMain
 * returns a server logic object, a second line with the repository version, plus one OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Shows the versions of the studio and of its back end.
	/// </summary>
	public class AboutForm : Torrerix.Base.FormTemplateDialog
	{
		private Label lblVersion;
		private Button btnOK;

		public AboutForm()
		{
			Text = "About IntraWeb Studio";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 120);
			lblVersion = new Label();
			lblVersion.SetBounds(8, 8, 304, 64);
			lblVersion.Text = "IntraWeb Studio " + FormMain.GetVersionText()
				+ (FormMain.GetServerLogic() != null ? "\nRepository " + ServerLogic.GetServerVersion() : "");
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(237, 84, 75, 25);
			Controls.AddRange(new Control[] { lblVersion, btnOK });
			// OK is both the accept and the cancel button, so Enter and Esc each close the dialog
			// with DialogResult.OK.
			AcceptButton = CancelButton = btnOK;
		}
	}
}
