/*
 * A multi-page wizard dialog collects a project name, a short name, a default language and a skin
 * choice, then creates the project on the server when it finishes. The constructor loads the
 * language list from the server and keeps it, so DoFinish can map the chosen language text back to
 * an ID. Page verification handlers stop the wizard from moving on while required input is empty
 * or the skin file is missing. The checkbox and radio handlers enable only the skin controls that
 * apply. DoFinish creates the project first, then imports or builds a skin, makes that skin's Main
 * document the default template, and adds variable documents.
 */
namespace Torrerix.IntraWeb.Studio.Wizards
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Torrerix.Base.Wizard;

	public class NewProject : BaseWizard
	{
		private Torrerix.Base.Wizard.Wizard wizard1;
		private Torrerix.Base.Wizard.WizardPage wizardPage1;
		private Torrerix.Base.Wizard.WizardPage wizardPage2;
		private Torrerix.Base.Wizard.WizardPage wizardPage3;
		private Torrerix.Base.Wizard.WizardPage wizardPage4;
		private System.Windows.Forms.TextBox tbProjectName;
		private System.Windows.Forms.TextBox tbProjectSite;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label3;
		private Torrerix.Base.Wizard.WizardPage wizardPage5;
		private System.Windows.Forms.CheckBox cbWantSkins;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbNewSkin;
		private System.Windows.Forms.RadioButton rbUseExisting;
		private System.Windows.Forms.TextBox tbSkinName;
		private System.Windows.Forms.Button btnBrowse;
		/// <summary>
		/// Kept from construction so DoFinish can turn the selected listBox1 text back into a
		/// language ID with GetIDByValue.
		/// </summary>
		private IWSStringDictionary fLanguages;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public NewProject()
		{
			InitializeComponent();
			Init("New project wizard", wizard1);
		   this.fLanguages = ServerLogic.GetLanguageList();
		   this.fLanguages.AddToListBox(listBox1);
		   // Setting Text on a ListBox selects the item with matching text. If "English" is not in
		   // the list, nothing is selected and the language page's check will demand a choice.
		   listBox1.Text = "English";
		}

		public static void ShowWizard()
		{
			new NewProject().ShowDialog(FormMain.GetFormMain());
		}
		public override void DoFinish()
		{
			string projName = this.tbProjectName.Text;
			string projShort = this.tbProjectSite.Text;

			ServerProject proj = ServerLogic.CreateProject(projName, projShort, this.fLanguages.GetIDByValue(listBox1.Text));

			ServerFolder skinFolder;
			if (cbWantSkins.Checked)
			{
				if (rbUseExisting.Checked)
				{
					Skins skins = new Skins(proj);
					// Import returns the skin's name, which is then used to find its folder under
					// the project's skins folder.
					string skinName = skins.Import(tbSkinName.Text);
					skinFolder = proj.GetSkinsFolder().GetFolder(skinName);
					proj.ApplySkin(skinFolder);
					// The imported skin must contain a document named "Main", which is cast to
					// ServerDoc so its FPK can become the default template.
					proj.GetFolders().SetDefaultTemplate(((ServerDoc)skinFolder.GetObject("Main")).FPK);
				}
				else
				{
					skinFolder = proj.CreateSkinsFolder();
					skinFolder = skinFolder.CreateFolder("New Skin");
					ServerDoc newMain = skinFolder.CreateDoc("Main", Torrerix.IntraWeb.Studio.WebService.DocumentType.Template);
					// The default item is locked before its content is written and unlocked
					// afterwards. The content is a minimal HTML page with TITLE and BODY
					// placeholders.
					newMain.GetDefaultDocItem().Lock();
					ServerDocItem item = newMain.GetDefaultDocItem();
               string htmlContent = @"<HTML><HEAD><TITLE>{%TITLE%}</TITLE></HEAD><BODY>{%BODY%}</BODY></HTML>";
					item.SetContent(htmlContent, Torrerix.IntraWeb.Studio.WebService.OutputType.Edit);
					newMain.GetDefaultDocItem().UnLock();
					proj.ApplySkin(skinFolder);

					proj.GetFolders().SetDefaultTemplate(newMain.FPK);
				}

				// These variable documents are created only when a skin is used, whether it was
				// imported or newly built.
				proj.GetFolders().CreateDoc("Site Name", Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable);
				proj.GetFolders().CreateDoc("Slogan", Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable);
				proj.GetFolders().CreateDoc("Sidebar 1", Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable);
				proj.GetFolders().CreateDoc("Sidebar 2", Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable);
				proj.GetFolders().CreateDoc("Main Menu", Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable);
				proj.GetFolders().CreateDoc("Copyright", Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewProject));
            this.wizard1 = new Torrerix.Base.Wizard.Wizard();
            this.wizardPage1 = new Torrerix.Base.Wizard.WizardPage();
            this.wizardPage4 = new Torrerix.Base.Wizard.WizardPage();
            this.label3 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.wizardPage2 = new Torrerix.Base.Wizard.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.tbProjectSite = new System.Windows.Forms.TextBox();
            this.wizardPage3 = new Torrerix.Base.Wizard.WizardPage();
            this.wizardPage5 = new Torrerix.Base.Wizard.WizardPage();
            this.cbWantSkins = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbSkinName = new System.Windows.Forms.TextBox();
            this.rbNewSkin = new System.Windows.Forms.RadioButton();
            this.rbUseExisting = new System.Windows.Forms.RadioButton();
            this.wizard1.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPage1);
            this.wizard1.Controls.Add(this.wizardPage4);
            this.wizard1.Controls.Add(this.wizardPage5);
            this.wizard1.Controls.Add(this.wizardPage3);
            this.wizard1.Controls.Add(this.wizardPage2);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Pages.AddRange(new Torrerix.Base.Wizard.WizardPage[] {
                                                                                this.wizardPage1,
                                                                                this.wizardPage2,
                                                                                this.wizardPage3,
                                                                                this.wizardPage5,
                                                                                this.wizardPage4});
            this.wizard1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("wizard1.HeaderImage")));
            this.wizard1.WelcomeImage = ((System.Drawing.Image)(resources.GetObject("wizard1.WelcomeImage")));
            this.wizard1.Size = new System.Drawing.Size(496, 323);
            this.wizard1.TabIndex = 0;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Description = "This wizard helps you to create a new project";
            this.wizardPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(496, 275);
            this.wizardPage1.Style = Torrerix.Base.Wizard.WizardPageStyle.Welcome;
            this.wizardPage1.TabIndex = 10;
            this.wizardPage1.Title = "New Project";
            // 
            // wizardPage4
            // 
            this.wizardPage4.Location = new System.Drawing.Point(0, 0);
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(496, 275);
            this.wizardPage4.Style = Torrerix.Base.Wizard.WizardPageStyle.Finish;
            this.wizardPage4.TabIndex = 13;
            this.wizardPage4.Title = "Click OK to create the project now";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(32, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "Default Language:";
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(32, 104);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(192, 147);
            this.listBox1.TabIndex = 0;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.label2,
                                                                                      this.label1,
                                                                                      this.tbProjectSite,
                                                                                      this.tbProjectName});
            this.wizardPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(428, 208);
            this.wizardPage2.TabIndex = 11;
            this.wizardPage2.OnVerifyPage += new Torrerix.Base.Wizard.WizardPage.OnVerifyPageEventHandler(this.wizardPage2_OnVerifyPage);
            this.wizardPage2.Title = "Project name";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Type how you want to call your new project";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Project shortname:";
            // 
            // tbProjectName
            // 
            this.tbProjectName.Location = new System.Drawing.Point(16, 96);
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.Size = new System.Drawing.Size(272, 20);
            this.tbProjectName.TabIndex = 0;
            this.tbProjectName.Text = "";
            // 
            // tbProjectSite
            // 
            this.tbProjectSite.Location = new System.Drawing.Point(16, 144);
            this.tbProjectSite.Name = "tbProjectSite";
            this.tbProjectSite.Size = new System.Drawing.Size(272, 20);
            this.tbProjectSite.TabIndex = 1;
            this.tbProjectSite.Text = "";
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.label3);
            this.wizardPage3.Controls.Add(this.listBox1);
            this.wizardPage3.Location = new System.Drawing.Point(0, 0);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(428, 208);
            this.wizardPage3.TabIndex = 12;
            this.wizardPage3.Title = "Project languages";
            this.wizardPage3.OnVerifyPage += new Torrerix.Base.Wizard.WizardPage.OnVerifyPageEventHandler(this.wizardPage3_OnVerifyPage);
            // 
            // wizardPage5
            // 
            this.wizardPage5.Controls.Add(this.groupBox1);
            this.wizardPage5.Controls.Add(this.cbWantSkins);
            this.wizardPage5.Location = new System.Drawing.Point(0, 0);
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(428, 208);
            this.wizardPage5.TabIndex = 14;
            this.wizardPage5.Title = "Skins";
            this.wizardPage5.OnVerifyPage += new Torrerix.Base.Wizard.WizardPage.OnVerifyPageEventHandler(this.wizardPage5_OnVerifyPage);
            // 
            // cbWantSkins
            // 
            this.cbWantSkins.Checked = true;
            this.cbWantSkins.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWantSkins.Location = new System.Drawing.Point(24, 80);
            this.cbWantSkins.Name = "cbWantSkins";
            this.cbWantSkins.Size = new System.Drawing.Size(120, 24);
            this.cbWantSkins.TabIndex = 0;
            this.cbWantSkins.Text = "I want to use a skin";
            this.cbWantSkins.CheckedChanged += new System.EventHandler(this.cbWantSkins_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.btnBrowse,
                                                                                    this.tbSkinName,
                                                                                    this.rbUseExisting,
                                                                                    this.rbNewSkin});
            this.groupBox1.Location = new System.Drawing.Point(24, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 120);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Skin";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(320, 72);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbSkinName
            // 
            this.tbSkinName.Enabled = false;
            this.tbSkinName.Location = new System.Drawing.Point(32, 72);
            this.tbSkinName.Name = "tbSkinName";
            this.tbSkinName.Size = new System.Drawing.Size(280, 20);
            this.tbSkinName.TabIndex = 2;
            this.tbSkinName.Text = "";
            // 
            // rbUseExisting
            // 
            this.rbUseExisting.Location = new System.Drawing.Point(16, 48);
            this.rbUseExisting.Name = "rbUseExisting";
            this.rbUseExisting.Size = new System.Drawing.Size(136, 24);
            this.rbUseExisting.TabIndex = 1;
            this.rbUseExisting.Text = "Import an existing skin";
            this.rbUseExisting.CheckedChanged += new System.EventHandler(this.rbUseExisting_CheckedChanged);
            // 
            // rbNewSkin
            // 
            this.rbNewSkin.Checked = true;
            this.rbNewSkin.Location = new System.Drawing.Point(16, 24);
            this.rbNewSkin.Name = "rbNewSkin";
            this.rbNewSkin.Size = new System.Drawing.Size(192, 24);
            this.rbNewSkin.TabIndex = 0;
            this.rbNewSkin.TabStop = true;
            this.rbNewSkin.Text = "Create a new empty skin";
            // 
            // NewProject
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 323);
            this.Controls.Add(this.wizard1);
            this.Name = "NewProject";
            this.wizard1.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void rbUseExisting_CheckedChanged(object sender, System.EventArgs e) 
		{
			// The file box and Browse button apply only to importing; a new empty skin needs no
			// file.
			this.tbSkinName.Enabled = rbUseExisting.Checked;
			this.btnBrowse.Enabled = rbUseExisting.Checked;
		}

		private void cbWantSkins_CheckedChanged(object sender, System.EventArgs e) 
		{
			// Disabling the group box also disables the radio buttons, text box and button inside
			// it.
			this.groupBox1.Enabled = cbWantSkins.Checked;
		}

		private void btnBrowse_Click(object sender, EventArgs e) 
		{
			string str = ImportSkinForm.SelectSkin();
			// A null result means no skin was chosen, so the current path is kept.
			if (str != null) 
				this.tbSkinName.Text = str;
		}

		#region Validations

		private void wizardPage2_OnVerifyPage(object sender, Torrerix.Base.Wizard.BeforeSwitchPagesEventArgs e)
		{
			// The name is checked first, and the return shows only one error at a time and focuses
			// the first empty field.
			if (this.tbProjectName.Text == "")
			{
				e.Cancel = true;
				ShowValidationError("Please enter a project name.");
				this.tbProjectName.Focus();
				return;
			}
			if (this.tbProjectSite.Text == "")
			{
				e.Cancel = true;
				ShowValidationError("Please enter a project short name.");
				this.tbProjectSite.Focus();
			}
		}

		private void wizardPage5_OnVerifyPage(object sender, BeforeSwitchPagesEventArgs e) 
		{
			// The check runs only when importing is chosen, and the text must be the path of an
			// existing file.
			if (this.cbWantSkins.Checked && this.rbUseExisting.Checked && !System.IO.File.Exists(this.tbSkinName.Text))
			{
				e.Cancel = true;
				ShowValidationError("Please select an existing skin.");
				this.tbSkinName.Focus();
			}
		}

		private void wizardPage3_OnVerifyPage(object sender, BeforeSwitchPagesEventArgs e) 
		{
			// An index of -1 means no language is selected.
			if (this.listBox1.SelectedIndex == -1)
			{
				e.Cancel = true;
				ShowValidationError("Please select a default language.");
				this.listBox1.Focus();
			}
		}
		#endregion
	} // end of class
} // end of namespace
