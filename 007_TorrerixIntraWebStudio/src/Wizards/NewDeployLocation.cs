/*
 * Collects a deployment location through a four-page wizard and saves it to the project. The
 * constructor either leaves the pages at their defaults for a new location, or fills them from an
 * existing DeployInfo and locks the kind. wizard1_BeforeSwitchPages routes Next and Back so that
 * only the local page or only the FTP page is visited. DoFinish builds or updates the DeployInfo
 * from the controls and hands it to AddDeploy or SaveDeploy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base.Wizard;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio.Wizards
{
	/// <summary>
	/// Adds a deployment location to a project, or edits one: kind (local folder or FTP server),
	/// where it goes, and the output (DeploymentMode, root URL).
	/// </summary>
	public class NewDeployLocation : BaseWizard
	{
		private Wizard wizard1;
		private WizardPage wpKind;
		private WizardPage wpLocal;
		private WizardPage wpFTP;
		private WizardPage wpOutput;
		private RadioButton rbLocal;
		private RadioButton rbFTP;
		private TextBox tbLocation;
		private TextBox tbHost;
		private NumericUpDown numPort;
		private TextBox tbUsername;
		private TextBox tbPassword;
		private TextBox tbRemoteRoot;
		private CheckBox cbPassive;
		private Button btnTest;
		private TextBox tbName;
		private TextBox tbRootUrl;
		private DeploymentMode deploymentMode;

		private ServerProject FProject;
		private DeployInfo FInfo;

		public NewDeployLocation(ServerProject AProject, DeployInfo AInfo)
		{
			InitializeComponent();
			FProject = AProject;
			FInfo = AInfo;

			// A null AInfo means a new location: the pages keep the defaults set in
			// InitializeComponent, which are local folder and port 21.
			if (FInfo == null)
			{
				Init("New deployment location", wizard1);
				return;
			}

			Init("Edit deployment location", wizard1);
			// The kind cannot change on edit, because DoFinish keeps FInfo's own type and writes
			// only the fields of that type.
			rbLocal.Enabled = false;
			rbFTP.Enabled = false;
			rbFTP.Checked = FInfo is DeployFTPInfo;
			rbLocal.Checked = !rbFTP.Checked;
			if (FInfo is DeployLocalInfo)
				tbLocation.Text = ((DeployLocalInfo) FInfo).Location;
			if (FInfo is DeployFTPInfo)
			{
				DeployFTPInfo ftp = (DeployFTPInfo) FInfo;
				tbHost.Text = ftp.Host;
				// A stored port of zero or less shows as 21, since assigning it would fall below
				// numPort's Minimum of 1.
				numPort.Value = ftp.Port > 0 ? ftp.Port : 21;
				tbUsername.Text = ftp.Username;
				tbPassword.Text = ftp.Password;
				tbRemoteRoot.Text = ftp.RemoteRoot;
				cbPassive.Checked = ftp.Passive;
			}
			tbName.Text = FInfo.Name;
			tbRootUrl.Text = FInfo.StartUrl;
			deploymentMode.SetOutput(FInfo.OutputType, FInfo.Extension);
		}

		public static void ShowWizard(ServerProject AProject)
		{
			ShowWizard(AProject, null);
		}

		public static void ShowWizard(ServerProject AProject, DeployInfo AInfo)
		{
			NewDeployLocation wizard = new NewDeployLocation(AProject, AInfo);
			wizard.ShowDialog(FormMain.GetFormMain());
		}

		private void wizard1_BeforeSwitchPages(object sender, BeforeSwitchPagesEventArgs e)
		{
			WizardPage from = wizard1.Pages[e.OldIndex];
			// Pages are ordered Kind, Local, FTP, Output. Forward from Kind goes to the chosen
			// kind's page, forward from Local skips FTP, back from Output returns to the chosen
			// page, and back from FTP skips Local. For example, with FTP chosen, Next from index 0
			// goes to 2, and Back from 3 returns to 2.
			bool forward = e.NewIndex > e.OldIndex;
			if (from == wpKind && forward)
				e.NewIndex = wizard1.Pages.IndexOf(rbLocal.Checked ? wpLocal : wpFTP);
			else if (from == wpLocal && forward)
				e.NewIndex = wizard1.Pages.IndexOf(wpOutput);
			else if (from == wpOutput && !forward)
				e.NewIndex = wizard1.Pages.IndexOf(rbLocal.Checked ? wpLocal : wpFTP);
			else if (from == wpFTP && !forward)
				e.NewIndex = wizard1.Pages.IndexOf(wpKind);
		}

		public override void DoFinish()
		{
			DeployInfo info = FInfo;
			if (info == null)
			{
				// Only a new location takes its type from the radio buttons and its project key
				// from FProject; an edited one keeps both.
				info = rbLocal.Checked ? (DeployInfo) new DeployLocalInfo() : new DeployFTPInfo();
				info.ProjectID = FProject.FPK;
			}

			if (info is DeployLocalInfo)
				((DeployLocalInfo) info).Location = tbLocation.Text;
			else
				FillFTP((DeployFTPInfo) info);
			info.Name = tbName.Text;
			info.StartUrl = tbRootUrl.Text;
			info.OutputType = deploymentMode.GetOutputType();
			// An unchecked extension box stores null rather than the typed text.
			info.Extension = deploymentMode.checkBox1.Checked ? deploymentMode.textBox1.Text : null;

			if (FInfo == null)
				FProject.AddDeploy(info);
			else
				FProject.SaveDeploy(info);
		}

		private void FillFTP(DeployFTPInfo ftp)
		{
			ftp.Host = tbHost.Text;
			ftp.Port = decimal.ToInt32(numPort.Value);
			ftp.Username = tbUsername.Text;
			ftp.Password = tbPassword.Text;
			ftp.RemoteRoot = tbRemoteRoot.Text;
			ftp.Passive = cbPassive.Checked;
		}

		// Lists the server's folder with what the page holds (TestDeploymentLocationForm).
		private void btnTest_Click(object sender, EventArgs e)
		{
			// The test uses a fresh DeployFTPInfo filled from the FTP page's current, unsaved
			// values; only the ID comes from an edited location.
			DeployFTPInfo ftp = new DeployFTPInfo();
			if (FInfo != null)
				ftp.ID = FInfo.ID;
			FillFTP(ftp);
			new TestDeploymentLocationForm(ftp).ShowDialog(this);
		}

		private static WizardPage NewPage(string ATitle, string ADescription, WizardPageStyle AStyle)
		{
			WizardPage page = new WizardPage();
			page.Title = ATitle;
			page.Description = ADescription;
			page.Style = AStyle;
			page.Dock = DockStyle.Fill;
			return page;
		}

		private static T Place<T>(T AControl, Control AParent, int X, int Y, int W, int H, string AText) where T : Control
		{
			AControl.Location = new Point(X, Y);
			AControl.Size = new Size(W, H);
			if (AText != null)
				AControl.Text = AText;
			AParent.Controls.Add(AControl);
			return AControl;
		}

		private void InitializeComponent()
		{
			this.wizard1 = new Wizard();
			this.wpKind = NewPage("Kind of location", "Where the site is deployed to.", WizardPageStyle.Standard);
			this.wpLocal = NewPage("Local folder", "The folder the site is written to.", WizardPageStyle.Standard);
			this.wpFTP = NewPage("FTP server", "The server and folder the site is uploaded to.", WizardPageStyle.Standard);
			this.wpOutput = NewPage("Output", "Name the location and choose what is deployed.", WizardPageStyle.Finish);
			this.SuspendLayout();

			this.rbLocal = Place(new RadioButton(), wpKind, 24, 80, 400, 24, "A folder on this computer or the network");
			this.rbLocal.Checked = true;
			this.rbFTP = Place(new RadioButton(), wpKind, 24, 108, 400, 24, "An FTP server");

			Place(new Label(), wpLocal, 24, 80, 400, 16, "Local path:");
			this.tbLocation = Place(new TextBox(), wpLocal, 24, 100, 440, 20, "");

			Place(new Label(), wpFTP, 24, 72, 96, 16, "Host:");
			this.tbHost = Place(new TextBox(), wpFTP, 128, 70, 336, 20, "");
			Place(new Label(), wpFTP, 24, 98, 96, 16, "Port:");
			this.numPort = Place(new NumericUpDown(), wpFTP, 128, 96, 80, 20, null);
			this.numPort.Minimum = 1;
			this.numPort.Maximum = 65535;
			this.numPort.Value = 21;
			Place(new Label(), wpFTP, 24, 124, 96, 16, "User name:");
			this.tbUsername = Place(new TextBox(), wpFTP, 128, 122, 336, 20, "");
			Place(new Label(), wpFTP, 24, 150, 96, 16, "Password:");
			this.tbPassword = Place(new TextBox(), wpFTP, 128, 148, 336, 20, "");
			this.tbPassword.PasswordChar = '*';
			Place(new Label(), wpFTP, 24, 176, 96, 16, "Remote folder:");
			this.tbRemoteRoot = Place(new TextBox(), wpFTP, 128, 174, 336, 20, "");
			this.cbPassive = Place(new CheckBox(), wpFTP, 128, 200, 336, 20, "Passive mode");
			this.btnTest = Place(new Button(), wpFTP, 128, 226, 120, 24, "Test connection");
			this.btnTest.Click += new EventHandler(this.btnTest_Click);

			Place(new Label(), wpOutput, 8, 4, 96, 16, "Description:");
			this.tbName = Place(new TextBox(), wpOutput, 104, 2, 376, 20, "");
			this.deploymentMode = Place(new DeploymentMode(), wpOutput, 8, 28, 272, 208, null);
			Place(new Label(), wpOutput, 288, 32, 192, 16, "Root URL:");
			this.tbRootUrl = Place(new TextBox(), wpOutput, 288, 52, 192, 20, "");

			this.wizard1.Controls.Add(this.wpKind);
			this.wizard1.Controls.Add(this.wpLocal);
			this.wizard1.Controls.Add(this.wpFTP);
			this.wizard1.Controls.Add(this.wpOutput);
			this.wizard1.Dock = DockStyle.Fill;
			this.wizard1.Pages.AddRange(new WizardPage[] { this.wpKind, this.wpLocal, this.wpFTP, this.wpOutput });
			this.wizard1.BeforeSwitchPages += new Wizard.BeforeSwitchPagesEventHandler(this.wizard1_BeforeSwitchPages);

			this.ClientSize = new Size(496, 340);
			this.Controls.Add(this.wizard1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDeployLocation";
			this.ResumeLayout(false);
		}
	}
}
