/*
 * Runs a wizard dialog that collects a folder name, an optional title, a position relative to a
 * given folder and optional RSS feed settings, then creates the folder. ShowWizard builds the
 * form, shows it modally over the main form and returns FNewFolder, which only DoFinish assigns.
 * The constructor enables the position choices that the folder ordering allows. Empty names are
 * rejected both when switching pages and when the name page is verified.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace  Torrerix.IntraWeb.Studio.Wizards
{
	public class NewFolder : Torrerix.IntraWeb.Studio.Wizards.BaseWizard
	{
		private Torrerix.Base.Wizard.Wizard         wizard1;
		private Torrerix.Base.Wizard.WizardPage     wpWelcome;
		private Torrerix.Base.Wizard.WizardPage     wizardPage1;
		private Torrerix.Base.Wizard.WizardPage     wizardPage2;
		private Torrerix.Base.Wizard.WizardPage     wizardPage3;
		private Torrerix.Base.Wizard.WizardPage     wizardPage4;
		private System.Windows.Forms.Label        label2;
		private System.Windows.Forms.TextBox      tbName;
		private System.Windows.Forms.TextBox      tbTitle;
		private System.Windows.Forms.RadioButton  rbAfterSelected;
		private System.Windows.Forms.RadioButton  rbBeforeSelected;
		private System.Windows.Forms.RadioButton  rbFirstChild;
		private System.Windows.Forms.RadioButton  rbLastChild;
		private System.Windows.Forms.RadioButton  rbChild;
		private System.Windows.Forms.RadioButton  rbFirst;
		private System.Windows.Forms.RadioButton  rbLast;
		private System.Windows.Forms.Panel        panel1;
		private System.Windows.Forms.CheckBox rCreateRSSFeed;
		private System.Windows.Forms.TextBox rFeedDescription;
		private System.Windows.Forms.Label labelFeedDescription;
		private System.Windows.Forms.Label labelFeedName;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Result handed back by ShowWizard; it stays null unless DoFinish creates a folder, for
		/// example when the name already exists.
		/// </summary>
		protected ServerFolder FNewFolder = null;
		/// <summary>
		/// Sibling positions create the folder in this folder's Parent, and child positions create
		/// it in this folder itself.
		/// </summary>
		private ServerFolder FParentFolder;
		public string IteratorCode = "";
    
		public NewFolder(ServerFolder AParentFolder) : base()
		{
			//
			// Required by the Windows Form Designer
			//
			InitializeComponent();

			Init("New folder wizard", wizard1);

			FParentFolder = AParentFolder;
			// Sibling choices need a parent whose folders are not sorted alphabetically; with no
			// parent, DoFinish would have no Parent to create in.
			if ((FParentFolder.Parent == null) || FParentFolder.Parent.GetFolderOrderAlphabetical())
			{
				rbLast             .Enabled = false;
				rbAfterSelected    .Enabled = false;
				rbBeforeSelected   .Enabled = false;
				rbFirst            .Enabled = false;
			}
			// An alphabetical folder offers only the unordered Child choice, and any other folder
			// offers First child and Last child.
			rbLastChild        .Enabled = !FParentFolder.GetFolderOrderAlphabetical();
			rbFirstChild       .Enabled = !FParentFolder.GetFolderOrderAlphabetical();
			rbChild            .Enabled = FParentFolder.GetFolderOrderAlphabetical();
			// Otherwise the designer default, Last child, stays checked.
			rbChild.Checked = rbChild.Enabled;
		}

		public static ServerFolder ShowWizard(ServerFolder AParentFolder)
		{
			NewFolder Wizard = new NewFolder(AParentFolder);
			Wizard.ShowDialog(FormMain.GetFormMain());
			return Wizard.FNewFolder;
		}

		public override void DoFinish()
		{
			// The duplicate check must run against the folder that will actually hold the new one:
			// the grandparent for sibling choices, FParentFolder for child choices.
			ServerFolder LTarget = rbFirst.Checked || rbBeforeSelected.Checked || rbAfterSelected.Checked || rbLast.Checked ? FParentFolder.Parent : FParentFolder;
			if (LTarget.OutputFilenameExists(tbName.Text))
			{
				FormMain.ShowErrorDialog("The a file or folder with the specified name already exists.");
				return;
			}
            
			if (rbFirst.Checked)
			{
				// Indexes here count from 1. If the selected folder has index 3, Before selected
				// passes 3, taking its slot, and After selected passes 4.
				FNewFolder = FParentFolder.Parent.CreateFolder(tbName.Text, 1);
			}
			else if (rbBeforeSelected.Checked)
			{
				FNewFolder = FParentFolder.Parent.CreateFolder(tbName.Text, FParentFolder.GetIndex());
			}
			else if (rbAfterSelected.Checked)
			{
				FNewFolder = FParentFolder.Parent.CreateFolder(tbName.Text, FParentFolder.GetIndex() + 1);
			}
			else if (rbLast.Checked)
			{
				// No index is passed for Last, Last child or Child.
				FNewFolder = FParentFolder.Parent.CreateFolder(tbName.Text);
			}
			else if (rbFirstChild.Checked)
				FNewFolder = FParentFolder.CreateFolder(tbName.Text, 1);
			else if (rbLastChild.Checked)
				FNewFolder = FParentFolder.CreateFolder(tbName.Text);
			else if (rbChild.Checked)
				FNewFolder = FParentFolder.CreateFolder(tbName.Text);

			// An empty title leaves the new folder's title as CreateFolder set it.
			if (tbTitle.Text != "")
				FNewFolder.SetTitle(tbTitle.Text);
			if (rCreateRSSFeed.Checked) 
				FNewFolder.SetRSS(true, rFeedDescription.Text, 20);
		}
        
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewFolder));
			this.wizard1 = new Torrerix.Base.Wizard.Wizard();
			this.wizardPage1 = new Torrerix.Base.Wizard.WizardPage();
			this.tbTitle = new System.Windows.Forms.TextBox();
			this.tbName = new System.Windows.Forms.TextBox();
			this.labelFeedName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.wizardPage2 = new Torrerix.Base.Wizard.WizardPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbLast = new System.Windows.Forms.RadioButton();
			this.rbChild = new System.Windows.Forms.RadioButton();
			this.rbAfterSelected = new System.Windows.Forms.RadioButton();
			this.rbLastChild = new System.Windows.Forms.RadioButton();
			this.rbFirstChild = new System.Windows.Forms.RadioButton();
			this.rbBeforeSelected = new System.Windows.Forms.RadioButton();
			this.rbFirst = new System.Windows.Forms.RadioButton();
			this.wizardPage3 = new Torrerix.Base.Wizard.WizardPage();
			this.rFeedDescription = new System.Windows.Forms.TextBox();
			this.labelFeedDescription = new System.Windows.Forms.Label();
			this.rCreateRSSFeed = new System.Windows.Forms.CheckBox();
			this.wpWelcome = new Torrerix.Base.Wizard.WizardPage();
			this.wizardPage4 = new Torrerix.Base.Wizard.WizardPage();
			this.wizard1.SuspendLayout();
			this.wizardPage1.SuspendLayout();
			this.wizardPage2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.wizardPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.wpWelcome);
			this.wizard1.Controls.Add(this.wizardPage4);
			this.wizard1.Controls.Add(this.wizardPage3);  
			this.wizard1.Controls.Add(this.wizardPage2);
			this.wizard1.Controls.Add(this.wizardPage1);
			this.wizard1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("wizard1.HeaderImage")));
			this.wizard1.Location = new System.Drawing.Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new Torrerix.Base.Wizard.WizardPage[] {this.wpWelcome,
										   this.wizardPage1,
										   this.wizardPage2,
										   this.wizardPage3,
										   this.wizardPage4});
			this.wizard1.Size = new System.Drawing.Size(496, 323);
			this.wizard1.TabIndex = 0;
            this.wizard1.WelcomeImage = ((System.Drawing.Image)(resources.GetObject("wizard1.WelcomeImage")));
			this.wizard1.BeforeSwitchPages += new Torrerix.Base.Wizard.Wizard.BeforeSwitchPagesEventHandler(this.wizard1_BeforeSwitchPages);
			// 
			// wizardPage1
			// 
			this.wizardPage1.Controls.Add(this.tbTitle);
			this.wizardPage1.Controls.Add(this.tbName);
			this.wizardPage1.Controls.Add(this.labelFeedName);
			this.wizardPage1.Controls.Add(this.label2);
			this.wizardPage1.Location = new System.Drawing.Point(0, 0);
			this.wizardPage1.Name = "wizardPage5";
			this.wizardPage1.Size = new System.Drawing.Size(428, 208);
			this.wizardPage1.TabIndex = 14;
			this.wizardPage1.Title = "Name and title";
			this.wizardPage1.OnVerifyPage += new Torrerix.Base.Wizard.WizardPage.OnVerifyPageEventHandler(this.wizardPage5_OnVerifyPage);
			// 
			// tbTitle
			// 
			this.tbTitle.Location = new System.Drawing.Point(96, 192);
			this.tbTitle.Name = "textBox3";
			this.tbTitle.Size = new System.Drawing.Size(264, 20);
			this.tbTitle.TabIndex = 3;
			this.tbTitle.Text = "";
			// 
			// tbName
			// 
            this.tbName.Location = new System.Drawing.Point(96, 112);
			this.tbName.Name = "textBox1";
			this.tbName.Size = new System.Drawing.Size(264, 20);
			this.tbName.TabIndex = 2;
			this.tbName.Text = "";
			// 
			// labelFeedName
			// 
			this.labelFeedName.Location = new System.Drawing.Point(96, 176);
			this.labelFeedName.Name = "label18";
			this.labelFeedName.Size = new System.Drawing.Size(100, 16);
			this.labelFeedName.TabIndex = 1;
			this.labelFeedName.Text = "Feed Name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(96, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Folder Name:";
			// 
			// wizardPage2
			// 
			this.wizardPage2.Controls.Add(this.panel1);
			this.wizardPage2.Location = new System.Drawing.Point(0, 0);
			this.wizardPage2.Name = "wizardPage6";
			this.wizardPage2.Size = new System.Drawing.Size(428, 208);
			this.wizardPage2.TabIndex = 15;
			this.wizardPage2.Title = "Position";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbLast);
			this.panel1.Controls.Add(this.rbChild);
			this.panel1.Controls.Add(this.rbAfterSelected);
			this.panel1.Controls.Add(this.rbLastChild);
			this.panel1.Controls.Add(this.rbFirstChild);
			this.panel1.Controls.Add(this.rbBeforeSelected);
			this.panel1.Controls.Add(this.rbFirst);
			this.panel1.Location = new System.Drawing.Point(104, 88);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(272, 152);
			this.panel1.TabIndex = 3;
			// 
			// rbLast
			// 
			this.rbLast.Location = new System.Drawing.Point(8, 112);
			this.rbLast.Name = "radioButton10";
			this.rbLast.Size = new System.Drawing.Size(104, 16);
			this.rbLast.TabIndex = 3;
			this.rbLast.Text = "Last";
			// 
			// rbChild
			// 
			this.rbChild.Enabled = false;
			this.rbChild.Location = new System.Drawing.Point(176, 112);
			this.rbChild.Name = "radioButton7";
			this.rbChild.Size = new System.Drawing.Size(72, 16);
			this.rbChild.TabIndex = 6;
			this.rbChild.Text = "Child";
			// 
			// rbAfterSelected
			// 
			this.rbAfterSelected.Location = new System.Drawing.Point(8, 80);
			this.rbAfterSelected.Name = "radioButton11";
			this.rbAfterSelected.Size = new System.Drawing.Size(104, 16);
			this.rbAfterSelected.TabIndex = 2;
			this.rbAfterSelected.Text = "After selected";
			// 
			// rbLastChild
			// 
			this.rbLastChild.Checked = true;
			this.rbLastChild.Location = new System.Drawing.Point(176, 48);
			this.rbLastChild.Name = "radioButton8";
			this.rbLastChild.Size = new System.Drawing.Size(72, 16);
			this.rbLastChild.TabIndex = 5;
			this.rbLastChild.TabStop = true;
			this.rbLastChild.Text = "Last child";
			// 
			// rbFirstChild
			// 
			this.rbFirstChild.Location = new System.Drawing.Point(176, 16);
			this.rbFirstChild.Name = "radioButton9";
			this.rbFirstChild.Size = new System.Drawing.Size(72, 16);
			this.rbFirstChild.TabIndex = 4;
			this.rbFirstChild.Text = "First child";
			// 
			// rbBeforeSelected
			// 
			this.rbBeforeSelected.Location = new System.Drawing.Point(8, 48);
			this.rbBeforeSelected.Name = "radioButton12";
			this.rbBeforeSelected.Size = new System.Drawing.Size(104, 16);
			this.rbBeforeSelected.TabIndex = 1;
			this.rbBeforeSelected.Text = "Before selected";
			// 
			// rbFirst
			// 
			this.rbFirst.Location = new System.Drawing.Point(8, 16);
			this.rbFirst.Name = "radioButton13";
			this.rbFirst.Size = new System.Drawing.Size(104, 16);
			this.rbFirst.TabIndex = 0;
			this.rbFirst.Text = "First";
			// 
			// wizardPage3
			// 
			this.wizardPage3.Controls.Add(this.rFeedDescription);
			this.wizardPage3.Controls.Add(this.labelFeedDescription);
			this.wizardPage3.Controls.Add(this.rCreateRSSFeed);
			this.wizardPage3.Location = new System.Drawing.Point(0, 0);
			this.wizardPage3.Name = "wizardPage7";
			this.wizardPage3.Size = new System.Drawing.Size(428, 208);
			this.wizardPage3.TabIndex = 16;
			this.wizardPage3.Title = "Create RSS Feed";
			// 
			// rFeedDescription
			// 
			this.rFeedDescription.Enabled = false;
			this.rFeedDescription.Location = new System.Drawing.Point(96, 128);
			this.rFeedDescription.Multiline = true;
			this.rFeedDescription.Name = "textBox6";
			this.rFeedDescription.Size = new System.Drawing.Size(304, 72);
			this.rFeedDescription.TabIndex = 25;
			this.rFeedDescription.Text = "";
			// 
			// labelFeedDescription
			// 
			this.labelFeedDescription.Location = new System.Drawing.Point(96, 112);
			this.labelFeedDescription.Name = "label19";
			this.labelFeedDescription.Size = new System.Drawing.Size(128, 16);
			this.labelFeedDescription.TabIndex = 26;
			this.labelFeedDescription.Text = "Feed Description:";
			// 
			// rCreateRSSFeed
			// 
			this.rCreateRSSFeed.Location = new System.Drawing.Point(96, 80);
			this.rCreateRSSFeed.Name = "checkBox5";
			this.rCreateRSSFeed.Size = new System.Drawing.Size(136, 16);
			this.rCreateRSSFeed.TabIndex = 0;
			this.rCreateRSSFeed.Text = "Create RSS Feed";
			this.rCreateRSSFeed.CheckedChanged += new System.EventHandler(this.rCreateRSSFeed_CheckedChanged);
			// 
			// wpWelcome
			// 
			this.wpWelcome.Description = "This wizard helps you to create a new folder";
			this.wpWelcome.Location = new System.Drawing.Point(0, 0);
			this.wpWelcome.Name = "wizardPage1";
			this.wpWelcome.Size = new System.Drawing.Size(496, 275);
			this.wpWelcome.Style = Torrerix.Base.Wizard.WizardPageStyle.Welcome;
			this.wpWelcome.TabIndex = 10;
			this.wpWelcome.Title = "New folder wizard";
			// 
			// wizardPage4
			// 
			this.wizardPage4.Location = new System.Drawing.Point(0, 0);
			this.wizardPage4.Name = "wizardPage4";
			this.wizardPage4.Size = new System.Drawing.Size(496, 275);
			this.wizardPage4.Style = Torrerix.Base.Wizard.WizardPageStyle.Finish;
			this.wizardPage4.TabIndex = 13;
			this.wizardPage4.Title = "Click OK to create your new folder now";
			// 
			// NewFolder
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 323);
			this.Controls.Add(this.wizard1);
			this.Name = "NewFolder";
			this.wizard1.ResumeLayout(false);
			this.wizardPage1.ResumeLayout(false);
			this.wizardPage2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.wizardPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void rCreateRSSFeed_CheckedChanged(object sender, System.EventArgs e)
		{
			// The description is only editable while a feed is requested, matching DoFinish, which
			// reads it only when the box is checked.
			rFeedDescription.Enabled = rCreateRSSFeed.Checked; 
		}

		private void wizard1_BeforeSwitchPages(object sender, Torrerix.Base.Wizard.BeforeSwitchPagesEventArgs e)
		{
			int current = e.OldIndex;

			// Moving forward from page 1, the name page, to page 2 with an empty name sends the
			// user back to page 1. A name of only spaces passes this check and the one below.
			if ((current == 1) && (e.NewIndex == 2))
				if (tbName.Text == "")
				{
					e.NewIndex = 1;
					FormMain.ShowErrorDialog("You have to enter a valid name.");
				}
		}

		private void wizardPage5_OnVerifyPage(object sender, Torrerix.Base.Wizard.BeforeSwitchPagesEventArgs e)
		{
			if (tbName.Text == "")
			{
				e.Cancel = true;
				ShowValidationError("Please enter a folder name.");
				tbName.Focus();
			}
		}
	}
}
