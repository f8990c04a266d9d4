/*
 * Builds a modal prompt dialog in code and returns what was typed; each public method goes through
 * Ask, which shows the box and reads the text box before the using block disposes it. The
 * single-line form turns a cancel into an empty string, while the multi-line form returns null, so
 * only the latter tells cancel from empty input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Asks the user for a line or a text.
	/// </summary>
	public class InputBox : Torrerix.Base.FormTemplateDialog
	{
		private Label lblPrompt;
		private TextBox txtValue;
		private Button btnOK;
		private Button btnCancel;

		private InputBox(string ACaption, string APrompt, string AValue, bool AMultiLine)
		{
			Text = ACaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, AMultiLine ? 300 : 100);

			lblPrompt = new Label();
			lblPrompt.Text = APrompt;
			lblPrompt.SetBounds(8, 8, 384, 16);
			txtValue = new TextBox();
			txtValue.Multiline = AMultiLine;
			txtValue.ScrollBars = AMultiLine ? ScrollBars.Both : ScrollBars.None;
			txtValue.AcceptsReturn = AMultiLine;
			// A null default shows as an empty box.
			txtValue.Text = AValue != null ? AValue : "";
			// Height is ClientSize.Height - 72, leaving room for the prompt and the button row: 28
			// for a single line, 228 for multi-line.
			txtValue.SetBounds(8, 28, 384, ClientSize.Height - 72);
			txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			// Buttons sit 36 pixels above the bottom edge, at 64 or 264 depending on the mode.
			btnOK.SetBounds(236, ClientSize.Height - 36, 75, 25);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(317, ClientSize.Height - 36, 75, 25);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { lblPrompt, txtValue, btnOK, btnCancel });
			// In multi-line mode Enter inserts a line break, so there is no accept button and OK
			// needs a click.
			AcceptButton = AMultiLine ? null : btnOK;
			CancelButton = btnCancel;
		}

		private static string Ask(Form AOwner, string ACaption, string APrompt, string AValue, bool AMultiLine)
		{
			using (InputBox box = new InputBox(ACaption, APrompt, AValue, AMultiLine))
			{
				if (box.ShowDialog(AOwner) == DialogResult.OK)
					return box.txtValue.Text;
				return null;
			}
		}

		// Returns the line entered, "" when cancelled
		public static string ShowInputBox(Form AOwner, string ACaption, string APrompt)
		{
			return ShowInputBox(AOwner, ACaption, APrompt, "");
		}

		public static string ShowInputBox(Form AOwner, string ACaption, string APrompt, string ADefault)
		{
			string value = Ask(AOwner, ACaption, APrompt, ADefault, false);
			return value != null ? value : "";
		}

		// Returns the text entered, null when cancelled
		public static string ShowMultiLineInputBox(Form AOwner, string ACaption, string APrompt, string AText)
		{
			return Ask(AOwner, ACaption, APrompt, AText, true);
		}
	}
}
