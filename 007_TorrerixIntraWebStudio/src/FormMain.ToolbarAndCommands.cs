/*
 * Handlers behind the main window's menus, toolbar and status bar act on the project tree, the
 * document list and the document items of the selected document. Most handlers read the current
 * selection through GetSelectedFolder, GetSelectedDoc and GetSelectedDocItem, change it through
 * the server objects, then redraw the list or reload the project. Longer work is wrapped in
 * SetBusy/SetIdle pairs inside try/finally so the window always returns to idle. Server
 * maintenance actions are polled in a loop that keeps the message pump running, and a flag shared
 * between the proxy panel handlers and the status bar painter switches the red and green light.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : FormTemplateMain
	{
		private ServerProject FProjectClicked = null;
		/// <summary>
		/// Set by statusBarPanelProxy_Click and cleared by statusBarPanelProxy_Click_1;
		/// statusBar_DrawItem reads it to draw the red light while set and the green light
		/// otherwise.
		/// </summary>
		private bool statusPanelProxyClicked;

		private void mnu1Edit_Popup(object sender, EventArgs e)
		{
			if (GetSelectedDocItem() != null)
			{
				// The update and cancel entries appear only while the selected item is listed in
				// FExternalEditors, and Open is their opposite, so exactly one of these choices is
				// offered.
				this.miLangUpdateContent.Visible = this.miLangCancelUpdate.Visible = FExternalEditors.IndexOf(GetSelectedDocItem()) != -1;
				this.miLangOpen.Visible = !this.miLangUpdateContent.Visible;
				// External editing is offered only when Open is offered and the document type is
				// not Other.
				this.miLangEditExternally.Visible = this.miLangOpen.Visible && GetSelectedDocItem().Doc().GetDocumentType() != DocumentType.Other;

				this.miLangViewExternally.Visible = true;
				this.miAddLanguage.Visible = false;
				this.miLangMarkInSync.Visible = true;
				this.miLangMarkOutOfSync.Visible = true;
				this.miLangLock.Visible = true;
				this.miLangForceUnlock.Visible = true;
				this.miLangSetAsDefault.Visible = false;
				this.miLangShow.Visible = false;
				this.miLangDelete.Visible = true;
			}
			else
			{
				this.miLangOpen.Visible = false;
				this.miLangViewExternally.Visible = false;
				// With no item selected, Add Language needs a selected document, and it is hidden
				// again for documents of type Other.
				this.miAddLanguage.Visible = GetSelectedDoc() != null;
				if (this.miAddLanguage.Visible)
				{
					this.miAddLanguage.Visible = GetSelectedDoc().GetDocumentType() != DocumentType.Other;
				}

				this.miLangLock.Visible = false;
				this.miLangForceUnlock.Visible = false;
				this.miLangMarkInSync.Visible = false;
				this.miLangMarkOutOfSync.Visible = false;
				this.miLangEditExternally.Visible = false;
				this.miLangSetAsDefault.Visible = false;
				this.miLangShow.Visible = false;
				this.miLangDelete.Visible = false;
				this.miLangUpdateContent.Visible = this.miLangCancelUpdate.Visible = false;
			}
		}

		private void miDelete_Click(object sender, EventArgs e)
		{
			int li;
			// Walks the list from the end so RemoveAt does not shift the indices of rows not yet
			// visited.
			for (li = lvDocItems.Items.Count - 1; 0<=li; li--)
			{
				if (lvDocItems.Items[li].Selected)
				{
					GetSelectedDoc().DeleteDocItem((ServerDocItem)lvDocItems.Items[li].Tag);
					lvDocItems.Items.RemoveAt(li);
				}
			}

			// Rebuilds the list from the document after the deletions, so the rows match the
			// server state.
			ShowDocumentItems(GetSelectedDoc());
		}

		void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Alphabetical folders sort on column 0, and all others sort on column 3, both
			// ascending.
			bool sort = GetSelectedFolder().GetFileOrderAlphabetical();
			if (sort)
				this.EXLVItems.ListViewItemSorter = new ListViewItemSorterDoc(0, true);
			else
				this.EXLVItems.ListViewItemSorter = new ListViewItemSorterDoc(3, true);

			LoadItemsFromFolder(GetFolder(e.Node));
		}

		private void miProperties_Click(object sender, EventArgs e)
		{
			PropertiesForm.Show(this, GetSelectedDocItem(), GetProject());
		}

		private void miSetOutSync_Click(object sender, EventArgs e)
		{
			ServerDocItem item = GetSelectedDocItem();
			if (item != null)
			{
				item.MarkOutSync();

				ShowDocumentItems(GetSelectedDoc());
			}
		}

		private void miSetDefal_Click(object sender, EventArgs e)
		{
			ServerDocItem item = GetSelectedDocItem();
			if (item != null)
			{
				OpenDocument(item);
			}
		}

		private void miSetInSync_Click(object sender, EventArgs e)
		{
			ServerDocItem item = GetSelectedDocItem();
			if (item != null)
			{
				item.MarkInSync();

				ShowDocumentItems(GetSelectedDoc());
			}
		}

		private void mnuSetAsDefaultFile_Click(object sender, EventArgs e)
		{
			if (GetSelectedDocItem() != null)
			{
				ServerDocItem item = GetSelectedDocItem();

				if (item != null)
				{
					OpenDocument(item);
				}
			}
			else if (GetSelectedDoc() != null)
			{
				ServerDocItem defaultFile = GetSelectedDoc().GetDefaultDocItem();

				if (defaultFile != null)
				{
					OpenDocument(defaultFile);
				}
			}
		}

		private void mnuLinkFile_Click(object sender, EventArgs e)
		{
			if (GetSelectedDocItem() != null)
			{
				ServerDocItem linkFile = GetSelectedDocItem();

				if (linkFile != null)
				{
					OpenDocument(linkFile);
				}
			}
			else if (GetSelectedDoc() != null)
			{
				ServerDocItem defaultFile = GetSelectedDoc().GetDefaultDocItem();

				if (defaultFile != null)
				{
					OpenDocument(defaultFile);
				}
			}
		}

		private void toolButtonReserved_Click(object sender, EventArgs e)
		{
		}

		private void miLanguages_Click(object sender, EventArgs e)
		{
			ProjectLanguagesForm.Show(this, GetProject());

			if (GetProject() != null)
			{
				// Builds a fresh ServerProject from the current keys so the language changes made
				// in the dialog are loaded, instead of reusing the cached object.
				ProjectSelected(new ServerProject(GetProject().FPK, GetProject().GetFolders().FPK));
			}
		}

		private void miAbout_Click(object sender, EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog();
		}

		private void miAddForm_Click(object sender, EventArgs e)
		{
			string name = string.Format("", "");

			// When the name is taken, the counter rises from 1 until GetObject finds no object
			// under the formatted name, and that free name is used.
			if (GetSelectedFolder().GetObject(name) != null)
			{
				int counter = 1;
				while (GetSelectedFolder().GetObject(string.Format("", counter.ToString())) != null)
				{
					counter = counter + 1;
				}
				name = string.Format("", counter.ToString());
			}

			ListViewItem li = new ListViewItem(name);
			// The document is created on the server before the row is shown, and the row's Tag
			// keeps it for later handlers.
			ServerDoc res = GetSelectedFolder().CreateDoc(name, DocumentType.IWForm);
			li.Tag = res;
			li.ImageIndex = 1;
			this.EXLVItems.Items.Add(li);

			FillDocListItem(li, res);
			// Opens the label for editing at once so the user can rename the new form.
			li.BeginEdit();
		}

		private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Dispatches by the button's position in the toolbar, so reordering buttons changes
			// which handler runs; positions with no case do nothing.
			switch (this.EXToolBar.Buttons.IndexOf(e.Button))
			{
				case 0:
					miNewProject_Click(sender, e);
					break;
				case 1:
					miRelink_Click(sender, e);
					break;
				case 2:
					miUserSettings_Click(sender, e);
					break;
				case 3:
					miOptions_Click(sender, e);
					break;
				case 4:
					toolButtonReserved_Click(sender, e);
					break;
				case 6:
					menuItem31_Click(sender, e);
					break;
				case 7:
					miDeploymentLocations_Click(sender, e);
					break;
				case 8:
					miProjectProperties_Click(sender, e);
					break;
				case 9:
					miLanguages_Click(sender, e);
					break;
				case 13:
					NewFolder_Click(sender, e);
					break;
				case 14:
					miAddForm_Click(sender, e);
					break;
				case 15:
					menuItemCreateNewFile_Click(sender, e);
					break;
				case 16:
					miAddVariable_Click(sender, e);
					break;
				case 17:
					miFileNew_Click(sender, e);
					break;
				case 18:
					menuFileDelete_Click(sender, e);
					break;
				case 20:
					miListRefreshItems_Click(sender, e);
					break;
				case 22:
					miDeployFast_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// Starts a maintenance action for the given folder and blocks the caller until the server
		/// reports status 1, keeping the window responsive. A return of -1 skips the wait.
		/// </summary>
		public void DoAsyncAction(int AAction, int AFolder, string AMessage)
		{
			SetBusy();
			ProgressForm.ShowStatus(AMessage, this);
			try
			{
				int actionId = ServerLogic.Service.StartMaintenanceAction(AAction, AFolder);

				if (actionId != -1)
				{
					while (ServerLogic.Service.GetActionStatus(actionId) != 1)
					{
						// Each pass sleeps 25 times for 100 ms and pumps messages between sleeps,
						// so the status is polled about every 2.5 seconds while paints and clicks
						// are still handled.
						for (int i = 0; i < 25; i++)
						{
							Thread.Sleep(100);
							Application.DoEvents();
						}
					}
				}
			}
			finally
			{
				// Runs even when the service call throws, so the busy state and progress form
				// never stay open.
				SetIdle();
				ProgressForm.Close();
			}
		}

		public void HandleMaintainance(Exception E)
		{
			SetBusy();
			ProgressForm.ShowStatus(E.Message, this);
			try
			{
				// Shows the exception text and polls status id -1 with the same 2.5 second cadence
				// until it reports 1.
				while (ServerLogic.Service.GetActionStatus(-1) != 1)
				{
					for (int i = 0; i < 25; i++)
					{
						Thread.Sleep(100);
						Application.DoEvents();
					}
				}
			}
			finally
			{
				SetIdle();
				ProgressForm.Close();
			}
		}

		/// <summary>
		/// Same polling as the folder overload, but the action targets the current project's FPK,
		/// so a project must be selected.
		/// </summary>
		public void DoAsyncAction(int AAction, string AMessage)
		{
			SetBusy();
			ProgressForm.ShowStatus(AMessage, this);
			try
			{
				int actionId = ServerLogic.Service.StartMaintenanceAction(AAction, GetProject().FPK);

				if (actionId != -1)
				{
					while (ServerLogic.Service.GetActionStatus(actionId) != 1)
					{
						for (int i = 0; i < 25; i++)
						{
							Thread.Sleep(100);
							Application.DoEvents();
						}
					}
				}
			}
			finally
			{
				SetIdle();
				ProgressForm.Close();
			}
		}

		private void miRelink_Click(object sender, EventArgs e)
		{
			DoAsyncAction(0, "Relinking");
		}

		private void miUserSettings_Click(object sender, EventArgs e)
		{
			UserSettingsForm.EditSelf();
		}

		private void menuItem31_Click(object sender, EventArgs e)
		{
			// A null result means no project was chosen and nothing changes; otherwise the project
			// is loaded while the window shows busy.
			ServerProject serverSelected = SelectProjectForm.SelectProject(this);

			if (serverSelected != null)
			{
				SetBusy();

				try
				{
					ProjectSelected(serverSelected);
				}
				finally
				{
					SetIdle();
				}
			}
		}

		private void menuItem52_Click(object sender, EventArgs e)
		{
			ToggleToolbarSize(false);
		}

		private void menuItem53_Click(object sender, EventArgs e)
		{
			ToggleToolbarSize(true);
		}

		private void cmdHTMLEdit_Click(object sender, EventArgs e)
		{
			createNewFile(DocumentType.HTML);
		}

		private void miListTypeIWForm_Click(object sender, EventArgs e)
		{
			createNewFile(DocumentType.IWForm);
		}

		private void miListTypeBinary_Click(object sender, EventArgs e)
		{
			createNewFile(DocumentType.Binary);
		}

		private void cmdAddOther_Click(object sender, EventArgs e)
		{
			createNewFile(DocumentType.Other);
		}

		/// <summary>
		/// Sets the document type of every selected row's document and then refreshes those
		/// documents. Exceptions propagate to the caller, which the template and variable handlers
		/// catch and show.
		/// </summary>
		private void createNewFile(DocumentType type)
		{
			SetBusy();
			try
			{

				for (int li = 0; li < EXLVItems.Items.Count; li++)
				{
					if (EXLVItems.Items[li].Selected)
					{
						((ServerDoc)(EXLVItems.Items[li].Tag)).SetDocumentType(type);
					}
				}

				RefreshSelectedDocuments(false);
			}
			finally
			{
				SetIdle();
			}
		}

		private void miFolderRename_Click(object sender, EventArgs e)
		{
			this.EXTVList.SelectedNode.BeginEdit();
		}

		private void FormMain_Closing(object sender, System.EventArgs e)
		{
			try
			{
				// Log-off failures are ignored so that closing the window is never blocked by the
				// server.
				ServerLogic.LogOff();
			}
			catch (Exception)
			{
			}

			if(TempDir != "")
			{
				try
				{
					// Deletes the temporary folder recursively and ignores failures such as locked
					// files; TempDir is cleared afterwards so the folder is not deleted a second
					// time.
					Directory.Delete(TempDir, true);
				}
				catch(Exception)
				{}

				TempDir = "";
			}
		}

		private void statusBarPanelProxy_Click(object sender, System.EventArgs e)
		{
			statusPanelProxyClicked = true;
			SetBusy();

			// Invalidate plus DoEvents repaints the status bar right away, so the red light shows
			// before any following work.
			this.EXSBMain.Invalidate();

			Application.DoEvents();
		}

		private void statusBarPanelProxy_Click_1(object sender, System.EventArgs e)
		{
			statusPanelProxyClicked = false;

			long compressionPercent = ServerLogic.Compressed;

			// A Compressed value of -1 shows only the Uncompressed total; if either counter is
			// zero or negative otherwise, the label keeps its old text.
			if (compressionPercent == -1)
			{
				sbpInfo.Text = "Compression Proxy Info | Compressed : " 
					+ ServerLogic.Uncompressed / 1024 + " KB";
			}
			else if ((ServerLogic.Compressed > 0) && (ServerLogic.Uncompressed > 0))
			{
				// Integer arithmetic on byte counts, for example Uncompressed 204800 and
				// Compressed 51200 give "200 KB / 50 KB / Saved 75 %", since 100 - (5120000 /
				// 204800) = 100 - 25.
				sbpInfo.Text = "Compression Proxy Info | " 
									+ ServerLogic.Uncompressed / 1024 + " KB / " 
									+ ServerLogic.Compressed / 1024 + " KB / " 
									+ "Saved " 
									+ (100 - ((100 * ServerLogic.Compressed) / ServerLogic.Uncompressed)) 
									+ " % Proxy Bandwidth";
			}
		
			SetIdle();

			this.EXSBMain.Invalidate();
			Application.DoEvents();
		}

		private void statusBar_DrawItem(object sender, StatusBarDrawItemEventArgs sbdevent)
		{
			if (statusPanelProxyClicked)
			{
				// Owner drawing: a 14x14 light at (4, 6) inside the panel, chosen by
				// statusPanelProxyClicked.
				sbdevent.Graphics.DrawImage(FRedLight, 4, 6, 14, 14);
			}
			else
			{
				sbdevent.Graphics.DrawImage(FGreenLight, 4, 6, 14, 14);
			}
		}

		private void menuItem6_Click(object sender, EventArgs e)
		{
			// Toggles the check mark and then reloads the whole project so the tree and list
			// follow the new setting.
			miShowHiddenItems.Checked = !miShowHiddenItems.Checked;

			ProjectSelected(FServerProject);
		}

		private void miShowItem_Click(object sender, EventArgs e)
		{
			ExternalView(GetSelectedDocItem());
		}

		private void miShowDefaultItem_Click(object sender, EventArgs e)
		{
			ExternalView(GetSelectedDoc().GetDefaultDocItem());
		}

		private void mitUD_Click(object sender, EventArgs e)
		{
			RefreshSelectedFolder();
		}

		private void miRegister_Click(object sender, EventArgs e)
		{
			RegistrationInfo info = ServerLogic.GetRegistrationInfo();

			// DaysUntilExpired -1 with an edition other than "Invalid" is the case the code treats
			// as registered; any answer but Yes, including Cancel, leaves without opening the
			// form.
			if ((info.DaysUntilExpired == -1) && (info.Edition != "Invalid"))
			{
				if (MessageBox.Show(this,
					"Your edition is already registered, are you sure you want to update the registration?", "",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					return;
				}
			}

			new RegistrationForm().ShowDialog(this);
		}

		private void miSetTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				createNewFile(DocumentType.Template);
			}
			catch (Exception ex)
			{
				ShowException(ex);
			}
		}

		private void miSetVariable_Click(object sender, EventArgs e)
		{
			try
			{
				createNewFile(DocumentType.Variable);
			}
			catch (Exception ex)
			{
				ShowException(ex);
			}
		}

		private void miListRefreshItems_Click(object sender, EventArgs e)
		{
			if (GetSelectedFolder() != null)
			{
				// Touch and Reload run before the list is rebuilt, so LoadItemsFromFolder reads
				// fresh folder contents.
				GetSelectedFolder().Touch();
				GetSelectedFolder().Reload();
				LoadItemsFromFolder(GetSelectedFolder());
			}
		}

		private void miRefresch_Click(object sender, EventArgs e)
		{
			// Both the global caches and the project cache are cleared before reselecting,
			// otherwise ProjectSelected would show cached data.
			ServerLogic.ClearCaches();
			this.FServerProject.ClearCache();

			ProjectSelected(FServerProject);
		}

		private void miCopyIWS_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Clipboard.SetDataObject(GetSelectedDoc().GetIWSIdentifier());
		}

		private void miAddVariable_Click(object sender, EventArgs e)
		{
			try
			{			
				string nome = string.Format("", "");

				if (GetSelectedFolder().GetObject(nome) != null)
				{
					int counter = 1;
					while (GetSelectedFolder().GetObject(string.Format("", counter.ToString())) != null)
					{
						counter = counter + 1;
					}
					nome = string.Format("", counter.ToString());
				}

				ListViewItem li = new ListViewItem(nome);						
				ServerDoc res = GetSelectedFolder().CreateDoc(nome, DocumentType.Variable);

				li.Tag = res;
				// Variables use image 0 and forms use image 1 in the list's image list.
				li.ImageIndex = 0;
				this.EXLVItems.Items.Add(li);		

				FillDocListItem(li, res);
				li.BeginEdit();
			}
			catch (Exception E)
			{
				ShowException(E);
			}
		}

		private void miDeployDefaultFast_Click(object sender, EventArgs e)
		{
			if (GetProject() != null)
			{
				DeployInfo startLocation = GetProject().GetDefaultDeployFast();

				// Three outcomes: a URL opens through Shell.Execute, a location with an empty
				// StartUrl gets one message, and no default location gets another.
				if ((startLocation != null) && (startLocation.StartUrl != ""))
				{
					Shell.Execute(
						GetProject().GetDefaultDeployFast().StartUrl);
				}
				else if (startLocation != null)
				{
					MessageBox.Show(
						"You didn't set a start location for the default deployment location.", "Information"
						);
				}
				else
				{
					MessageBox.Show(
						"You didn't set a default deployment location.", "Information"
						);
				}
			}
		}

		/// <summary>
		/// True only when the folder's direct parent is the project's skins folder, compared by
		/// FPK, so a grandchild of the skins folder returns false. It also returns false for a root
		/// folder or a project with no skins folder.
		/// </summary>
		bool FolderIsInSkinsFolder(ServerFolder folder)
		{
			ServerFolder skins = folder.Project.GetSkinsFolder();

			if (skins == null)
				return false;

			if (folder.Parent == null)
				return false;

			return folder.Parent.FPK == skins.FPK;
		}

		/// <summary>
		/// True only for the skins folder itself, matched by FPK rather than by reference, so
		/// separately loaded copies still match.
		/// </summary>
		bool FolderIsASkinsFolder(ServerFolder folder)
		{
			ServerFolder skins = folder.Project.GetSkinsFolder();

			if (skins == null)
				return false;
			
			return folder.FPK == skins.FPK;
		}
    }
}
