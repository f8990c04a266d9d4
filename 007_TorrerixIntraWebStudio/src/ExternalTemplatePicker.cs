/*
 * A dialog that lists the project's templates after a "(None)" row. FIDs holds each template ID at
 * the same index as its list row. OK or a double click turns the selected row into TemplateID
 * through FIDs, and PickTemplate shows the dialog and maps its result to an ID.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Picks one of the project's templates; TemplateID 0 stands for no template.
	/// </summary>
	public class ExternalTemplatePicker : Torrerix.Base.FormTemplateDialog
	{
		private ListBox lstTemplates;
		private Button btnOK;
		private Button btnCancel;
		/// <summary>
		/// Holds boxed ints parallel to lstTemplates.Items; row 0 is the none entry.
		/// </summary>
		private ArrayList FIDs = new ArrayList();
		public int TemplateID = 0;

		public ExternalTemplatePicker(int AProjectID) : this(AProjectID, 0)
		{
		}

		public ExternalTemplatePicker(int AProjectID, int ACurrentID)
		{
			Text = "Select a template";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 300);
			lstTemplates = new ListBox();
			lstTemplates.SetBounds(8, 8, 344, 248);
			lstTemplates.DoubleClick += new EventHandler(btnOK_Click);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.SetBounds(196, 266, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(277, 266, 75, 25);
			Controls.AddRange(new Control[] { lstTemplates, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			lstTemplates.Items.Add("(None)");
			FIDs.Add(0);
			foreach (DictionaryEntry entry in FormMain.GetServerLogic().GetTemplateList(AProjectID))
			{
				// Template keys are parsed as int, so a non-numeric key throws.
				int id = int.Parse(entry.Key.ToString());
				// The row shows the document's HTTP reference when the server doc resolves, and
				// the list's own text otherwise.
				lstTemplates.Items.Add(ServerLogic.GetServerDoc(id) != null ? ServerLogic.GetServerDoc(id).GetHTTPRef(true) : entry.Value.ToString());
				FIDs.Add(id);
			}
			// IndexOf gives -1 for an ID that is not in the list, so Math.Max falls back to row 0.
			// For example, a current ID of 42 that is missing from the project selects (None).
			lstTemplates.SelectedIndex = Math.Max(FIDs.IndexOf(ACurrentID), 0);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lstTemplates.SelectedIndex < 0)
				return;
			TemplateID = (int)FIDs[lstTemplates.SelectedIndex];
			DialogResult = DialogResult.OK;
		}

		// Returns the template picked, 0 for none, -1 when cancelled
		public static int PickTemplate(Form AOwner, int AProjectID, int ACurrentID)
		{
			using (ExternalTemplatePicker dlg = new ExternalTemplatePicker(AProjectID, ACurrentID))
			{
				if (dlg.ShowDialog(AOwner) == DialogResult.OK)
					return dlg.TemplateID;
				return -1;
			}
		}
	}
}
