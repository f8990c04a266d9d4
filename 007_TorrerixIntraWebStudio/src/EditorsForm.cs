/*
 * A dialog that lists document types with the program for each, copied from
 * StudioSettings.EditorsByDocumentType when it is built. Selecting a row copies it into the two
 * text boxes, Set adds or updates a row from them, and Remove drops the selected rows. Only OK
 * writes the rows back into the settings and saves them; Cancel leaves the settings untouched.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Edits the programs that open documents by type (StudioSettings.EditorsByDocumentType), and saves them.
	/// </summary>
	public class EditorsForm : Torrerix.Base.FormTemplateDialog
	{
		private ListView lvEditors;
		private TextBox txtType;
		private TextBox txtEditor;
		private Button btnSet;
		private Button btnRemove;
		private Button btnOK;
		private Button btnCancel;

		public EditorsForm()
		{
			Text = "Editors";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 300);
			lvEditors = new ListView();
			lvEditors.View = View.Details;
			lvEditors.FullRowSelect = true;
			lvEditors.Columns.Add("Type", 100, HorizontalAlignment.Left);
			lvEditors.Columns.Add("Program", 290, HorizontalAlignment.Left);
			lvEditors.SetBounds(8, 8, 404, 190);
			lvEditors.SelectedIndexChanged += new EventHandler(lvEditors_SelectedIndexChanged);
			txtType = new TextBox();
			txtType.SetBounds(8, 206, 100, 20);
			txtEditor = new TextBox();
			txtEditor.SetBounds(114, 206, 298, 20);
			btnSet = new Button();
			btnSet.Text = "Set";
			btnSet.SetBounds(8, 234, 75, 25);
			btnSet.Click += new EventHandler(btnSet_Click);
			btnRemove = new Button();
			btnRemove.Text = "Remove";
			btnRemove.SetBounds(89, 234, 75, 25);
			btnRemove.Click += new EventHandler(btnRemove_Click);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.SetBounds(256, 268, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(337, 268, 75, 25);
			Controls.AddRange(new Control[] { lvEditors, txtType, txtEditor, btnSet, btnRemove, btnOK, btnCancel });
			CancelButton = btnCancel;

			// Each entry's key and value are cast to string, so both must be strings.
			foreach (DictionaryEntry entry in StudioSettings.EditorsByDocumentType)
				lvEditors.Items.Add(new ListViewItem(new string[] { (string)entry.Key, (string)entry.Value }));
		}

		private void lvEditors_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a single selection fills the text boxes; with no row or several rows selected,
			// the boxes keep their text.
			if (lvEditors.SelectedItems.Count == 1)
			{
				txtType.Text = lvEditors.SelectedItems[0].Text;
				txtEditor.Text = lvEditors.SelectedItems[0].SubItems[1].Text;
			}
		}

		private void btnSet_Click(object sender, EventArgs e)
		{
			// The type is trimmed and lower-cased, so " HTML " becomes "html"; a blank type adds
			// nothing.
			string type = txtType.Text.Trim().ToLower();
			if (type == "")
				return;
			// A row that already has the same type gets the new program instead of a second row
			// being added.
			foreach (ListViewItem item in lvEditors.Items)
				if (item.Text == type)
				{
					item.SubItems[1].Text = txtEditor.Text;
					return;
				}
			lvEditors.Items.Add(new ListViewItem(new string[] { type, txtEditor.Text }));
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvEditors.SelectedItems)
				item.Remove();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The settings are cleared and refilled from the rows, so a row removed here is also
			// dropped from the saved table.
			StudioSettings.EditorsByDocumentType.Clear();
			foreach (ListViewItem item in lvEditors.Items)
				StudioSettings.EditorsByDocumentType[item.Text] = item.SubItems[1].Text;
			StudioSettings.Save();
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}
	}
}
