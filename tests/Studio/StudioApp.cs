using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.IntraWeb.Studio;
using Xunit;

namespace Tests.Studio
{
	/// <summary>
	/// The studio as Main starts it (single-instance runner, FormMain on its own UI thread, under Xvfb),
	/// on a repository database that does not exist yet: the RepositoryDatabase setting names a new
	/// file under /tmp. Dialogs that open while it runs are closed from the UI thread (Dialogs: by
	/// form type, the default cancels/closes them); error dialogs are recorded in Errors.
	/// </summary>
	public class StudioApp : IDisposable
	{
		public readonly string ConnectionString, File;
		public readonly Dictionary<Type, Action<Form>> Dialogs = new Dictionary<Type, Action<Form>>();
		public readonly List<string> Errors = new List<string>();
		public FormMain Main;
		private Thread FUIThread;
		private readonly Thread FWatcher;
		private volatile bool FDisposed;
		private int FTipsClosed;

		public StudioApp()
		{
			KeepTheConfigFile();
			// the repository the program's setting names (tests/Studio/App.config), dropped first: a first start
			ConnectionString = ConfigurationManager.AppSettings["RepositoryDatabase"];
			Assert.True(ConnectionString != null, "the test host's config lacks the RepositoryDatabase setting (tests/Studio/App.config)");
			File = new FbConnectionStringBuilder(ConnectionString).Database;
			if (System.IO.File.Exists(File))
				FbConnection.DropDatabase(ConnectionString);
			DeleteSettings();
			// the test host's base directory lacks the trailing separator the program's has
			formTipDay.TipsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tips.xml");
			// a port file of its own: a studio the user runs (or one a killed run left) is not handed this start
			SingleInstance.PortFile = Path.Combine(Path.GetTempPath(), "studio_tests_" + Guid.NewGuid().ToString("N") + ".instance");

			FWatcher = new Thread(Watch) { IsBackground = true };
			FWatcher.Start();
			// the first start goes through Main
			Start(delegate { typeof(FormMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }); });
		}

		/// <summary>
		/// Under Mono the first look at System.Web's hosting puts the web configuration system in place of the
		/// AppDomain's; FirebirdClient looks at each connect once an earlier test has loaded System.Web, and in the
		/// test host's AppDomain (no entry assembly) the web one has none of this config file's settings. The look
		/// is made here, once, and the config file's system put back.
		/// </summary>
		private static void KeepTheConfigFile()
		{
			Type.GetType("System.Web.Hosting.HostingEnvironment, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
				.GetProperty("ApplicationPhysicalPath").GetValue(null);
			typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,
				new[] { Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true) });
		}

		/// <summary>A later start: the runner Main handed the window to (Main itself would hook its handler twice).</summary>
		public void Restart()
		{
			object runner = typeof(FormMain).GetField("singleInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Start(delegate { ((SingleInstanceHandler)runner).Run(new string[0]); });
		}

		private void Start(ThreadStart AMain)
		{
			typeof(FormMain).GetField("FSingleInstanceForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			int tips = FTipsClosed;
			FUIThread = new Thread(AMain);
			FUIThread.SetApartmentState(ApartmentState.STA);
			FUIThread.Start();
			// FormMain_Load ends with the tip of the day
			Wait(() => FTipsClosed > tips, "the studio did not finish starting");
			Main = (FormMain)typeof(FormMain).GetField("FSingleInstanceForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			// Mono runs Load inside the creation of the window, and the window takes its thread (InvokeRequired) only
			// when that returns: until then Invoke would run the tests' actions on the test thread
			Wait(() => Main.InvokeRequired, "the studio did not finish its Load");
		}

		/// <summary>Ends the running studio the way its File/Exit menu does.</summary>
		public void Exit()
		{
			Run(() => Main.Close());
			Assert.True(FUIThread.Join(30000), "the studio did not end");
		}

		public T Run<T>(Func<T> AAction)
		{
			return (T)Main.Invoke(AAction);
		}

		public void Run(Action AAction)
		{
			Main.Invoke(AAction);
		}

		public static void Wait(Func<bool> ACondition, string AMessage)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!ACondition())
			{
				Assert.True(DateTime.Now < end, AMessage);
				Thread.Sleep(100);
			}
		}

		public static object Get(object AObject, string AField)
		{
			return AObject.GetType().GetField(AField, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(AObject);
		}

		public object Sql(string ASql)
		{
			using (FbConnection c = new FbConnection(ConnectionString))
			{
				c.Open();
				using (FbCommand cmd = new FbCommand(ASql, c))
					return cmd.ExecuteScalar();
			}
		}

		private void Watch()
		{
			while (!FDisposed)
			{
				Thread.Sleep(200);
				Form main = (Form)typeof(FormMain).GetField("FSingleInstanceForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				try
				{
					if (main != null && main.IsHandleCreated && !main.IsDisposed)
						main.BeginInvoke(new MethodInvoker(CloseDialogs));
				}
				catch (Exception)
				{
				}
			}
		}

		private void CloseDialogs()
		{
			foreach (Form form in ToArray(Application.OpenForms))
			{
				if (form is FormMain || !form.Visible || !form.Modal)
					continue;
				Action<Form> handler;
				if (Dialogs.TryGetValue(form.GetType(), out handler))
				{
					Dialogs.Remove(form.GetType());
					handler(form);
					continue;
				}
				if (form is ErrorHandlerForm)
					Errors.Add(Texts(form));
				if (form is formTipDay)
					FTipsClosed++;
				form.DialogResult = DialogResult.Cancel;
			}
		}

		private static string Texts(Control AControl)
		{
			string text = AControl is Label || AControl is TextBox ? AControl.Text + " " : "";
			foreach (Control child in AControl.Controls)
				text += Texts(child);
			return text;
		}

		private static Form[] ToArray(FormCollection AForms)
		{
			Form[] forms = new Form[AForms.Count];
			for (int i = 0; i < forms.Length; i++)
				forms[i] = AForms[i];
			return forms;
		}

		private static void DeleteSettings()
		{
			string folder = Path.GetDirectoryName(StudioSettings.SettingsFilePath);
			if (System.IO.File.Exists(StudioSettings.SettingsFilePath))
				System.IO.File.Delete(StudioSettings.SettingsFilePath);
			if (folder != AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') && Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length == 0)
				Directory.Delete(folder);
		}

		public void Dispose()
		{
			if (FUIThread.IsAlive)
				Exit();
			FDisposed = true;
			DeleteSettings();
			FbConnection.ClearAllPools();
			FbConnection.DropDatabase(ConnectionString);
			foreach (string backup in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(File) + ".*.fbk"))
				System.IO.File.Delete(backup);
		}
	}

	[CollectionDefinition("Studio")]
	public class StudioCollection : ICollectionFixture<StudioApp> {}
}
