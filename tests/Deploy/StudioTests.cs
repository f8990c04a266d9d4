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
	/// <summary>The issue-8 jobs run from the main window's menus, as the program joins them.</summary>
	[Collection("Deploy")]
	public class StudioTests : IDisposable
	{
		readonly BackEndRepository R;
		readonly StudioHost Studio;
		IntraStudioWebService S { get { return R.Service; } }

		public StudioTests(BackEndRepository repository)
		{
			R = repository;
			Studio = StudioHost.For(repository);
			Dialogs.Reset();
		}

		public void Dispose()
		{
			Assert.Empty(Dialogs.Unanswered);
		}

		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "deploy_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void DeployMenu_SelectLocationThenDeployWithProgress()
		{
			string dir = NewDir();
			R.Sql("INSERT INTO DEPLOY (DEPLOY_ID, DEPLOY_TYPE, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE, FIELD1, OUTPUTTYPE, EXTENSION) VALUES (9201, 1, 9001, 'Site folder', '1', 'http://localhost/', '" + dir + "', 0, '.html')");
			DocInfo doc = S.CreateNewDoc(9001, 9001, "menu", DocumentType.HTML);
			S.SetContent(doc.DefaultDocItemID, Encoding.UTF8.GetBytes("<html><head></head><body>From the menu</body></html>"), OutputType.Raw);
			Studio.Reload();

			string result = null;
			Dialogs.Answer<DeploySelectForm>(f =>
			{
				StudioHost.Field<RadioButton>(f, "rbAllFiles").Checked = true;
				StudioHost.Field<Button>(f, "btnOK").PerformClick();
				return true;
			});
			Dialogs.Answer<DeployForm>(f =>
			{
				if (!StudioHost.Field<Button>(f, "loginCancel").Enabled)
					return false;
				result = StudioHost.Field<Label>(f, "label1").Text;
				f.Close();
				return true;
			});
			Studio.Click("miDeployFast_Click");

			Assert.Equal("Deploy Completed", result);
			Assert.Contains("From the menu", File.ReadAllText(Path.Combine(dir, "menu.html")));
		}

		[Fact]
		public void DeploymentLocations_ListAndEdit_SaveFailureShowsTheErrorDialog()
		{
			string dir = NewDir();
			R.Sql("INSERT INTO DEPLOY (DEPLOY_ID, DEPLOY_TYPE, PROJECT_ID, DESCRIPTION, DEPLOY_DEFAULT, HTTPBASE, FIELD1, OUTPUTTYPE, EXTENSION) VALUES (9202, 1, 9001, 'Edit me', '0', 'http://localhost/', '" + dir + "', 2, '.aspx')");
			Studio.Reload();

			List<string> listed = new List<string>();
			string shownPath = null, error = null;
			bool aspx = false;
			Dialogs.Answer<DeploymentLocationsForm>(f =>
			{
				ListBox list = StudioHost.Field<ListBox>(f, "listDeployLocations");
				listed.AddRange(list.Items.Cast<string>());
				list.SelectedItem = "Edit me";
				StudioHost.UserAction(() => StudioHost.Field<Button>(f, "btEdit").PerformClick());
				return true;
			});
			Dialogs.Answer<Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation>(f =>
			{
				shownPath = StudioHost.Field<TextBox>(f, "tbLocation").Text;
				aspx = StudioHost.Field<DeploymentMode>(f, "deploymentMode").rbDynamicDotNetASPX.Checked;
				Torrerix.Base.Wizard.Wizard wizard = StudioHost.Field<Torrerix.Base.Wizard.Wizard>(f, "wizard1");
				wizard.Next();
				wizard.Next();
				StudioHost.UserAction(() => wizard.FinishButton.PerformClick());
				return true;
			});
			Dialogs.Answer<ErrorHandlerForm>(f =>
			{
				error = f.Message;
				f.DialogResult = DialogResult.OK;
				return true;
			});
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
			Studio.Click("aiw");

			Assert.Contains("Edit me", listed);
			Assert.Equal(new object[] { dir, true }, new object[] { shownPath, aspx });
			// Saving a location falls short: DatabaseAdapter.DbSaveDeploy's generator name and INSERT pieces are emptied.
			Assert.NotNull(error);
		}
	}
}
