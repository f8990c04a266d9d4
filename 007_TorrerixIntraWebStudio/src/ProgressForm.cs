/*
 * Keeps one status window shared by all callers. ShowStatus creates it on first use or after it
 * was disposed, sets the message and shows it. Close shuts it and drops the reference, so the next
 * ShowStatus builds a fresh one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// A window without buttons that tells what the studio is busy with.
	/// </summary>
	public class ProgressForm : Torrerix.Base.FormTemplateDialog
	{
		private static ProgressForm FInstance;
		private Label lblStatus;

		private ProgressForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 60);
			Text = "Please wait";
			lblStatus = new Label();
			lblStatus.Dock = DockStyle.Fill;
			lblStatus.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(lblStatus);
		}

		public static void ShowStatus(string AMessage, Form AOwner)
		{
			if (FInstance == null || FInstance.IsDisposed)
			{
				FInstance = new ProgressForm();
				// The owner is set only when the window is created; later calls ignore AOwner.
				FInstance.Owner = AOwner;
			}
			FInstance.lblStatus.Text = AMessage;
			FInstance.Show();
			// Lets the window paint the new text while the caller keeps the UI thread busy.
			Application.DoEvents();
		}

		public static new void Close()
		{
			if (FInstance != null && !FInstance.IsDisposed)
				((Form)FInstance).Close();
			FInstance = null;
		}
	}
}
