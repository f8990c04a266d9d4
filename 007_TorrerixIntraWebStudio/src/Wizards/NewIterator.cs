/*
 * Collects an iterator's settings on one Finish-style page and turns them into editor markup:
 * Field lays each control out beside its caption, and DoFinish reads the controls and overwrites
 * IteratorCode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base.Wizard;

namespace Torrerix.IntraWeb.Studio.Wizards
{
	/// <summary>
	/// Builds an iterator region for the HTML editor: what it lists (TYPE), from where (BASEDIR),
	/// how (DISPLAY) and how many (MAXITEMS). IteratorCode holds the editor's markup, with the
	/// {ITB}/{ITE}/{IT} image placeholders the editor fills in; it stays "" when cancelled.
	/// </summary>
	public class NewIterator : BaseWizard
	{
		private Wizard wizard1;
		private WizardPage wpIterator;
		private ComboBox cbType;
		private TextBox tbBaseDir;
		private ComboBox cbDisplay;
		private TextBox tbMaxItems;
		private CheckBox cbReverse;
		public string IteratorCode = "";

		public NewIterator()
		{
			InitializeComponent();
			Init("New iterator wizard", wizard1);
		}

		public override void DoFinish()
		{
			// TYPE is always written, as cbType is a drop-down list starting at its first entry;
			// the other attributes appear only when filled in or checked.
			string attributes = " TYPE=\"" + cbType.Text + "\"";
			if (tbBaseDir.Text != "")
				attributes += " BASEDIR=\"" + tbBaseDir.Text + "\"";
			if (tbMaxItems.Text != "")
				attributes += " MAXITEMS=\"" + tbMaxItems.Text + "\"";
			if (cbReverse.Checked)
				attributes += " REVERSE=\"TRUE\"";

			// A display choice gives one tag, e.g. FILES with BULLETS and nothing else gives <IMG
			// src="{IT}" iwstype="it" TYPE="FILES" DISPLAY="BULLETS">; an empty choice gives a
			// begin and end tag pair, with the attributes on the begin tag only.
			if (cbDisplay.Text != "")
				IteratorCode = "<IMG src=\"{IT}\" iwstype=\"it\"" + attributes + " DISPLAY=\"" + cbDisplay.Text + "\">";
			else
				IteratorCode = "<IMG src=\"{ITB}\" iwstype=\"it_begin\"" + attributes + "><IMG src=\"{ITE}\" iwstype=\"it_end\">";
		}

		private Control Field(string ACaption, Control AControl, int ATop)
		{
			Label label = new Label();
			label.Location = new Point(24, ATop + 3);
			label.Size = new Size(120, 16);
			label.Text = ACaption;
			AControl.Location = new Point(152, ATop);
			AControl.Size = new Size(296, 20);
			wpIterator.Controls.Add(label);
			wpIterator.Controls.Add(AControl);
			return AControl;
		}

		private void InitializeComponent()
		{
			this.wizard1 = new Wizard();
			this.wpIterator = new WizardPage();
			this.wpIterator.Title = "Iterator";
			this.wpIterator.Description = "Choose what the iterator lists and how.";
			this.wpIterator.Style = WizardPageStyle.Finish;
			this.wpIterator.Dock = DockStyle.Fill;
			this.SuspendLayout();

			this.cbType = (ComboBox) Field("List:", new ComboBox(), 80);
			this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbType.Items.AddRange(new object[] { "FILES", "TOC", "SUBDIRS", "SEARCH" });
			this.cbType.SelectedIndex = 0;
			this.tbBaseDir = (TextBox) Field("Folder (BASEDIR):", new TextBox(), 108);
			this.cbDisplay = (ComboBox) Field("Display:", new ComboBox(), 136);
			this.cbDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbDisplay.Items.AddRange(new object[] { "", "BULLETS", "NUMBERS" });
			this.cbDisplay.SelectedIndex = 0;
			this.tbMaxItems = (TextBox) Field("Maximum items:", new TextBox(), 164);
			this.cbReverse = (CheckBox) Field("", new CheckBox(), 192);
			this.cbReverse.Text = "Reverse order";

			this.wizard1.Controls.Add(this.wpIterator);
			this.wizard1.Dock = DockStyle.Fill;
			this.wizard1.Pages.Add(this.wpIterator);

			this.ClientSize = new Size(496, 323);
			this.Controls.Add(this.wizard1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewIterator";
			this.ResumeLayout(false);
		}
	}
}
