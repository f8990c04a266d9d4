/*
 * Dialog for creating a new item in a server folder: radio buttons pick the document type and
 * insert position, and the caller reads the choice back through read-only properties once
 * DialogResult is OK. For HTML items the name box holds a title and a second box holds a file
 * title derived from it, using only letters, digits and underscores. Other types use the name box
 * as the file name and hide the file-title box. A today's-date option fills the file title from
 * the date, probing Folder for a name not yet taken.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio {
	public partial class NewItemForm : FormTemplateDialog {
		private System.Windows.Forms.RadioButton rbHTML;
		private System.Windows.Forms.RadioButton rbIWForm;
		private System.Windows.Forms.RadioButton rbIWServer;
		private System.Windows.Forms.RadioButton rbVariable;
		private System.Windows.Forms.GroupBox gbType;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.TextBox edFileTitle;
		private System.Windows.Forms.GroupBox gbInsertPosition;
		private System.Windows.Forms.RadioButton rbBeforeActive;
		private System.Windows.Forms.RadioButton rbFirst;
		private System.Windows.Forms.RadioButton rbLast;
		private System.Windows.Forms.RadioButton rbAfterActive;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox cbInsertIntoProject;
		private System.Windows.Forms.CheckBox cbTodaysDate;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.RadioButton rbVariableText;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Folder searched by the today's-date option for existing names; it must be assigned
		/// before that option is ticked.
		/// </summary>
		public ServerFolder Folder = null;
		/// <summary>
		/// Name-box text before the latest edit, used to tell whether the file title still equals
		/// the value derived from it.
		/// </summary>
		private string oldName = "";

		static string Intern(string s, int key)
		{
			return String.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f(s, key));
		}

		public NewItemForm() {
			InitializeComponent();

			// default
			rbIWForm.Visible = false;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Checks the type buttons in order and falls back to HTML when none is checked.
		/// </summary>
		Torrerix.IntraWeb.Studio.WebService.DocumentType GetDocumentType() {
			if (rbHTML.Checked)
				return DocumentType.HTML;
			if (rbIWForm.Checked)
				return DocumentType.IWForm;
			if ( rbIWServer.Checked )
				return DocumentType.IWServer;
			if (rbVariable.Checked)
				return DocumentType.Variable;
            if (rbVariableText.Checked)
                return DocumentType.TextVariable;
			return DocumentType.HTML;
		}

		/// <summary>
		/// When no position button is checked, for example after AllowPosition is set to false, the
		/// result is Sorted.
		/// </summary>
		FileInsertPosition GetInsertPositionType() {
			if (rbFirst.Checked)
				return FileInsertPosition.First;
			if (rbBeforeActive.Checked)
				return FileInsertPosition.Before;
			if (rbAfterActive.Checked)
				return FileInsertPosition.After;
			if (rbLast.Checked)
				return FileInsertPosition.Last;
			return FileInsertPosition.Sorted;
		}

		/// <summary>
		/// HTML items take the file name from the file-title box; every other type uses the name
		/// box directly.
		/// </summary>
		public string Filename {
			get {
				if (DocumentType == DocumentType.HTML)
					return edFileTitle.Text;
				else
					return tbName.Text;
			}
		}

		public DocumentType DocumentType {
			get {
				return GetDocumentType();
			}
		}

		public bool AllowPosition {
			get {
				return gbInsertPosition.Enabled;
			}
			set {
				gbInsertPosition.Enabled = value;
				// Clearing all four buttons makes InsertPosition report Sorted while the group is
				// disabled.
				if (!value) {
					rbAfterActive.Checked = rbBeforeActive.Checked = false;
					rbFirst.Checked = rbLast.Checked = false;
				}
			}
		}

		public FileInsertPosition InsertPosition {
			get {
				return GetInsertPositionType();
			}
		}

		public bool UseTodaysDate {
			get {
				return cbTodaysDate.Checked;
			}
			set {
				cbTodaysDate.Checked = value;
			}
		}


		public bool OpenItem {
			get {
				return cbInsertIntoProject.Checked;
			}
		}

		/// <summary>
		/// Only HTML items carry a separate title; for other types it is empty.
		/// </summary>
		public string Title {
			get {
				if (DocumentType == DocumentType.HTML)
					return tbName.Text;
				else
					return "";
			}
		}

		private void OnTodaysDateClick(object sender, EventArgs e) {
			// The file title cannot be edited while the date option drives it.
			edFileTitle.Enabled = !cbTodaysDate.Checked;
			if (cbTodaysDate.Checked) {
				ServerFolder f = Folder;
				DateTime dt = DateTime.Today;
				// The format gives a zero-padded year, month and day joined by underscores.
				string TId = dt.ToString("yyyy_MM_dd");
				FileFolderServer o = f.GetObject(TId);
				if (o == null) {
					this.edFileTitle.Text = TId;
					return;
				} else {
					// Tries letters from 'A' upward after TId and the Intern result until Folder
					// has no object with that name; the loop stops at 'Z' even if that name is
					// taken.
					char ch = 'A';
					while (f.GetObject(TId + Intern("", 1318092645) + ch) != null && ch != 'Z')
						ch++;
					this.edFileTitle.Text = TId + Intern("", 106090939) + ch;
				}
			} else {
				// Unticking clears the date title and, for HTML, rebuilds it from the name box.
				this.edFileTitle.Text = "";
				if (DocumentType == DocumentType.HTML)
					ReformatFilename();
			}

		}

		private void OnDocTypeChanged(object sender, EventArgs e) {
			// The date option applies only to HTML items, so it is unticked and disabled for any
			// other type.
			if (!rbHTML.Checked) {
				if (cbTodaysDate.Checked)
					cbTodaysDate.Checked = false;
			}
			cbTodaysDate.Enabled = rbHTML.Checked;
			if (rbHTML.Checked)
			{
				lbName.Text = "T&itle";
				lbTitle.Visible = true;
				edFileTitle.Visible = true;
				// The taller height makes room for the file-title row shown only for HTML.
				this.Height = 312;
				ReformatFilename();
			}
			else
			{
				lbName.Text = "&Name";
				lbTitle.Visible = false;
				edFileTitle.Visible = false;
				this.Height = 272;
			}
		}


		/// <summary>
		/// Replaces every character outside ASCII letters and digits with an underscore, so the
		/// length is unchanged; for example "My page!" becomes "My_page_".
		/// </summary>
		private string ReformatToIdentifier(string s) {
			string r = "";
			foreach (char c in s) {
				if ("1234567890qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM".IndexOf(c) >= 0)
					r += c;
				else
					r += "_";
			}
			return r;
		}

		private void ReformatFilename() {
			// Does nothing while the date option owns the file title.
			if (!cbTodaysDate.Checked)
				edFileTitle.Text = ReformatToIdentifier(tbName.Text);
		}

		private void OnNameChanged(object sender, EventArgs e) {
			// The file title follows the name only while it still equals the identifier form of
			// the previous name, so a file title the user typed by hand is kept.
			if (edFileTitle.Text == ReformatToIdentifier(oldName))
				ReformatFilename();
			oldName = tbName.Text;
		}

		private void TextMouseDown(object sender, MouseEventArgs e) {
			tbName.Focus();
		}

		private void OnOk(object sender, EventArgs e) {
			// Keeps the dialog open on an empty file name; for HTML that is the file-title box, so
			// a title alone is not enough.
			if (this.Filename != "")
				this.DialogResult = DialogResult.OK;
			else
				FormMain.ShowErrorDialog("Please enter a name.");
		}
	}
}
