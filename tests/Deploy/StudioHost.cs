using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio;
using Tests.BackEnd;

namespace Tests.Deploy
{
	/// <summary>
	/// The main window on the test repository with project 9001 open, as the program has it after
	/// login and Open project; its menu handlers are run as their menu items run them.
	/// </summary>
	public class StudioHost
	{
		static StudioHost FHost;
		static BackEndRepository FRepository;

		public readonly FormMain Main;

		StudioHost(BackEndRepository ARepository)
		{
			ServerLogic.ClearCaches();
			Main = new FormMain();
			// shown, without its Load step (that logs in to the repository of the settings)
			Main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Main, "FormMain_Load");
			Main.Show();
			Application.DoEvents();
			typeof(FormMain).GetField("Logic", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, ARepository.Logic);
			Reload();
		}

		public static StudioHost For(BackEndRepository ARepository)
		{
			if (FRepository != ARepository)
			{
				FHost = new StudioHost(ARepository);
				FRepository = ARepository;
			}
			return FHost;
		}

		/// <summary>Closes the window and the dialog timer when the Deploy tests end: later tests count open windows.</summary>
		public static void Close()
		{
			if (FHost != null)
				FHost.Main.Dispose();
			FHost = null;
			FRepository = null;
			Dialogs.Stop();
		}

		/// <summary>
		/// Opens project 9001 again after a test changed the repository with SQL. ServerLogic.GetProject
		/// falls short (the root folder asks for its project through GetFolderProjectID, whose SQL is
		/// hidden): the project and its root folder are put in ServerLogic's caches as it would.
		/// </summary>
		public void Reload()
		{
			ServerLogic.ClearCaches();
			ServerProject project = new ServerProject(ServerLogic.FService.GetProjectInfo(9001));
			ServerProject.FProjectTree.Merge(ServerLogic.FService.GetProjectTree(9001));
			Cache("FProjectCache")[9001] = project;
			Cache("FFolderCache")[9001] = new ServerFolder(project, null, 9001);
			project.LoadTree();
			Main.ProjectSelected(project);
		}

