using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	public partial class NewItemForm : Torrerix.Base.FormTemplateDialog
	{
		private static RadioButton NewRadio(string AText, int ATop, EventHandler AChanged)
		{
			RadioButton rb = new RadioButton();
			rb.Text = AText;
			rb.SetBounds(12, ATop, 160, 20);
			if (AChanged != null)
				rb.CheckedChanged += AChanged;
			return rb;
		}

		private void InitializeComponent()
		{
			EventHandler typeChanged = new EventHandler(this.OnDocTypeChanged);
			this.rbHTML = NewRadio("&HTML document", 18, typeChanged);
			this.rbIWForm = NewRadio("IntraWeb &form", 40, typeChanged);
			this.rbIWServer = NewRadio("&Server document", 62, typeChanged);
			this.rbVariable = NewRadio("&Variable", 84, typeChanged);
			this.rbVariableText = NewRadio("&Text variable", 106, typeChanged);
			this.gbType = new GroupBox();
			this.gbType.Text = "Type";
			this.gbType.SetBounds(8, 8, 184, 132);
			this.gbType.Controls.AddRange(new Control[] { this.rbHTML, this.rbIWForm, this.rbIWServer, this.rbVariable, this.rbVariableText });
			this.rbFirst = NewRadio("F&irst", 18, null);
			this.rbBeforeActive = NewRadio("&Before the selected", 40, null);
			this.rbAfterActive = NewRadio("&After the selected", 62, null);
			this.rbLast = NewRadio("&Last", 84, null);
			this.gbInsertPosition = new GroupBox();
			this.gbInsertPosition.Text = "Position";
			this.gbInsertPosition.SetBounds(200, 8, 184, 132);
			this.gbInsertPosition.Controls.AddRange(new Control[] { this.rbFirst, this.rbBeforeActive, this.rbAfterActive, this.rbLast });
			this.lbName = new Label();
			this.lbName.Text = "T&itle";
			this.lbName.SetBounds(8, 151, 80, 16);
			this.lbName.MouseDown += new MouseEventHandler(this.TextMouseDown);
			this.tbName = new TextBox();
			this.tbName.SetBounds(96, 148, 288, 20);
			this.tbName.TextChanged += new EventHandler(this.OnNameChanged);
			this.lbTitle = new Label();
			this.lbTitle.Text = "File &name";
			this.lbTitle.SetBounds(8, 177, 80, 16);
			this.edFileTitle = new TextBox();
			this.edFileTitle.SetBounds(96, 174, 288, 20);
			this.cbTodaysDate = new CheckBox();
			this.cbTodaysDate.Text = "Name by &today's date";
			this.cbTodaysDate.SetBounds(96, 200, 288, 20);
			this.cbTodaysDate.Click += new EventHandler(this.OnTodaysDateClick);
			this.cbInsertIntoProject = new CheckBox();
			this.cbInsertIntoProject.Text = "&Open the new item";
			this.cbInsertIntoProject.SetBounds(96, 222, 288, 20);
			this.btnOK = new Button();
			this.btnOK.Text = "OK";
			this.btnOK.SetBounds(228, 248, 75, 25);
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Click += new EventHandler(this.OnOk);
			this.btnCancel = new Button();
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.SetBounds(309, 248, 75, 25);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.ClientSize = new Size(392, 281);
			this.Controls.AddRange(new Control[] { this.gbType, this.gbInsertPosition, this.lbName, this.tbName, this.lbTitle, this.edFileTitle,
				this.cbTodaysDate, this.cbInsertIntoProject, this.btnOK, this.btnCancel });
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New item";
			this.rbHTML.Checked = true;
		}
	}
}
