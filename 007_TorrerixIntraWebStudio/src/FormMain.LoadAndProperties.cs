/*
 * Fills the main window's property list and document-item list for the current selection,
 * refreshes explorer rows after changes, and runs the form's startup in its Load handler. The
 * number of selected rows in EXLVItems decides what is shown. One selected row shows that
 * document's properties, none shows the current folder's properties, and several clear the item
 * list. Startup builds image lists and collections and loads settings. It then gathers web service
 * connections from the settings and the registry and selects a connection and a project. The
 * folder tree is built recursively through FillFolderNode, which runs again when a node expands or
 * a folder is created.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using Microsoft.Win32;

using Torrerix.Base;

using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : FormTemplateMain
	{
		/// <summary>
		/// Clears the property list first, so a null doc leaves it empty. Rows are added in a fixed
		/// order. Title and the RSS flag appear only for Document and ManagedDoc, and the
		/// stylesheet row appears for those types and also for Template.
		/// </summary>
		private void ShowDocumentProperties(ServerDoc doc)
		{
			string str;
			lvProperties.Items.Clear();
			if (doc == null)
				return;
			str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1870505227);
			AddProperty(str, doc.GetName());
			if ((doc.GetDocumentType() == DocumentType.Document || doc.GetDocumentType() == DocumentType.ManagedDoc))
			{
				AddProperty("Title", doc.GetDefaultDocItem().GetTitle());
			}
			str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1364632214);
			AddProperty(str, GetDocumentTypeName(doc));
			// Only an index of zero or more gets a row; -1 means the row is left out.
			if (doc.GetIndex() > -1)
			{
				str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1963784670);
				AddProperty(str, doc.GetIndex().ToString());
			}
			str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1693131741);
			AddProperty(str, doc.GetDefaultDocItem().GetSize().ToString() + " Bytes");
			// The lock row is added only when the lock holder's name is not empty.
			if (doc.GetDefaultDocItem().LockedByName() != "")
			{
				str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 926143178);
				AddProperty(str, doc.GetDefaultDocItem().LockedByName());
			}
			str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1089176799);
			DateTime lastModifiedDate = doc.GetDefaultDocItem().GetLastModifiedDate();
			AddProperty(str, lastModifiedDate.ToString());
			ServerDoc template = doc.GetTemplate();
			if (template != null)
			{
				str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1471859797);
				// GetHTTPRef gets true only when the template's project key differs from the key
				// of the project open in the main form.
				AddProperty(str, template.GetHTTPRef(FormMainX.GetProject().FPK != template.Project.FPK));
			}
			else
			{
				// Without a template, the row is still added, with an empty value.
				str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1763724422);
				AddProperty(str, "");
			}
			if ((doc.GetDocumentType() == DocumentType.Document || doc.GetDocumentType() == DocumentType.ManagedDoc))
			{
				if (doc.GetIncludeInRSSFeed())
				{
					string str3 = "Include in RSS Feed";
					string str4 = "True";
					AddProperty(str3, str4);
				}
				else
				{
					AddProperty("Include in RSS Feed", "False");
				}
			}
			if ((doc.GetDocumentType() == DocumentType.Document || doc.GetDocumentType() == DocumentType.ManagedDoc)
				|| doc.GetDocumentType() == DocumentType.Template)
			{
				ServerDoc serverDoc = doc.GetCSS();
				if (serverDoc != null)
				{
					string str2 = "Stylesheet";
					AddProperty(str2, serverDoc.GetHTTPRef(FormMainX.GetProject().FPK != serverDoc.Project.FPK));
				}
				else
				{
					string str2 = "Stylesheet";
					AddProperty(str2, "");
				}
			}
			str = "IWS Identifier";
			AddProperty(str, doc.GetIWSIdentifier());
		}

		/// <summary>
		/// Shows name, title, identifier and the effective default template of a folder. A null
		/// folder leaves the list cleared.
		/// </summary>
		private void ShowFolderProperties(ServerFolder folder)
		{
			string str;
			lvProperties.Items.Clear();
			if (folder == null)
				return;
			str = com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1772018006);
			AddProperty(str, folder.GetName());
			AddProperty("Title", folder.GetTitle());
			AddProperty("IWS Identifier", folder.GetIWSIdentifier());
			ServerDoc serverDoc = null;
			bool inherited = folder.UseParentTemplate();
			string str2;
			if (!inherited)
			{
				serverDoc = folder.GetDefaultTemplate();
			}
			else
			{
				// Walks up until it reaches an ancestor that does not inherit. For example, if C
				// inherits, its parent B inherits and B's parent A has its own template, A's
				// template is shown for C. If every ancestor inherits, serverDoc stays null.
				ServerFolder serverFolder = folder.Parent;
				while (serverFolder != null && serverFolder.UseParentTemplate())
					serverFolder = serverFolder.Parent;
				if (serverFolder != null)
				{
					serverDoc = serverFolder.GetDefaultTemplate();
				}
			}
			if (serverDoc == null)
				str2 = "None";
			else
				str2 = serverDoc.GetHTTPRef(FormMainX.GetProject().FPK != serverDoc.Project.FPK);
			// The suffix is appended even when no template was found, giving "None ( inherited
			// from parent )".
			if (inherited)
			{
				str2 += " ( inherited from parent )";
			}
			str = "Default template";
			AddProperty(str, str2);
		}

		/// <summary>
		/// With reload true, each selected document is touched before its row is refilled. SetIdle
		/// is in finally so the busy state ends even if refilling throws.
		/// </summary>
		private void RefreshSelectedDocuments(bool reload)
		{
			SetBusy();
			try
			{
				foreach (ListViewItem lvi in EXLVItems.SelectedItems)
				{
					ServerDoc serverDoc = (ServerDoc)lvi.Tag;
					if (reload)
						serverDoc.Touch();
					FillDocListItem(lvi, serverDoc);
				}
				// Uses the same selection-count dispatch as ShowDocumentItems: one row refreshes
				// the item rows and properties, none shows the folder, several clear the item
				// list.
				if (EXLVItems.SelectedItems.Count == 1)
				{
					foreach (ListViewItem item in lvDocItems.Items)
					{
						FillDocItemListItem(item, (ServerDocItem)item.Tag);
					}
					ShowDocumentProperties(GetSelectedDoc());
				}
				else if (EXLVItems.SelectedItems.Count == 0)
				{
					ShowFolderProperties(GetSelectedFolder());
				}
				else
				{
					ClearItemList();
				}
			}
			finally
			{
				SetIdle();
			}
		}

		/// <summary>
		/// Refills every row in the explorer list, not only the selected ones. The item rows are
		/// refreshed only when exactly one row is selected, and the property list is not touched.
		/// </summary>
		internal void RefreshDocuments(ServerFolder folder, bool refresh)
		{
			SetBusy();
			try
			{
				foreach (ListViewItem lvi in EXLVItems.Items)
				{
					ServerDoc serverDoc = (ServerDoc)lvi.Tag;
					FillDocListItem(lvi, serverDoc);
				}
				if (EXLVItems.SelectedItems.Count == 1)
				{
					foreach (ListViewItem item in lvDocItems.Items)
					{
						FillDocItemListItem(item, (ServerDocItem)item.Tag);
					}
				}
			}
			finally
			{
				SetIdle();
			}
		}

		/// <summary>
		/// Each call appends one two-column row, with the name as the item text and the value as
		/// its sub-item.
		/// </summary>
		public void AddProperty(string AName, string AValue)
		{
			ListViewItem lvi = new ListViewItem(AName);
			lvi.SubItems.Add(AValue);
			lvProperties.Items.Add(lvi);
		}

		/// <summary>
		/// The items tab is managed only in multi-language projects. Otherwise the item list is
		/// left as it is and only the properties pane below is updated.
		/// </summary>
		private void ShowDocumentItems(ServerDoc doc)
		{
			if (GetProject().GetIsMultiLanguage())
			{
				lvDocItems.Items.Clear();
				if (EXLVItems.SelectedItems.Count > 1 || doc == null)
				{
					HideItemsTab();
				}
				else if (doc.GetDocumentType() == DocumentType.Document || doc.GetDocumentType() == DocumentType.Variable
					|| doc.GetDocumentType() == DocumentType.TextVariable || doc.GetDocumentType() == DocumentType.Template)
				{
					ShowItemsTab();
					IWSStringDictionary iWSStringDictionary = doc.GetDocItemList();
					// Each entry's key is the integer item id used to fetch the ServerDocItem, and
					// its value is the text shown in the row.
					foreach (DictionaryEntry entry in iWSStringDictionary)
					{
						ListViewItem lvi = new ListViewItem((string)entry.Value);
						ServerDocItem serverDocItem = doc.GetDocItem((int)entry.Key);
						FillDocItemListItem(lvi, serverDocItem);
						lvDocItems.Items.Add(lvi);
					}
					// Sorting runs once after all rows are added, using the
					// ListViewItemSorterModule assigned in FormMain_Load.
					lvDocItems.Sort();
				}
				else
				{
					HideItemsTab();
				}
			}
			if (EXLVItems.SelectedItems.Count == 1)
			{
				ShowDocumentProperties(doc);
			}
			else if (EXLVItems.SelectedItems.Count == 0)
			{
				ShowFolderProperties(GetSelectedFolder());
			}
			else
			{
				ClearItemList();
			}
		}

		/// <summary>
		/// Unchecks all four view menu items, then checks the one that matches. Any other View
		/// value leaves all four unchecked.
		/// </summary>
		private void SetView(View view)
		{
			EXLVItems.View = view;
			miDetails.Checked = false;
			miList.Checked = false;
			miLargeIcons.Checked = false;
			miSmallIcons.Checked = false;
			switch (view)
			{
				case View.LargeIcon:
					miLargeIcons.Checked = true;
					break;
				case View.SmallIcon:
					miSmallIcons.Checked = true;
					break;
				case View.List:
					miList.Checked = true;
					break;
				case View.Details:
					miDetails.Checked = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Matches the string against the enum names, so "Details" selects View.Details. An
		/// unrecognised string changes nothing.
		/// </summary>
		private void SetView(string view)
		{
			if (view == View.List.ToString())
			{
				SetView(View.List);
			}
			else if (view == View.Details.ToString())
			{
				SetView(View.Details);
			}
			else if (view == View.LargeIcon.ToString())
			{
				SetView(View.LargeIcon);
			}
			else if (view == View.SmallIcon.ToString())
			{
				SetView(View.SmallIcon);
			}
		}

		/// <summary>
		/// Each value under the LocalMachine subkey becomes one connection. Its data is used as
		/// both the URL and the display name, and the value name itself is not stored. If the key
		/// is missing, nothing is added.
		/// </summary>
		private void LoadRegisteredConnections()
		{
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1225936108));
			if (registryKey != null)
			{
				string[] valueNames = registryKey.GetValueNames();
				string[] array = valueNames;
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					string url = (string)registryKey.GetValue(text);
					WebServiceConnection webServiceConnection = new WebServiceConnectionFromRegistry();
					webServiceConnection.Url = url;
					webServiceConnection.Name = webServiceConnection.Url;
					FDatabases.Add(webServiceConnection);
				}
			}
		}

		private void ProcessArgument(string argument)
		{
		}

		/// <summary>
		/// The order matters here. FDatabases must exist before connections from settings and then
		/// from the registry are added, and both must be in place before FillServerList. Settings
		/// are loaded before SetMainSize runs and before WindowMaximized is read.
		/// </summary>
		private void FormMain_Load(object sender, EventArgs e)
		{
			miListTypeIWForm.Visible = false;
			TCMain.TabPages.Remove(tpFiles);
			base.ReFillImageList(ref ilTree);
			base.ReFillImageList(ref ilProperties);
			base.ReFillImageList(ref ilItemsLarge);
			base.ReFillImageList(ref ilItemsSmall);
			base.ReFillImageList(ref ilDocItems);
			FDatabases = new ArrayList();
			FEditors = new ArrayList();
			FExternalEditors = new ArrayList();
			TempDir = CreateExplorerTempDir();
			FileIcons.SetLargeImageList(ilItemsLarge);
			FileIcons.SetSmallImageList(ilItemsSmall);
			miConvertToManagedDocument.Visible = false;
			miRestartServer.Visible = false;
			miEditedCopyInExplorer.Visible = false;
			miNewDataFile.Visible = false;
			miDocumentEditExternally.Visible = false;
			miDocumentViewExternally.Visible = false;
			miDeployedCopyInExplorer.Visible = false;
			miUserSettings.Visible = false;
			miReplaceTemplate.Visible = false;
			tbbForm.Visible = false;
			EXTVList.ImageIndex = 1;
			EXTVList.SelectedImageIndex = 1;
			EXLVItems.ListViewItemSorter = new ListViewItemSorterDoc(0, true);
			lvDocItems.ListViewItemSorter = new ListViewItemSorterModule(0);
			SaveConfig();
			StudioSettings.LoadSettings();
			SetMainSize();
			form_main_Resize(null, null);
			// Connections from settings come first and registry connections are appended after
			// them, so FillServerList sees them in that order.
			FDatabases.AddRange(StudioSettings.WebServiceConnections);
			LoadRegisteredConnections();
			ServerLogic.BeginCallWebservice += new EventHandler(statusBarPanelProxy_Click);
			ServerLogic.EndCallWebservice += new EventHandler(statusBarPanelProxy_Click_1);
			FillServerList();
			SelectConnection(null, null, null);
			ProjectSelected(null);
			if (StudioSettings.WindowMaximized)
			{
				base.WindowState = FormWindowState.Maximized;
			}
			else
			{
				base.WindowState = FormWindowState.Normal;
			}
			// When be5e1eb5bf5c633b is null, a PersonalConnection is selected instead. If that
			// leaves Logic null, the window is hidden and the application exits, returning before
			// project selection and tips.
			if (be5e1eb5bf5c633b != null)
			{
				ProcessArgument(be5e1eb5bf5c633b);
			}
			else
			{
				SelectConnection(new PersonalConnection(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1758441633)), null, null);
				if (Logic == null)
				{
					Visible = false;
					Application.Exit();
					return;
				}
			}
			// The project picker opens only when a logic exists but no project is open.
			if (GetProject() == null && Logic != null)
			{
				SelectProjectForm.SelectProject(this);
			}
			sbpInfo.Width = EXSBMain.Width;
			if (StudioSettings.ShowTips)
			{
				new formTipDay().ShowDialog(this);
			}
		}

		/// <summary>
		/// Clears the children, then adds one node per subfolder and recurses into each, so a
		/// single call rebuilds the whole subtree under parentNode. A folder whose key equals the
		/// project's skin id gets image 6.
		/// </summary>
		private void FillFolderNode(System.Windows.Forms.TreeNode parentNode)
		{
			parentNode.Nodes.Clear();
			System.Windows.Forms.TreeNode treeNode;
			foreach (ProjectTreeDS.FolderRow folderRow in GetFolder(parentNode).GetFolders())
			{
				treeNode = new System.Windows.Forms.TreeNode(folderRow.Name);
				ServerFolder serverFolder = ServerLogic.GetServerFolder(folderRow);
				treeNode.Tag = serverFolder;
				int folderId = serverFolder.FPK;
				if (folderId == GetProject().GetSkinID())
				{
					treeNode.ImageIndex = 6;
					treeNode.SelectedImageIndex = 6;
				}
				parentNode.Nodes.Add(treeNode);
				FillFolderNode(treeNode);
			}
		}

		internal static void HandleException(Exception exception)
		{
			ShowException(GetFormMain(), exception);
		}

		/// <summary>
		/// Finds the tag in an uppercased copy so the match ignores case, then cuts the result from
		/// the original text so its case is kept. If the opening marker or the closing marker after
		/// it is not found, the whole text is returned unchanged.
		/// </summary>
		internal static string ExtractTagContent(string text, string tag)
		{
			string upperText = text.ToUpper();
			tag = tag.ToUpper();
			int start = upperText.IndexOf(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1365703029) + tag, 0);
			if (start == -1)
				return text;
			// Moves forward from the marker's start to the looked-up terminator string; the
			// content begins one character past it.
			while (upperText.Substring(start, 1) != com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 387975865))
			{
				++start;
			}
			++start;
			int end = upperText.IndexOf(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 995963607) + tag, start);
			if (end != -1)
			{
				return text.Substring(start, end - start);
			}
			return text;
		}

		/// <summary>
		/// Joins the executing assembly's major, minor and build numbers with looked-up separators.
		/// The revision number is not included.
		/// </summary>
		internal static string GetVersionText()
		{
			return string.Concat(new string[5]
			{
				System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString(),
				com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 89531202),
				System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString(),
				com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 265322154),
				System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString()
			});
		}

		/// <summary>
		/// Children are rebuilt on each expansion, so the tree reflects the server's current
		/// folders.
		/// </summary>
		private void EXTVList_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			FillFolderNode(e.Node);
		}

		/// <summary>
		/// The selected path is captured before refilling, because refilling the parent, or the
		/// root for a top-level node, replaces its nodes. SelectPath then reselects that path among
		/// the new nodes.
		/// </summary>
		private void NewFolder_Click(object sender, EventArgs e)
		{
			Torrerix.IntraWeb.Studio.Wizards.NewFolder.ShowWizard(GetSelectedFolder());
			string folderName = GetTreeSelectedPath();
			if (EXTVList.SelectedNode.Parent != null)
			{
				System.Windows.Forms.TreeNode node = this.EXTVList.SelectedNode.Parent;
				FillFolderNode(node);
			}
			else
			{
				System.Windows.Forms.TreeNode node = this.EXTVList.Nodes[0];
				FillFolderNode(node);
			}
			SelectPath(folderName);
		}

		private void miFolderDelete_Click(object sender, EventArgs e)
		{
			DeleteFolder();
		}

		/// <summary>
		/// A right-click first selects the node under the cursor so the menu commands act on it.
		/// Delete is disabled for the root node.
		/// </summary>
		private void EXTVList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				System.Windows.Forms.TreeNode nodeAt = EXTVList.GetNodeAt(e.X, e.Y);
				if (nodeAt != null)
				{
					EXTVList.SelectedNode = nodeAt;
					System.Windows.Forms.TreeNode selectedNode = EXTVList.SelectedNode;
					miFolderDelete.Enabled = selectedNode != EXTVList.Nodes[0];
					ctxFolderTree.Show(EXTVList, new Point(e.X, e.Y));
				}
			}
		}
	}
}
