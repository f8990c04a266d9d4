using System;
using System.Collections;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : Torrerix.Base.FormTemplateMain
	{
		// Set by StoreStrippedText: the argument the studio was started with
		private static string be5e1eb5bf5c633b = null;
		// Nesting count of SetBusy
		private int FBusyCount = 0;

		/// <summary>
		/// Connects to the repository of the connection and logs in; a null connection only logs off.
		/// On failure the studio stays without server logic.
		/// </summary>
		private void SelectConnection(Connection AConnection, string AUsername, string APassword)
		{
			if (Logic != null)
			{
				ServerLogic.LogOff();
				Logic = null;
			}

			if (AConnection == null)
				return;

			string config = AConnection is WebServiceConnection ? ((WebServiceConnection)AConnection).Url : AConnection.Name;
			try
			{
				SetBusy();
				try
				{
					ServerLogic logic = new ServerLogic(config);
					if (logic.Login(AUsername != null ? AUsername : StudioSettings.LastUsername, APassword != null ? APassword : "") == -1)
					{
						ShowErrorDialog("The login was refused.");
						return;
					}
					Logic = logic;
				}
				finally
				{
					SetIdle();
				}
			}
			catch (Exception ex)
			{
				ShowException(this, ex);
			}
		}

		private void FillServerList()
		{
			EXServerList.Items.Clear();
			foreach (Connection connection in FDatabases)
				EXServerList.Items.Add(connection.Name);
			EXServerList.Visible = EXServerList.Items.Count > 0;
		}

		/// <summary>
		/// Shows the project in the folder tree (null: no project) and selects its root folder.
		/// </summary>
		public void ProjectSelected(ServerProject AProject)
		{
			FServerProject = AProject;
			EXTVList.Nodes.Clear();
			EXLVItems.Items.Clear();
			lvDocItems.Items.Clear();
			ClearItemList();
			miAddLanguage.MenuItems.Clear();

			if (AProject == null)
			{
				DisableProjectControls();
				return;
			}

			// after a refresh the cached tree is empty: load it again
			ServerFolder rootFolder = AProject.GetFolders();
			if (ServerProject.FProjectTree.Folder.Select("FolderID = " + rootFolder.FPK).Length == 0)
				AProject.LoadTree();

			TreeNode root = new TreeNode(AProject.GetName());
			root.Tag = rootFolder;
			EXTVList.Nodes.Add(root);
			FillFolderNode(root);
			root.Expand();

			foreach (DictionaryEntry language in AProject.GetLanguageList())
				miAddLanguage.MenuItems.Add(new MenuItem(language.Value.ToString(), new EventHandler(this.miAddLanguage_Click)));

			EnableProjectControls();
			EXTVList.SelectedNode = root;
		}

		/// <summary>
		/// Fills the document list with the documents of the folder; in the flat layout with those of its
		/// subfolders too, and with a search filter only with the documents found.
		/// </summary>
		private void LoadItemsFromFolder(ServerFolder AFolder)
		{
			EXLVItems.BeginUpdate();
			try
			{
				EXLVItems.Items.Clear();
				lvDocItems.Items.Clear();
				if (AFolder == null)
					return;

				AddFolderDocuments(AFolder);
				EXLVItems.Sort();
				ShowFolderProperties(AFolder);
			}
			finally
			{
				EXLVItems.EndUpdate();
			}
		}

		private void AddFolderDocuments(ServerFolder AFolder)
		{
			foreach (ProjectTreeDS.DocumentRow row in AFolder.GetDocs())
			{
				ServerDoc doc = ServerLogic.GetServerDoc(row);
				if (doc == null || (FOpenItems != null && !FOpenItems.Contains(doc.FPK)))
					continue;

				ListViewItem item = new ListViewItem();
				FillDocListItem(item, doc);
				EXLVItems.Items.Add(item);
			}

			if (FLayout)
				foreach (ProjectTreeDS.FolderRow row in AFolder.GetFolders())
					AddFolderDocuments(ServerLogic.GetServerFolder(row));
		}

		internal static void ShowException(Exception AException)
		{
			ShowException(FormMainX, AException);
		}

		internal static void ShowException(Form AOwner, Exception AException)
		{
			ErrorHandlerForm dlg = new ErrorHandlerForm();
			dlg.Message = AException.Message;
			dlg.Details = AException.ToString();
			if (AOwner != null && AOwner.Visible)
				dlg.ShowDialog(AOwner);
			else
				dlg.ShowDialog();
		}

		// Opens a new document for editing
		private void LockDocItem(ServerDocItem AItem)
		{
			OpenDocument(AItem);
		}

		private void LockDocItem(ServerDocItem AItem, bool ARefresh)
		{
			if (!AItem.Lock())
				ShowWarningDialog("The file is already locked by " + AItem.LockedByName() + ".");
			if (ARefresh)
				RefreshSelectedDocuments(false);
		}

		// The repository keeps no locks on folders
		private bool IsFolderLocked(ServerFolder AFolder)
		{
			return false;
		}

		private bool CanLockFolder(ServerFolder AFolder)
		{
			return false;
		}

		private void btnOpenDocumentAsType(DocumentType AType)
		{
			string format = AType == DocumentType.TextVariable ? nmTextVariable : NMDocument;
			string name = string.Format(format, "");
			int counter = 1;
			while (GetSelectedFolder().GetObject(name) != null)
				name = string.Format(format, (counter++).ToString());

			ListViewItem li = new ListViewItem(name);
			ServerDoc res = GetSelectedFolder().CreateDoc(name, AType);
			li.Tag = res;
			EXLVItems.Items.Add(li);
			FillDocListItem(li, res);
			li.BeginEdit();
		}
	}
}
