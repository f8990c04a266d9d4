using System;
using System.Reflection;
using System.Windows.Forms;
using Tests.Studio;
using Torrerix.IntraWeb.Studio;
using Xunit;

namespace Tests.Content
{
	/// <summary>
	/// The content jobs run in the studio the Studio tests start (their fixture), on the project Site
	/// they put in. Each test opens Site afresh; its rows are put in with SQL where a job that makes them
	/// falls short (hidden SQL in the back end), each test under its own IDs and names.
	/// </summary>
	public abstract class StudioJobs : IDisposable
	{
		protected readonly StudioApp App;

		protected StudioJobs(StudioApp AApp)
		{
			App = AApp;
			if (Count("PROJECT WHERE PROJECT_ID = 9001") == 0)
			{
				App.Sql("INSERT INTO PROJECT (PROJECT_ID, NAME, SHORTNAME, ROOTFOLDER, DEFAULTLANGUAGE) VALUES (9001, 'Site', 'site', 9001, 1)");
				App.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, PROJECT, DEFAULTLANGUAGE) VALUES (9001, NULL, 'Site_ROOT_', 'Site', 'F', 'F', 9001, 1)");
				App.Sql("INSERT INTO PROJECTHASLANG (PROJECTHASLANG_ID, PROJECT_ID, LANGUAGE_ID) VALUES (9001, 9001, 1)");
			}
		}

		/// <summary>Error dialogs the test expects (a job that falls short shows one).</summary>
		protected int ExpectedErrors;

		public void Dispose()
		{
			string[] errors = App.Errors.ToArray();
			App.Errors.Clear();
			Assert.True(errors.Length == ExpectedErrors, string.Join("\n", errors));
		}

		protected FormMain Main
		{
			get { return App.Main; }
		}

		protected int Count(string AFromWhere)
		{
			return Convert.ToInt32(App.Sql("SELECT COUNT(*) FROM " + AFromWhere));
		}

		protected string Value(string ASelect)
		{
			object value = App.Sql(ASelect);
			return value == null || value == DBNull.Value ? null : value.ToString();
		}

		/// <summary>A subfolder of the root (the job that makes one falls short), then Site opened afresh.</summary>
		protected void Folder(int AID, string AName)
		{
			App.Sql("INSERT INTO FOLDER (FOLDER_ID, PARENTFOLDER, NAME, TITLE, INDEXVALUE, ORDERSUBFOLDERSBYNAME, ORDERFILESBYNAME, PROJECT, DEFAULTLANGUAGE) VALUES ("
				+ AID + ", 9001, '" + AName + "', '" + AName + "', " + AID + ", 'F', 'F', 9001, 1)");
			OpenSite();
		}

		/// <summary>
		/// Opens Site as Open project does (ServerLogic.GetProject, ProjectSelected). Opening falls short:
		/// the project of a root folder is asked of the back end with hidden SQL (GetFolderProjectID), so
		/// the client's caches are given Site and its root folder first, built with the constructors the
		/// client has for a known project.
		/// </summary>
		protected void OpenSite()
		{
			App.Run(delegate
			{
				ServerLogic.ClearCaches();
				ServerProject site = new ServerProject(ServerLogic.FService.GetProjectInfo(9001));
				Cache("FProjectCache")[9001] = site;
				Cache("FFolderCache")[9001] = new ServerFolder(site, null, 9001);
				site.LoadTree();
				Main.ProjectSelected(ServerLogic.GetProject(9001));
			});
		}

		private static System.Collections.IDictionary Cache(string AName)
		{
			return (System.Collections.IDictionary)typeof(ServerLogic).GetField(AName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		protected void SelectFolder(string AName)
		{
			App.Run(delegate
			{
				TreeView tree = (TreeView)StudioApp.Get(Main, "EXTVList");
				TreeNode node = tree.Nodes[0];
				if (AName != null)
					foreach (TreeNode child in tree.Nodes[0].Nodes)
						if (child.Text == AName)
							node = child;
				tree.SelectedNode = node;
			});
		}

		protected ListView Documents
		{
			get { return (ListView)StudioApp.Get(Main, "EXLVItems"); }
		}

		/// <summary>Selects the documents of the list with these names (none: clears the selection).</summary>
		protected void SelectDocs(params string[] ANames)
		{
			App.Run(delegate
			{
				foreach (ListViewItem item in Documents.Items)
					item.Selected = Array.IndexOf(ANames, item.Text) >= 0;
			});
		}

		protected ServerDoc Doc(string AName)
		{
			return App.Run(delegate
			{
				foreach (ListViewItem item in Documents.Items)
					if (item.Text == AName)
						return (ServerDoc)item.Tag;
				return null;
			});
		}

		/// <summary>Runs a handler or method of the main window on its thread, as its menu would.</summary>
		protected object Call(string AMethod, params object[] AArgs)
		{
			MethodInfo method = null;
			foreach (MethodInfo m in typeof(FormMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
				if (m.Name == AMethod && m.GetParameters().Length == AArgs.Length)
					method = m;
			Assert.True(method != null, AMethod);
			try
			{
				return App.Run(() => method.Invoke(Main, AArgs));
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		protected void Menu(string AHandler)
		{
			Call(AHandler, this, EventArgs.Empty);
		}

		/// <summary>A quick New of the document list: the name it starts to edit is kept (the focus moves on).</summary>
		protected void New(string AHandler)
		{
			Menu(AHandler);
			App.Run(() => Get<TreeView>(Main, "EXTVList").Focus());
		}

		/// <summary>What the next dialog of this type is to do before it closes.</summary>
		protected void OnDialog<T>(Action<T> AHandler) where T : Form
		{
			App.Dialogs[typeof(T)] = form => AHandler((T)form);
		}

		/// <summary>The form of a message box.</summary>
		protected static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

		/// <summary>Answers the next message box (the program's questions) with this button.</summary>
		protected void Answer(DialogResult AResult)
		{
			App.Dialogs[MessageBoxForm] = form => form.DialogResult = AResult;
		}

		protected static T Get<T>(object AObject, string AField)
		{
			return (T)StudioApp.Get(AObject, AField);
		}
	}
}
