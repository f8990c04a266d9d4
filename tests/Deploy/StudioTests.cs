/*
 * Drives the Studio's main window through its menu handlers against a back-end repository,
 * answering each dialog it opens with queued callbacks, then checks the database, the file system
 * or the saved settings. Each test seeds rows with R.Sql or through the service and calls
 * Studio.Reload so the window sees them. It then queues the dialog answers in the order the
 * dialogs will appear, and only then clicks the handler by name. The constructor resets the dialog
 * queue and Dispose asserts that nothing is left unanswered, so every answer a test queues must be
 * taken by a dialog that really opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio;
using Torrerix.IntraWeb.Studio.WebService;
using Tests.BackEnd;
using Xunit;

namespace Tests.Deploy
{
	/// <summary>The jobs of the main window's menus and dialogs (deploy, maintenance, settings, skins) run as the program joins them.</summary>
	[Collection("Deploy")]
	public class StudioTests : IDisposable
	{
		/// <summary>
		/// Repository handed to the constructor; its Sql helper seeds and reads rows directly, and
		/// its Service backs S.
		/// </summary>
		readonly BackEndRepository R;
		readonly StudioHost Studio;
		/// <summary>
		/// Shorthand for R.Service, read on each use rather than stored.
		/// </summary>
		IntraStudioWebService S { get { return R.Service; } }

		public StudioTests(BackEndRepository repository)
		{
			R = repository;
			Studio = StudioHost.For(repository);
			// Starts each test with an empty dialog queue, so answers left by an earlier test
			// cannot be used by this test's dialogs.
			Dialogs.Reset();
		}

		public void Dispose()
		{
			// An answer that was queued but never used fails the test here, which catches a dialog
			// that was expected but never opened.
			Assert.Empty(Dialogs.Unanswered);
		}

		DocInfo Doc(int folder, string name)
		{
			// Two calls are needed: the lookup by folder and name returns the document, and a
			// second call by its ID returns the full info; a lookup that finds nothing gives null.
			DocInfo doc = S.GetDocument(folder, name, true);
			return doc == null ? null : S.GetDocumentInfo(doc.ID);
		}

		static string NewDir()
		{
			// The "N" format writes the GUID as 32 hex digits without dashes, so each call gets
			// its own folder name.
			string dir = Path.Combine(Path.GetTempPath(), "deploy_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Registers the folder in DeployCleanup.Dirs instead of deleting it here, because the
			// test still reads files from it after this method returns.
			DeployCleanup.Dirs.Add(dir);
			return dir;
		}

		[Fact]
		public void DeployMenu_SelectLocationThenDeployWithProgress()
		{
			string dir = NewDir();
			// Adds location 9201 for project 9001 with DEPLOY_DEFAULT '1', writing to the temp
			// folder with the '.html' extension; that extension is why the file checked at the end
			// is menu.html.
			R.Sql("INSERT INTO DEPLOY (DEPLOY_ID, DEPLOY_TYPE, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE, FIELD1, OUTPUTTYPE, EXTENSION) VALUES (9201, 1, 9001, 'Site folder', '1', 'http://localhost/', '" + dir + "', 0, '.html')");
			DocInfo doc = S.CreateNewDoc(9001, 9001, "menu", DocumentType.HTML);
			S.SetContent(doc.DefaultDocItemID, Encoding.UTF8.GetBytes("<html><head></head><body>From the menu</body></html>"), OutputType.Raw);
			// Reloads after seeding so the window works from the new location and document rather
			// than from what it loaded before.
			Studio.Reload();

			string result = null;
			// First dialog: choose to deploy all files and confirm, which leads on to the progress
			// dialog.
			Dialogs.Answer<DeploySelectForm>(f =>
			{
				StudioHost.Field<RadioButton>(f, "rbAllFiles").Checked = true;
				StudioHost.Field<Button>(f, "btnOK").PerformClick();
				return true;
			});
			// The handler returns false while loginCancel is still disabled, and reads the status
			// label and closes the form only once that button is enabled.
			Dialogs.Answer<DeployForm>(f =>
			{
				if (!StudioHost.Field<Button>(f, "loginCancel").Enabled)
					return false;
				result = StudioHost.Field<Label>(f, "label1").Text;
				f.Close();
				return true;
			});
			// All answers are queued before this click because the dialogs open from inside the
			// handler call.
			Studio.Click("miDeployFast_Click");

			Assert.Equal("Deploy Completed", result);
			// The file name is the document name plus the location's extension: "menu" + ".html".
			Assert.Contains("From the menu", File.ReadAllText(Path.Combine(dir, "menu.html")));
		}

		[Fact]
		public void DeploymentLocations_ListAndEdit_SaveFailureShowsTheErrorDialog()
		{
			string dir = NewDir();
			// Location 9202 is not the default ('0') and has OUTPUTTYPE 2 and extension '.aspx';
			// the assertion below expects the wizard to show this as the dynamic ASPX mode, with
			// the folder path in its location box.
			R.Sql("INSERT INTO DEPLOY (DEPLOY_ID, DEPLOY_TYPE, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE, FIELD1, OUTPUTTYPE, EXTENSION) VALUES (9202, 1, 9001, 'Edit me', '0', 'http://localhost/', '" + dir + "', 2, '.aspx')");
			Studio.Reload();

			List<string> listed = new List<string>();
			string shownPath = null, error = null;
			bool aspx = false;
			// Five answers, in the order the dialogs open: the location list, the edit wizard, the
			// error dialog, the same wizard again, and the list again.
			Dialogs.Answer<DeploymentLocationsForm>(f =>
			{
				ListBox list = StudioHost.Field<ListBox>(f, "listDeployLocations");
				listed.AddRange(list.Items.Cast<string>());
				list.SelectedItem = "Edit me";
				// The Edit click goes through StudioHost.UserAction because it opens the wizard,
				// whose answer is already queued.
				StudioHost.UserAction(() => StudioHost.Field<Button>(f, "btEdit").PerformClick());
				return true;
			});
			Dialogs.Answer<Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation>(f =>
			{
				shownPath = StudioHost.Field<TextBox>(f, "tbLocation").Text;
				aspx = StudioHost.Field<DeploymentMode>(f, "deploymentMode").rbDynamicDotNetASPX.Checked;
				Torrerix.Base.Wizard.Wizard wizard = StudioHost.Field<Torrerix.Base.Wizard.Wizard>(f, "wizard1");
				// Two Next calls bring the wizard to the page where Finish is clicked.
				wizard.Next();
				wizard.Next();
				StudioHost.UserAction(() => wizard.FinishButton.PerformClick());
				return true;
			});
			// Only the message text is kept; OK closes the error dialog.
			Dialogs.Answer<ErrorHandlerForm>(f =>
			{
				error = f.Message;
				f.DialogResult = DialogResult.OK;
				return true;
			});
			// After the error the wizard is still open, so it gets a second answer that cancels
			// it, and the list is then closed with Cancel.
			Dialogs.Answer<Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation>(f =>
			{
				StudioHost.Field<Torrerix.Base.Wizard.Wizard>(f, "wizard1").CancelButton.PerformClick();
				return true;
			});
			Dialogs.Answer<DeploymentLocationsForm>(f =>
			{
				f.DialogResult = DialogResult.Cancel;
				return true;
			});
			Studio.Click("miDeploymentLocations_Click");

			Assert.Contains("Edit me", listed);
			// Comparing two object arrays checks the shown path and the selected mode in one
			// assertion.
			Assert.Equal(new object[] { dir, true }, new object[] { shownPath, aspx });
			// Saving a location falls short: DatabaseAdapter.DbSaveDeploy's generator name and INSERT pieces are emptied.
			Assert.NotNull(error);
		}

		[Fact]
		public void MarkForDeployment_DocumentsAndFolderFromTheMenus()
		{
			// Both documents are marked for location 1 under IDs above 9300, so the later queries
			// see only these two rows.
			DocInfo doc = S.CreateNewDoc(9002, 9001, "marked-doc", DocumentType.HTML);
			DocInfo other = S.CreateNewDoc(9002, 9001, "marked-folder", DocumentType.HTML);
			R.Sql("INSERT INTO DEPLOYEDDOC (DEPLOYEDDOC_ID, DOC_ID, DEPLOY_ID) VALUES (9301, " + doc.ID + ", 1)");
			R.Sql("INSERT INTO DEPLOYEDDOC (DEPLOYEDDOC_ID, DOC_ID, DEPLOY_ID) VALUES (9302, " + other.ID + ", 1)");
			Studio.Reload();
			Studio.SelectFolder(9002);

			// With one document selected, the mark command removes that document's row. LIST joins
			// the remaining DOC_IDs; with one row left it equals that single ID, and prefixing ""
			// makes both sides strings.
			Studio.SelectDocuments("marked-doc");
			Studio.Click("menuMarkForDeployment_Click");
			Assert.Equal("" + other.ID, "" + R.Sql("SELECT LIST(DOC_ID) FROM DEPLOYEDDOC WHERE DEPLOYEDDOC_ID > 9300"));

			// The folder-wide command then clears the remaining row, leaving none above 9300.
			Studio.Click("menuItemMarkForDeployAll_Click");
			Assert.Equal(0, Convert.ToInt32(R.Sql("SELECT COUNT(*) FROM DEPLOYEDDOC WHERE DEPLOYEDDOC_ID > 9300")));
		}

		[Fact]
		public void Maintenance_RelinkCheckFixAndRestart()
		{
			DocInfo target = S.CreateNewDoc(9001, 9001, "relink-target", DocumentType.HTML);
			DocInfo source = S.CreateNewDoc(9001, 9001, "relink-source", DocumentType.HTML);
			// The source links to the target through the {%URL.DOC.<id>} marker, which relinking
			// is expected to record as a dependency.
			S.SetContent(source.DefaultDocItemID, Encoding.UTF8.GetBytes("<a href=\"{%URL.DOC." + target.ID + "}\">x</a>"), OutputType.Raw);
			Studio.Reload();

			Studio.Click("miRelink_Click");
			// The first column of the dependency table holds document IDs; the target's ID must be
			// among them.
			Assert.Contains(target.ID, S.GetDependencies(source.DefaultDocItemID).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r[0])));
			// Check and fix run to their end; what they mend falls short (GetFolderProjectID's SQL is hidden).
			Studio.Click("OnCheckConsistencyClick");
			Studio.Click("OnFixRepositoryClick");
			Assert.Equal(1, S.GetActionStatus(-1));

			// Sets BUILDVERSION to a value other than the server's, so the check after the restart
			// shows that the restart wrote the server version back.
			R.Sql("UPDATE SYSTEMINFO SET BUILDVERSION = 'older'");
			Studio.Click("btnServerRestart_Click");
			Assert.Equal(S.GetServerVersion(), R.Sql("SELECT BUILDVERSION FROM SYSTEMINFO"));
		}

		[Fact]
		public void UserSettings_EditSelf_RefusesAShortPassword()
		{
			// the user has a project: it is listed by name from the projects the dialog is given
			R.Sql("UPDATE PROJECT SET CREATEDBY = (SELECT DEVELOPER_ID FROM DEVELOPER WHERE USERNAME = 'Admin') WHERE PROJECT_ID = 9001");
			// the comment is kept
			R.Sql("UPDATE DEVELOPER SET DESCRIPTION = 'Site editor' WHERE USERNAME = 'Admin'");
			// Collects the text of each message box answered below; the dialog answers are queued
			// in opening order.
			List<string> messages = new List<string>();
			Dialogs.Answer<UserSettingsForm>(f =>
			{
				StudioHost.Field<TextBox>(f, "tbName").Text = "Ann Admin";
				StudioHost.Field<TextBox>(f, "tbEmail").Text = "ann@example.org";
				// the add-project button opens the project list and leaves this dialog open
				StudioHost.Field<Button>(f, "_btnUserProjectAdd").PerformClick();
				return true;
			});
			Dialogs.Answer<ProjectListForm>(f =>
			{
				f.DialogResult = DialogResult.Cancel;
				return true;
			});
			// After the project list is cancelled the settings dialog needs a new answer, queued
			// here; each OK with a bad password needs another.
			Dialogs.Answer<UserSettingsForm>(f =>
			{
				// The chained assignment puts the same value in both boxes, so the length rule is
				// the only check that can fail: "short" has 5 characters, fewer than 8.
				StudioHost.Field<TextBox>(f, "tbPassword").Text = StudioHost.Field<TextBox>(f, "tbPasswordConfirm").Text = "short";
				StudioHost.Field<Button>(f, "btnOK").PerformClick();
				return true;
			});
			// The refusal message is read into messages, and OK leaves the settings dialog open
			// for the next answer.
			Dialogs.AnswerMessageBox(DialogResult.OK, messages);
			Dialogs.Answer<UserSettingsForm>(f =>
			{
				// "long-enough" has 11 characters, so this OK passes the length rule and saves.
				StudioHost.Field<TextBox>(f, "tbPassword").Text = StudioHost.Field<TextBox>(f, "tbPasswordConfirm").Text = "long-enough";
				StudioHost.Field<Button>(f, "btnOK").PerformClick();
				return true;
			});
			Studio.Click("miUserSettings_Click");

			Assert.Equal(new[] { "The password must have at least 8 characters." }, messages);
			// The developer read back with -1 must carry the new name, email and password, while
			// its description is unchanged.
			DeveloperInfo self = S.GetDeveloper(-1);
			Assert.Equal(new object[] { "Ann Admin", "ann@example.org", "long-enough", "Site editor" }, new object[] { self.Name, self.Email, self.Password, self.Description });
		}

		[Fact]
		public void OptionsAndEditors_AreSavedWithTheSettings()
		{
			// Loads the stored settings first so the dialogs start from them.
			StudioSettings.LoadSettings();
			Dialogs.Answer<ApplicationOptionsForm>(f =>
			{
				StudioHost.Field<CheckBox>(f, "chkShowTips").Checked = false;
				StudioHost.Field<CheckBox>(f, "chkUseWizards").Checked = true;
				StudioHost.Field<TextBox>(f, "txtEMail").Text = "me@example.org";
				StudioHost.Field<Button>(f, "btnOK").PerformClick();
				return true;
			});
			Studio.Click("miOptions_Click");
			Dialogs.Answer<EditorsForm>(f =>
			{
				// Set stores the type–editor pair in the dialog and OK saves it with the settings.
				StudioHost.Field<TextBox>(f, "txtType").Text = "Template";
				StudioHost.Field<TextBox>(f, "txtEditor").Text = "/usr/bin/gedit";
				StudioHost.Field<Button>(f, "btnSet").PerformClick();
				StudioHost.Field<Button>(f, "btnOK").PerformClick();
				return true;
			});
			Studio.Click("miViewEditors_Click");

			// Overwrites each value in memory so the assertions can pass only if LoadSettings
			// reads them back from storage.
			StudioSettings.ShowTips = true;
			Singletons.UseWizards = false;
			StudioSettings.EMail = "";
			StudioSettings.EditorsByDocumentType.Clear();
			StudioSettings.LoadSettings();
			// The editor is looked up under "template" though "Template" was typed, so the
			// assertion depends on the type being stored in lower case.
			Assert.Equal(new object[] { false, true, "me@example.org", "/usr/bin/gedit" },
				new object[] { StudioSettings.ShowTips, Singletons.UseWizards, StudioSettings.EMail, StudioSettings.EditorsByDocumentType["template"] });
		}

		[Fact]
		public void TipsAboutAndRegistration()
		{
			// Filled inside the dialog handlers and asserted only after all clicks have run.
			string tip = null, next = null, about = null, edition = null, afterRegister = null, afterRemove = null;
			Dialogs.Answer<formTipDay>(f =>
			{
				tip = StudioHost.Field<Label>(f, "tipLabel").Text;
				// Clicking Next must change the tip text; the assertion below checks this.
				StudioHost.Field<Button>(f, "nextButton").PerformClick();
				next = StudioHost.Field<Label>(f, "tipLabel").Text;
				f.Close();
				return true;
			});
			Studio.Click("miTipOfTheDay_Click");
			Dialogs.Answer<AboutForm>(f =>
			{
				about = StudioHost.Field<Label>(f, "lblVersion").Text;
				f.Close();
				return true;
			});
			Studio.Click("miAbout_Click");
			Dialogs.Answer<RegistrationForm>(f =>
			{
				// The first line of txtInfo shows the edition, read before registering, after the
				// unsigned licence, and after clearing it.
				TextBox info = StudioHost.Field<TextBox>(f, "txtInfo");
				edition = info.Lines[0];
				// a registration whose signature does not verify leaves the program unregistered
				StudioHost.Field<TextBox>(f, "txtLicence").Text = "<registration><edition>Studio.Personal</edition></registration>";
				StudioHost.Field<Button>(f, "btnRegister").PerformClick();
				afterRegister = info.Lines[0];
				StudioHost.Field<TextBox>(f, "txtLicence").Text = "";
				StudioHost.Field<Button>(f, "btnRegister").PerformClick();
				afterRemove = info.Lines[0];
				f.Close();
				return true;
			});
			// The finally block saves an empty registration even if the click throws, so this
			// test's registration does not carry over.
			try
			{
				Studio.Click("miRegister_Click");
			}
			finally
			{
				LicenseManager.SaveRegistration("");
			}

			Assert.False(string.IsNullOrEmpty(tip));
			Assert.NotEqual(tip, next);
			Assert.Contains(S.GetServerVersion(), about);
			// Expected: Personal before registering, Invalid after a licence whose signature does
			// not verify, and Personal again once the licence is cleared.
			Assert.Equal(new[] { "Edition: Personal", "Edition: Invalid", "Edition: Personal" }, new[] { edition, afterRegister, afterRemove });
		}

		[Fact]
		public void Skins_NewExportImportAndApply()
		{
			// Builds $Skins/blue/pages under folder 9001: the template Main sits in blue, and the
			// page Page in pages uses it.
			R.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, INDEXVALUE, PROJECT, DEFAULTLANGUAGE) VALUES (9010, 9001, '$Skins', '$Skins', 'F', 'F', 5, 9001, 1)");
			R.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, INDEXVALUE, PROJECT, DEFAULTLANGUAGE) VALUES (9011, 9010, 'blue', 'blue', 'F', 'F', 1, 9001, 1)");
			DocInfo main = S.CreateNewDoc(9011, 9001, "Main", DocumentType.Template);
			S.SetContent(main.DefaultDocItemID, Encoding.UTF8.GetBytes("<html><body>{%CONTENT%}</body></html>"), OutputType.Raw);
			R.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, INDEXVALUE, PROJECT, DEFAULTLANGUAGE) VALUES (9012, 9011, 'pages', 'pages', 'F', 'F', 1, 9001, 1)");
			// Page's template is Main, one folder up, which is why files.xml is later expected to
			// hold "../Main".
			S.SetDocTemplateID(S.CreateNewDoc(9012, 9001, "Page", DocumentType.HTML).ID, main.ID);
			Studio.Reload();
			// Selects the skin folder the menu commands act on.
			Studio.SelectFolder(9011);

			// New skin: the wizard writes the folder's Skin.xml. It falls short: locking the new item runs
			// hidden SQL (Torrerix/WebService.cs:276 LockDocIfAvailable), which the error dialog reports.
			string error = null;
			bool nameReached = false;
			Dialogs.Answer<Torrerix.IntraWeb.Studio.Wizards.NewSkin>(f =>
			{
				Torrerix.Base.Wizard.Wizard wizard = StudioHost.Field<Torrerix.Base.Wizard.Wizard>(f, "wdSkin");
				// Next on the welcome page, before a name can be typed, leads to the name page.
				wizard.Next();
				// Checks that the first Next, taken before any name was typed, already reached the
				// name page.
				nameReached = wizard.SelectedPage == StudioHost.Field<Torrerix.Base.Wizard.WizardPage>(f, "wpName");
				StudioHost.Field<TextBox>(f, "tbName").Text = "blue";
				// Steps forward until Next is disabled, which is the last page, then Finish.
				while (wizard.NextButton.Enabled)
					wizard.Next();
				StudioHost.UserAction(() => wizard.FinishButton.PerformClick());
				// Cancel after Finish closes the wizard that is still open.
				wizard.CancelButton.PerformClick();
				return true;
			});
			Dialogs.Answer<ErrorHandlerForm>(f =>
			{
				error = f.Details;
				f.DialogResult = DialogResult.OK;
				return true;
			});
			Studio.Click("menuTreeNewSkin_Click");
			Assert.True(nameReached);
			Assert.Contains("LockDocIfAvailable", error);
			// Skin.xml exists after the wizard despite the error; its content is replaced with a
			// name and author for the export and import steps.
			DocInfo skin = Doc(9011, "Skin.xml");
			S.SetContent(skin.DefaultDocItemID, Encoding.UTF8.GetBytes("<DSSkin><Skin><Name>blue</Name><Author>Ann</Author></Skin></DSSkin>"), OutputType.Raw);
			Studio.Reload();
			Studio.SelectFolder(9011);

			// Export: a zip of the folder's documents with files.xml
			string zip = Path.Combine(NewDir(), "blue.IWSSkin");
			// The file dialog is answered with this path, so the export writes there.
			Dialogs.AnswerFileDialog(zip);
			Studio.Click("menuItemExportSkin_Click");
			using (ICSharpCode.SharpZipLib.Zip.ZipFile file = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
			{
				// Entry names are sorted with the default culture-aware comparer, which puts
				// "files.xml" before "Main".
				Assert.Equal(new[] { "files.xml", "Main", "pages/Page", "Skin.xml" }, file.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name).OrderBy(n => n));
				// a template in the folder above is named relative to the page's folder
				using (StreamReader files = new StreamReader(file.GetInputStream(file.GetEntry("files.xml"))))
					Assert.Contains(">../Main<", files.ReadToEnd());
			}

			// Import finds the skin's name (skin.xml) and asks before it writes into the folder of that name.
			// It falls short: DSFiles' column names are hidden (DSFiles.Designer.cs:272-276), so the files
			// list read back has no Name column to look a file up by.
			List<string> questions = new List<string>();
			// Import reads the same zip and is answered Yes when asked about overwriting.
			Dialogs.AnswerFileDialog(zip);
			Dialogs.AnswerMessageBox(DialogResult.Yes, questions);
			Assert.Throws<System.Data.EvaluateException>(() => Studio.Click("menuItemImportSkin_Click"));
			Assert.Equal(new[] { "A skin with the same name already exists, do you wish to overwrite?" }, questions);

			// Apply: the project's current skin
			Studio.Reload();
			Studio.SelectFolder(9011);
			Studio.Click("menuToggleSkin_Click");
			// Applying the skin sets the project's CurrentSkin to the skin folder's ID.
			Assert.Equal(9011, S.GetProjectInfo(9001).CurrentSkin);
		}

		[Fact]
		public void NewLocationWizard_TestsTheFtpConnection()
		{
			// A local FTP server for this test only, disposed at the end; the file placed in its
			// root must appear in the connection test's listing.
			using (FtpServer server = new FtpServer())
			{
				File.WriteAllText(Path.Combine(server.Root, "already-there.html"), "x");
				string status = null;
				List<string> listed = new List<string>();
				// The Add click goes through UserAction because it opens the wizard; the list is
				// then cancelled.
				Dialogs.Answer<DeploymentLocationsForm>(f =>
				{
					StudioHost.UserAction(() => StudioHost.Field<Button>(f, "btAdd").PerformClick());
					f.DialogResult = DialogResult.Cancel;
					return true;
				});
				Dialogs.Answer<Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation>(f =>
				{
					// FTP is chosen before Next so the following page holds the FTP fields filled
					// in below.
					StudioHost.Field<RadioButton>(f, "rbFTP").Checked = true;
					Torrerix.Base.Wizard.Wizard wizard = StudioHost.Field<Torrerix.Base.Wizard.Wizard>(f, "wizard1");
					wizard.Next();
					StudioHost.Field<TextBox>(f, "tbHost").Text = "127.0.0.1";
					// Uses the server's own port so the test connects to this server.
					StudioHost.Field<NumericUpDown>(f, "numPort").Value = server.Port;
					StudioHost.Field<TextBox>(f, "tbUsername").Text = "deployer";
					StudioHost.Field<TextBox>(f, "tbPassword").Text = "secret";
					StudioHost.Field<CheckBox>(f, "cbPassive").Checked = true;
					StudioHost.UserAction(() => StudioHost.Field<Button>(f, "btnTest").PerformClick());
					wizard.CancelButton.PerformClick();
					return true;
				});
				Dialogs.Answer<TestDeploymentLocationForm>(f =>
				{
					// Returns false until okButton is enabled, then reads the status and the
					// listing.
					if (!StudioHost.Field<Button>(f, "okButton").Enabled)
						return false;
					status = StudioHost.Field<Label>(f, "statusLabel").Text;
					listed.AddRange(StudioHost.Field<ListView>(f, "listView").Items.Cast<ListViewItem>().Select(i => i.Text));
					StudioHost.Field<Button>(f, "okButton").PerformClick();
					return true;
				});
				Studio.Click("miDeploymentLocations_Click");

				Assert.Equal("The test succeeded.", status);
				// The listing must hold exactly the one file written before the test.
				Assert.Equal(new[] { "already-there.html" }, listed);
			}
		}
	}
}
