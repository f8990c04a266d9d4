/*
 * Every test here shares the one StudioApp of the "Studio" collection, so all act on the same
 * running studio and repository and must leave them usable for the next. Actions on FormMain go
 * through App.Run, which invokes them on the studio's UI thread, and private menu items and
 * controls are reached by reflection. A dialog's answer is registered in App.Dialogs before the
 * action that opens it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio;
using Xunit;

namespace Tests.Studio
{
	/// <summary>
	/// The jobs of the studio's start, through FormMain as Main runs it.
	/// </summary>
	[Collection("Studio")]
	public class StudioStartTests
	{
		private readonly StudioApp App;

		public StudioStartTests(StudioApp AApp)
		{
			App = AApp;
		}

		private void Click(string AMenuItem)
		{
			// The menu item is looked up by its field name on FormMain and clicked on the UI
			// thread.
			App.Run(() => ((MenuItem)StudioApp.Get(App.Main, AMenuItem)).PerformClick());
		}

		[Fact]
		public void Start_CreatesTheRepositoryAndLogsInBehindTheLicenceCheck()
		{
			// Nothing is done here: the start in the StudioApp constructor must already have
			// created the database file and logged in, with no error dialog recorded.
			Assert.True(File.Exists(App.File));
			Assert.NotNull(FormMain.GetServerLogic());
			Assert.Equal(1, Convert.ToInt32(App.Sql("SELECT COUNT(*) FROM DEVELOPER")));
			Assert.True(ServerLogic.GetIsDBAdmin() > 0);
			Assert.True(App.Errors.Count == 0, string.Join("\n", App.Errors));
		}

		[Fact]
		public void OpenProject_ListsTheProjectsOfTheRepository()
		{
			// Inserts the project only when missing, so repeating the test against the same
			// repository adds no second copy.
			if (Convert.ToInt32(App.Sql("SELECT COUNT(*) FROM PROJECT WHERE PROJECT_ID = 9001")) == 0)
			{
				App.Sql("INSERT INTO PROJECT (PROJECT_ID, NAME, SHORTNAME, ROOTFOLDER, DEFAULTLANGUAGE) VALUES (9001, 'Site', 'site', 9001, 1)");
				App.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, PROJECT, DEFAULTLANGUAGE) VALUES (9001, NULL, 'Site_ROOT_', 'Site', 'F', 'F', 9001, 1)");
				App.Sql("INSERT INTO PROJECTHASLANG (PROJECTHASLANG_ID, PROJECT_ID, LANGUAGE_ID) VALUES (9001, 9001, 1)");
			}
			List<string> listed = null;
			// Runs once on the UI thread when the dialog shows, copies the listed items, then
			// cancels.
			App.Dialogs[typeof(SelectProjectForm)] = delegate(Form dialog)
			{
				listed = new List<string>();
				foreach (object item in ((ListBox)StudioApp.Get(dialog, "cbxDatabases")).Items)
					listed.Add(item.ToString());
				dialog.DialogResult = DialogResult.Cancel;
			};

			// File/Open project...
			MethodInfo open = typeof(FormMain).GetMethod("menuItem31_Click", BindingFlags.NonPublic | BindingFlags.Instance);
			// BeginInvoke rather than Invoke: the handler opens a modal dialog, and Invoke would
			// keep the test thread waiting until it closed.
			App.Main.BeginInvoke(new MethodInvoker(() => open.Invoke(App.Main, new object[] { null, EventArgs.Empty })));
			StudioApp.Wait(() => listed != null, "Open project showed no project list");

			Assert.Equal(new[] { "Site" }, listed);
		}

		[Fact]
		public void Views_SwitchTheDocumentList()
		{
			ListView list = (ListView)StudioApp.Get(App.Main, "EXLVItems");
			var views = new[] { Tuple.Create("miLargeIcons", View.LargeIcon), Tuple.Create("miSmallIcons", View.SmallIcon),
				Tuple.Create("miList", View.List), Tuple.Create("miDetails", View.Details) };
			foreach (var view in views)
			{
				Click(view.Item1);
				// Each view item must set the list's View and check itself.
				Assert.Equal(view.Item2, App.Run(() => list.View));
				Assert.True(App.Run(() => ((MenuItem)StudioApp.Get(App.Main, view.Item1)).Checked));
			}
		}

		[Fact]
		public void SecondStart_HandsOverToTheRunningStudio()
		{
			// Hidden first, so the handover shows by the window becoming visible again.
			App.Run(() => App.Main.Hide());

			// A second runner started from the test thread must hand over to the running studio
			// instead of opening another FormMain.
			new SingleInstanceHandler().Run(new[] { "second" });

			StudioApp.Wait(() => App.Run(() => App.Main.Visible), "the running studio was not brought back");
			Assert.Equal(1, App.Run(() => Application.OpenForms.OfType<FormMain>().Count()));
		}

		[Fact]
		public void Layout_IsSavedAtExitAndRestoredAtTheNextStart()
		{
			App.Run(delegate
			{
				// Bounds are only kept in the normal state, so a maximized window would not give
				// back 30, 40, 700, 500.
				App.Main.WindowState = FormWindowState.Normal;
				App.Main.SetBounds(30, 40, 700, 500);
			});
			Click("miList");
			ListView list = (ListView)StudioApp.Get(App.Main, "EXLVItems");
			App.Run(delegate
			{
				list.Columns[1].Width = 123;
				// Moves the first column to the third display position.
				list.Columns[0].DisplayIndex = 2;
			});

			// Exit writes the settings file; Restart then starts again through the same runner,
			// and the bounds, view, width and column order must come back as set above.
			App.Exit();
			Assert.True(File.Exists(StudioSettings.SettingsFilePath));
			App.Restart();

			list = (ListView)StudioApp.Get(App.Main, "EXLVItems");
			Assert.Equal(new System.Drawing.Rectangle(30, 40, 700, 500), App.Run(() => App.Main.Bounds));
			Assert.Equal(View.List, App.Run(() => list.View));
			Assert.Equal(123, App.Run(() => list.Columns[1].Width));
			Assert.Equal(2, App.Run(() => list.Columns[0].DisplayIndex));
		}
	}
}
