/*
 * Dialog that collects a project's name, short name and language, and checks them against
 * ServerLogic rules before closing with OK. The constructor fills the language drop-down from the
 * dictionary returned by ServerLogic.GetLanguageList, and ProjectLanguage maps the selected
 * display text back to that dictionary's key. Leaving the name box seeds an empty short name from
 * the name's letters and digits.
 */
using Torrerix.Base;
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio {

	public class NewProjectForm : FormTemplateDialog {
		private System.Windows.Forms.TextBox edName;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.ComboBox cbLanguage;
		private System.Windows.Forms.Label lbLanguage;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lbShortName;
		private System.Windows.Forms.TextBox edShortName;
		private IWSStringDictionary languageList;

		static string Intern(string s, int key)
		{
			return String.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f(s, key));
		}

		/// <summary>
		/// Builds the controls; the short-name box is limited to 16 typed characters, Cancel closes
		/// through its DialogResult, and OK goes through OnOk instead so the input can be
		/// validated.
		/// </summary>
		void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewProjectForm));
			this.edName = new System.Windows.Forms.TextBox();
			this.lbName = new System.Windows.Forms.Label();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.lbLanguage = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lbShortName = new System.Windows.Forms.Label();
			this.edShortName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// edName
			// 
			this.edName.Location = new System.Drawing.Point(8, 24);
			this.edName.Name = Intern(")0koVPDxG21G20xfQl+PsBoH4ATTM23", 1103010224);
			this.edName.Size = new System.Drawing.Size(272, 20);
			this.edName.TabIndex = 0;
			this.edName.Text = "";
			this.edName.Leave += new System.EventHandler(this.OnNameLeave);
			// 
			// lbName
			// 
			this.lbName.Location = new System.Drawing.Point(8, 8);
			this.lbName.Name = Intern("t0F5Q4/UpcRCQflRnBjSiKw==", 1996773357);
			this.lbName.Size = new System.Drawing.Size(100, 16);
			this.lbName.TabIndex = 1;
			this.lbName.Text = Intern("HTXrAF57UYV03UkdZE8ADQ==", 1808229849);
			// 
			// cbLanguage
			// 
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.Location = new System.Drawing.Point(8, 120);
			this.cbLanguage.Name = Intern("ywGIBh8er6XrQzE4WYA48g==", 245403551);
			this.cbLanguage.Size = new System.Drawing.Size(272, 21);
			this.cbLanguage.TabIndex = 4;
			// 
			// lbLanguage
			// 
			this.lbLanguage.Location = new System.Drawing.Point(8, 104);
			this.lbLanguage.Name = Intern("Nd+WwAqwf4IyzYR5qrjeCA==", 54344085);
			this.lbLanguage.Size = new System.Drawing.Size(100, 16);
			this.lbLanguage.TabIndex = 3;
			this.lbLanguage.Text = Intern("fTwJ2NY00+p97z/w4DdAkQ==", 179065736);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(208, 160);
			this.btnCancel.Name = Intern("XpOsaHuVuawEdsQ9+8E+dA==", 842935016);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = Intern("m66U/FKG9KRBqCp6ZrT6Vw==", 1816479405);
			// 
			// btnOK
			// 
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.Location = new System.Drawing.Point(120, 160);
			this.btnOK.Name = Intern("mZt/Qu2g+OqTV7Tu1J5C/w==", 179364758);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = Intern("m+o8XvDtQlkv+XD/F6HCqg==", 1021492878);
			this.btnOK.Click += new System.EventHandler(this.OnOk);
			// 
			// lbShortName
			// 
			this.lbShortName.Location = new System.Drawing.Point(8, 56);
			this.lbShortName.Name = Intern("qYAuzAWh23ma6FK3KXfeHA==", 1536824864);
			this.lbShortName.Size = new System.Drawing.Size(112, 16);
			this.lbShortName.TabIndex = 2;
			this.lbShortName.Text = Intern("MmgIdDY5oCB3yKj6eFOH1w==", 507295574);
			// 
			// edShortName
			// 
			this.edShortName.Location = new System.Drawing.Point(8, 72);
			this.edShortName.MaxLength = 16;
			this.edShortName.Name = Intern("MA3GelRHIMK5P4yg8QJd+A==", 526348795);
			this.edShortName.Size = new System.Drawing.Size(272, 20);
			this.edShortName.TabIndex = 2;
			this.edShortName.Text = "";
			// 
			// NewProjectForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 191);
			this.ControlBox = false;
			this.Controls.Add(this.lbShortName);
			this.Controls.Add(this.edShortName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lbLanguage);
			this.Controls.Add(this.cbLanguage);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.edName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = Intern("VAAaS/L4pyCOxP4vcAV+u8BT9CuvDCse", 1758068237);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Intern("uDVB7Owg4366TFr2mVzmOg==", 25479281);
			this.ResumeLayout(false);
		}
		#region Properties

		/// <summary>
		/// The name of the project
		/// </summary>
		public string ProjectName {
			// Trimmed, so a name of only spaces counts as empty in OnOk.
			get { return edName.Text.Trim(); }
		}
		
		public string ProjectShortName {
			get { return edShortName.Text.Trim(); }
		}
		

		/// <summary>
		/// The language of the project
		/// </summary>
		public int ProjectLanguage {
			// Finds the entry whose value text equals the combo text and parses its key as an
			// integer; returns -1 when nothing is selected or no entry matches.
			get {
				foreach ( DictionaryEntry language in languageList ) {
					if ( cbLanguage.Text == language.Value.ToString() ) {
						return int.Parse( language.Key.ToString() );
					}
				}
				return -1;
			}
		}

		#endregion

		private System.ComponentModel.Container components = null;

		#region Events

		/// <summary>
		/// Checks run in this order: non-empty name, non-empty short name, allowed characters in
		/// each, name uniqueness, short-name uniqueness, then a resolved language; the first
		/// failure shows an error and leaves the dialog open.
		/// </summary>
		private void OnOk( object sender, System.EventArgs e ) {
			string invChars = "";

			if ( ProjectName == "" ) {
				MessageBox.Show( this, Intern("YJ4L8Q6IJxok+YqSkyiTsbZRrfc/eq1w", 1815809011), this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}

			else if ( ProjectShortName == "" ) {
				MessageBox.Show( this, Intern("h46HUSvtfnYoqiT54hBttJy066R1u7NSMA8/xPNhrV8=", 1662484554), this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}
			
			else if (! ServerLogic.IsValidProjectName(ProjectName)) {
				MessageBox.Show( this, "The project name contains illegal characters.", this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}
			else if (! ServerLogic.IsValidShortProjectName(ProjectShortName)) {
				invChars = "The short project name contains illegal characters.";
				MessageBox.Show( this, invChars, this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}
			else if (ServerLogic.ProjectExists(ProjectName)) {
				MessageBox.Show(this, Intern("azD4FLcuNwScz1DM/ePDRWYgNcbm1TosvaAVjPCUahepac6q1K/t4jAXmKN9njbL", 1702014541), this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}
			else {
				if (ServerLogic.ShortProjectExists(ProjectShortName)) {
					MessageBox.Show(this, Intern("ZshryG3ujk0xYKk/hgGSR5zn7MhDj2+dGSN7hkOJVLsFP4VWq3UP4Q==", 1987185441), this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
					return;
				}
				if ( ProjectLanguage == -1 ) {
					MessageBox.Show( this, Intern("MlQn/rSBijjQ2x2z6G5VmQ==", 1975504004), this.Text, MessageBoxButtons.OK , MessageBoxIcon.Error );
					return;
				}

				// Setting DialogResult here is the only path that closes the dialog with OK.
				this.DialogResult = DialogResult.OK;
				return;
			}
		}

		public NewProjectForm() {
			InitializeComponent();
		
			// languageList must be filled before ProjectLanguage is read, since that property
			// searches it.
			languageList = ServerLogic.GetLanguageList();
			foreach (DictionaryEntry lng in languageList)
				cbLanguage.Items.Add(lng.Value);

			// default
			if (cbLanguage.Items.IndexOf("English") > -1)
				cbLanguage.SelectedIndex = cbLanguage.Items.IndexOf("English");
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		
		/// <summary>
		/// Unlike the NewItemForm helper, this drops disallowed characters instead of replacing
		/// them, so "My App 2" gives "MyApp2".
		/// </summary>
		private string ReformatToIdentifier(string s) {
			string r = "";
			foreach (char c in s) {
				if ("1234567890qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM".IndexOf(c) >= 0)
					r += c;
			}
			return r;
		}


		private void OnNameLeave(object sender, EventArgs e) {
			// Only fills an empty short name, so one the user typed is kept.
			if (edShortName.Text == "")
				edShortName.Text = ReformatToIdentifier(edName.Text);
		}

	}
}