		static System.Collections.IDictionary Cache(string AName)
		{
			return (System.Collections.IDictionary)typeof(ServerLogic).GetField(AName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
		}

		/// <summary>Selects the folder in the tree, as a click on its node does.</summary>
		public void SelectFolder(int AFolderID)
		{
			TreeView tree = Field<TreeView>(Main, "EXTVList");
			TreeNode node = Find(tree.Nodes, AFolderID);
			if (node.Parent != null && !node.Parent.IsExpanded)
			{
				// expanding a node fills it again (BeforeExpand): the node is looked up after
				node.Parent.Expand();
				node = Find(tree.Nodes, AFolderID);
			}
			tree.SelectedNode = node;
		}

		TreeNode Find(TreeNodeCollection ANodes, int AFolderID)
		{
			foreach (TreeNode node in ANodes)
			{
				if (((ServerFolder)node.Tag).FPK == AFolderID)
					return node;
				TreeNode found = Find(node.Nodes, AFolderID);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Selects the documents of the list that have the given names.</summary>
		public void SelectDocuments(params string[] ANames)
		{
			foreach (ListViewItem item in Field<ListView>(Main, "EXLVItems").Items)
				item.Selected = Array.IndexOf(ANames, ((ServerDoc)item.Tag).GetName()) >= 0;
		}

		public void Click(string AHandler)
		{
			MethodInfo method = typeof(FormMain).GetMethod(AHandler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(EventArgs) }, null);
			try
			{
				method.Invoke(Main, new object[] { null, EventArgs.Empty });
			}
			catch (TargetInvocationException E)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw();
			}
		}

		/// <summary>
		/// Runs what a click on a dialog's control runs. An exception goes where WinForms sends one
		/// from a click: to the handler Main puts on Application.ThreadException.
		/// </summary>
		public static void UserAction(Action AAction)
		{
			try
			{
				AAction();
			}
			catch (Exception E)
			{
				typeof(FormMain).GetMethod("StudioApplication_ThreadException", BindingFlags.Static | BindingFlags.NonPublic)
					.Invoke(null, new object[] { null, new System.Threading.ThreadExceptionEventArgs(E) });
			}
		}

		public static T Field<T>(object AObject, string AName)
		{
			for (Type type = AObject.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(AName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(AObject);
			}
			throw new MissingFieldException(AObject.GetType().Name, AName);
		}

		public static void Call(object AObject, string AMethod, params object[] AArgs)
		{
			try
			{
				MethodInfo method = null;
				for (Type type = AObject.GetType(); method == null; type = type.BaseType)
					method = type.GetMethod(AMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				method.Invoke(AObject, AArgs);
			}
			catch (TargetInvocationException E)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw();
			}
		}
	}

	/// <summary>
	/// Answers the modal dialogs a handler opens, one after another, from a timer that runs in
	/// their message loop. A dialog that no answer takes within 20 seconds is cancelled and named
	/// in Unanswered, so no test hangs on a modal window.
	/// </summary>
	public static class Dialogs
	{
		static readonly List<Func<Form, bool>> FAnswers = new List<Func<Form, bool>>();
		static readonly Dictionary<Form, DateTime> FSeen = new Dictionary<Form, DateTime>();
		public static readonly List<string> Unanswered = new List<string>();
		static Timer FTimer;

		/// <summary>When a T shows, runs AAnswer on it until it returns true.</summary>
		public static void Answer<T>(Func<T, bool> AAnswer) where T : Form
		{
			Add(f => f is T && AAnswer((T)f));
		}

		static void Add(Func<Form, bool> AAnswer)
		{
			FAnswers.Add(AAnswer);
			if (FTimer == null)
				FTimer = NewTimer();
		}

		static Timer NewTimer()
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
			return timer;
		}

		/// <summary>Answers the next message box with AResult and returns its text through AText.</summary>
		public static void AnswerMessageBox(DialogResult AResult, List<string> ATexts = null)
		{
			Add(f =>
			{
				if (f.GetType().Name != "MessageBoxForm")
					return false;
				if (ATexts != null)
					ATexts.Add(StudioHost.Field<string>(f, "msgbox_text"));
				f.DialogResult = AResult;
				return true;
			});
		}

		/// <summary>Types APath into the next open or save file dialog and presses its button.</summary>
		public static void AnswerFileDialog(string APath)
		{
			Add(f =>
			{
				if (f.GetType().Name != "DialogForm")
					return false;
				FileDialog dialog = StudioHost.Field<FileDialog>(f, "owner");
				StudioHost.Field<ComboBox>(dialog, "fileNameComboBox").Text = APath;
				StudioHost.Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
				return true;
			});
		}

		public static void Reset()
		{
			FAnswers.Clear();
			Unanswered.Clear();
		}

		public static void Stop()
		{
			if (FTimer != null)
				FTimer.Dispose();
			FTimer = null;
			Reset();
		}

		static void Tick(object sender, EventArgs e)
		{
			List<Form> forms = new List<Form>();
			foreach (Form form in Application.OpenForms)
				forms.Add(form);
			foreach (Form form in forms)
			{
				if (!form.Visible || !form.Modal)
					continue;
				if (FAnswers.Count > 0)
				{
					// taken off while it runs: an answer may open the next dialog, whose loop ticks again
					Func<Form, bool> answer = FAnswers[0];
					FAnswers.RemoveAt(0);
					bool done = false;
					// a timer does not tick while its own tick runs: the next dialog's loop gets another
					Timer nested = NewTimer();
					try
					{
						done = answer(form);
					}
					finally
					{
						nested.Dispose();
						if (!done)
							FAnswers.Insert(0, answer);
					}
					if (done)
					{
						FSeen.Remove(form);
						return;
					}
				}
				if (!FSeen.ContainsKey(form))
					FSeen[form] = DateTime.Now;
				else if (DateTime.Now - FSeen[form] > TimeSpan.FromSeconds(20))
				{
					Unanswered.Add(form.GetType().Name + ": " + (form is ErrorHandlerForm ? ((ErrorHandlerForm)form).Details.Replace("\n", " | ") : form.Text));
					FSeen.Remove(form);
					form.DialogResult = DialogResult.Cancel;
				}
			}
		}
	}
}
