/*
 * Event handlers for the main form's menus, buttons, list views and splitter, mostly thin wrappers
 * that read the current selection through GetSelectedFolder, GetSelectedDoc and GetSelectedDocItem
 * and pass it on to server-side objects. External editing follows a fixed order:
 * EditDocumentExternally locks the item, exports it and registers it in FExternalEditors. Later,
 * SaveAndCleanup reads the temp file back, or a cancel handler unlocks the item without reading
 * it, and both remove the item from FExternalEditors. The view handlers share FOpenItems:
 * switching between tree and flat layout sets it to null, while the content filter fills it with
 * matching document IDs before switching to flat layout. Other handlers assign templates, create
 * documents with unique or positioned names, and import, export or apply skins.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Threading;
using Torrerix.Base;
using Microsoft.Win32;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : Torrerix.Base.FormTemplateMain
	{
		/// <summary>
		/// Builds the folder context menu each time it opens, showing the lock items that fit the
		/// selected folder's current lock state.
		/// </summary>
		private void menuToggleLock_Popup(object sender, System.EventArgs e)
		{
			TreeNode current = EXTVList.SelectedNode;
			TreeNodeCollection tr = EXTVList.Nodes;

			// Project properties appear only when the selected node is the first root node of the
			// tree.
			miFolderProjectProperties.Visible = current == tr[0];

			// For a locked folder, the menu shows unlock, force-unlock and the locked indicator,
			// then returns early, so CanLockFolder is checked only for unlocked folders.
			if (IsFolderLocked(GetSelectedFolder()))
			{
				miFolderLockSeparator.Visible = true;
				miFolderUnlock.Visible = true;
				miFolderForceUnlock.Visible = true;
				miFolderLock.Visible = false;
				miFolderLocked.Visible = true;

				return;
			}

			miFolderLockSeparator.Visible = false;
			miFolderUnlock.Visible = false;
			miFolderForceUnlock.Visible = false;
			miFolderLocked.Visible = false;

			// When the folder is unlocked, the separator is shown only together with the Lock
			// item, so the menu never ends with a lone separator.
			if (CanLockFolder(GetSelectedFolder()))
			{
				miFolderLock.Visible = true;
				miFolderLockSeparator.Visible = true;
			}
			else
			{
				miFolderLock.Visible = false;
				miFolderLockSeparator.Visible = false;
			}
		}

		private void propertyPage_GeneralProperties_TitleBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 13 is Enter, so pressing Enter in the title box applies the properties as
			// if the menu item had been clicked.
			if (e.KeyChar == 13) menuFileProperties_Click(sender, e);
		}

		protected void btnCheckTemplate_Click(object sender, System.EventArgs e)
		{
			// The picker returns -1 on cancel, which skips everything; 0 leaves template null, so
			// SetTemplate is called with null on each selected document that passes the type
			// check.
			int templateID = ExternalTemplatePicker.PickTemplate(this, GetProject().FPK, GetSelectedDoc().GetTemplateID());
			if (templateID != -1)
			{
				try
				{
					SetBusy();
					try
					{
						ServerDoc template = null;

						if (templateID != 0)
						{
							template = GetProject().GetTemplate(templateID);
						}

						for(int i = 0; i < EXLVItems.Items.Count; i++)
						{
							if (EXLVItems.Items[i].Selected)
							{
								ServerDoc doc = (ServerDoc) EXLVItems.Items[i].Tag;

								// The type filter lets only Other, ManagedDoc and Template
								// documents through; any other type reaches the default case and
								// continue skips it, so mixed selections are changed only in part.
								if ((doc.GetDocumentType() != DocumentType.Other) && (doc.GetDocumentType() != DocumentType.ManagedDoc))
								{
									switch (doc.GetDocumentType())
									{
										case DocumentType.Template:
											break;

										default:
											continue;
									}
								}

								doc.SetTemplate(template);
							}
						}

						// SetIdle sits in the inner finally so the busy state ends even when a
						// SetTemplate call throws; the outer catch then shows the error.
						RefreshSelectedDocuments(false);
					}
					finally
					{
						SetIdle();
					}
				}
				catch (Exception ex)
				{
					ShowException(ex);
				}
			}
		}

        private void OnCheckConsistencyClick(Object Sender, EventArgs e)
        {
            // Runs in the background through DoAsyncAction with a numeric action code and a status
            // text, like the repair and deploy handlers below.
            this.DoAsyncAction(1, "Checking consistency");
        }

        private void btnFolderImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing SelectedPath makes the dialog open with no preselected folder instead
                // of the last one chosen.
                diaSelectFolder.SelectedPath = "";
                if (diaSelectFolder.ShowDialog(this) == DialogResult.OK)
                {
                    this.GetSelectedFolder().ImportFolder(diaSelectFolder.SelectedPath);
                    // The selected tree node is refilled after import so the new subfolders show
                    // without a full reload.
                    FillFolderNode(EXTVList.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }


        private void OnCustomTypeMenuPopup(object sender, EventArgs e)
        {
            IWSStringDictionary _dict = GetSelectedDoc().GetDocItemList();

            // Each language entry is enabled only when GetKeyByValue finds no existing doc item
            // with that text, so a language cannot be added twice to one document.
            for (int i = 0; i < miAddLanguage.MenuItems.Count; i++)
                miAddLanguage.MenuItems[i].Enabled = _dict.GetKeyByValue(miAddLanguage.MenuItems[i].Text) == null;

        }

        private void form_main_Resize(object sender, EventArgs e)
        {
            int available = input_ItemData.PanelHeight;
            // The list takes whatever height is left; for example, client height 600 minus toolbar
            // 30, splitter 4, panel 200 and status bar 20 leaves 346.
            EXLVItems.Height = ClientSize.Height - EXToolBar.Height - splItemData.Height - available - EXSBMain.Height;
        }

        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // The panel height is copied from TCMain after a splitter move, and the next resize
            // uses that stored value to size the list.
            input_ItemData.PanelHeight = TCMain.Height;	
        }

        private void miViewEditors_Click(object sender, System.EventArgs e)
        {
            new EditorsForm().ShowDialog(); 
        }

        /// <summary>
        /// Reads the externally edited temp file back into the doc item, then releases it.
        /// </summary>
        private void SaveAndCleanup(ServerDocItem docItem)
        {
            String fullPath = TempDir + docItem.GetHTTPRef();
            DocumentType DocType = docItem.Doc().GetDocumentType();

            // For Variable, Other and Template documents the content is read from the HTTP
            // reference with ".html" appended; other types use the bare path under TempDir.
            if ((DocType == DocumentType.Variable) || (DocType == DocumentType.Other) || (DocType == DocumentType.Template))
            {
                fullPath = fullPath + ".html";
            }

            try
            {
                docItem.SetContentFromFile(fullPath);
            }
            finally
            {
                docItem.UnLock();
                this.FExternalEditors.Remove(docItem);
            }

        }

        private void menuUpdateContent_Click(object sender, System.EventArgs e)
        {
            SaveAndCleanup(GetSelectedDoc().GetDefaultDocItem());
            RefreshSelectedDocuments(false);
        }

        private void menuUpdateContent2_Click(object sender, System.EventArgs e)
        {
            SaveAndCleanup(GetSelectedDocItem());
            RefreshSelectedDocuments(false);
        }

        private void btnCancelUpdate_Click(object sender, System.EventArgs e)
        {
            // Cancelling unlocks the default doc item and stops tracking it without calling
            // SetContentFromFile, so nothing from the temp file reaches the server.
            ServerDocItem current = GetSelectedDoc().GetDefaultDocItem();
            current.UnLock();

            this.FExternalEditors.Remove(current);

            RefreshSelectedDocuments(false);
        }

        private void btnCancelUpdate2_Click(object sender, System.EventArgs e)
        {
            // Same as btnCancelUpdate_Click, but for the doc item selected in the item list
            // instead of the document's default item.
            ServerDocItem current = GetSelectedDocItem();
            current.UnLock();

            this.FExternalEditors.Remove(current);

            RefreshSelectedDocuments(false);
        }

        private void btnLock_Click(object sender, System.EventArgs e)
        {
            // The second argument is passed as true here and in btnLock2_Click; LockDocItem is
            // also called further down without it.
            this.LockDocItem(GetSelectedDoc().GetDefaultDocItem(), true);
        }

        private void btnLock2_Click(object sender, System.EventArgs e)
        {
            this.LockDocItem(GetSelectedDocItem(), true);
        }

        /// <summary>
        /// Asks before forcing the lock of another user; the message includes the name from
        /// LockedByName.
        /// </summary>
        private void ReleaseLock(ServerDocItem docItem)
        {
            string locker = docItem.LockedByName();

            DialogResult result = MessageBox.Show(this, 
                "Document is locked by "+locker+". Do you want to force the release of the Lock?", 
                "Lock", 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, 
                MessageBoxDefaultButton.Button1);
			
            // Only a Yes answer unlocks and refreshes; No leaves the lock and the list unchanged.
            if (result == DialogResult.Yes)
            {
                docItem.UnLock();
                RefreshSelectedDocuments(false);
            }

        }
		
        private void menuReleaseLock_Click(object sender, System.EventArgs e)
        {
            ReleaseLock(GetSelectedDoc().GetDefaultDocItem());
        }

        private void btnReleaseLock2_Click(object sender, System.EventArgs e)
        {
            ReleaseLock(GetSelectedDocItem());
        }

		private void input_FileName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the file name box runs the rename handler.
			if (e.KeyChar == 13) miRename_Click(sender, e);
		}

		private void input_FileName_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void menuFileProperties_Popup(object sender, System.EventArgs e)
		{
			// User settings can be opened only when the server logic reports that user info may be
			// changed.
			miUserSettings.Enabled = ServerLogic.GetCanChangeUserInfo();
		}

		private void list_Items_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Sets the custom sorter for the ListView
			lvDocItems.ListViewItemSorter = new ListViewItemSorterModule(e.Column);
			// A new sorter is made on each click, so sorting always follows the column clicked
			// last.
			lvDocItems.Sort();
		}

		string appPath()
		{
			string path = AppDomain.CurrentDomain.BaseDirectory;

			// A trailing backslash is ensured so callers can append a file name directly.
			if (!path.EndsWith("\\"))
				path = path + "\\";

			return path;
		}

        private void menuItemHelpDocumentation_Click(object sender, EventArgs e)
        {
            Shell.Execute("http://www.vendor.example/IWS/docs/");
        }

		private void miFileNew_Click(object sender, System.EventArgs e)
		{
            // NMDocument is a format string whose placeholder takes a suffix; the empty suffix is
            // tried first.
            string NewItem = String.Format(NMDocument, "");

			if (GetSelectedFolder().GetObject(NewItem) != null)
			{
				// Numbering starts at 1 and goes up until a name is free; if the base name and the
				// " (1)" and " (2)" versions all exist, the document gets the " (3)" suffix.
				int ind = 1;
				while (GetSelectedFolder().GetObject(String.Format(NMDocument, " (" + ind.ToString() + ")")) != null)
				{
					ind++;
				}
				NewItem = String.Format(NMDocument, " (" + ind + ")");
			}

			ListViewItem item = new ListViewItem(NewItem);
			// The document is created on the server first as type Other, then added to the list,
			// filled in and put into label edit so the user can rename it right away.
			ServerDoc doc = GetSelectedFolder().CreateDoc(NewItem, DocumentType.Other);
			item.Tag = doc;
			item.ImageIndex = 0;
			EXLVItems.Items.Add(item);
			FillDocListItem(item, doc);
			item.BeginEdit();
		}


		/// <summary>
		/// Exports the item for viewing and opens it with the shell's default handler.
		/// </summary>
		private void OpenDocumentExternally(ServerDocItem DocItem)
		{
            String TempFile;
			String FullPath = this.ExportItem(DocItem, true, out TempFile);
			// Only the shell launch is inside the try, so an exception from ExportItem reaches the
			// caller while a launch failure becomes a warning.
			try
			{
				Shell.Open(FullPath);
			}
			catch (Exception)
			{
                MessageBox.Show(this, "An error occurred when starting the external viewer.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void EditDocumentExternally(ServerDocItem DocItem)
		{
			// Lock the document.
			if (DocItem.Lock())
			{
                try
                {
                    
                    // The list is refreshed after the lock is taken and before export.
                    this.RefreshSelectedDocuments(false);
                    String TempFile;
                    String FullPath = this.ExportItem(DocItem, false, out TempFile);
                    Shell.Edit(FullPath);


                    // The item is tracked in FExternalEditors only after Shell.Edit returns
                    // without error, which the update and cancel handlers rely on when they remove
                    // it.
                    this.FExternalEditors.Add(DocItem);
                }
                catch (Exception)
                {
                    // On any failure the lock taken above is released and the list refreshed, so a
                    // failed launch leaves no lock behind.
                    DocItem.UnLock();
                    MessageBox.Show(this, "An error occurred when attempting to edit the file externally.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.RefreshSelectedDocuments(false);
                }
			}
		}

		private void menuPreview2_Click(object sender, System.EventArgs e)
		{
			OpenDocumentExternally(GetSelectedDocItem());		
		}

		private void menuEditExternally_Click(object sender, System.EventArgs e)
		{
			EditDocumentExternally(GetSelectedDocItem());
		}

		private void menuPreview_Click(object sender, System.EventArgs e)
		{
			OpenDocumentExternally(GetSelectedDoc().GetDefaultDocItem());
		}

		private void menuEditExternally2_Click(object sender, System.EventArgs e)
		{
			EditDocumentExternally(GetSelectedDoc().GetDefaultDocItem());
		}

		private void btnServerRestart_Click(object sender, System.EventArgs e)
		{
			ServerLogic.ServerStruct.RestartServer();
		}

        private void OnFixRepositoryClick(Object sender, EventArgs e)
        {
            this.DoAsyncAction(2, "Fixing Repository errors");
        }

		private void btnFolderReorder_Click(object sender, EventArgs e)
		{
			// The reorder page works on the selected folder, and the item list is reloaded
			// afterwards to show the new order.
			PropertiesForm.ShowReorderPage(this, GetSelectedFolder());
			LoadItemsFromFolder(GetSelectedFolder());
		}

        private void menuItemCreateNewFile_Click(object sender, System.EventArgs e)
        {
            NewItemForm newItem = new NewItemForm();
            newItem.Folder = GetSelectedFolder();
            // Positional insertion is offered only for folders not kept in alphabetical order and
            // only when a document is selected, since Before and After read that document's index.
            newItem.AllowPosition = !GetSelectedFolder().GetFileOrderAlphabetical() && GetSelectedDoc() != null;
            newItem.UseTodaysDate = GetSelectedFolder().GetDeployRSS();
            if (newItem.ShowDialog(this) == DialogResult.OK)
            {
                ServerDoc doc;

                if (newItem.Filename != "")
                {
                    if (GetSelectedFolder().GetObject(newItem.Filename) == null)
                    {
                        doc = null;

                        // First inserts at index 1, Before at the selected document's index, After
                        // one past it, and both Last and Sorted pass -1; any other value leaves
                        // doc null, so nothing is selected or opened.
                        switch (newItem.InsertPosition)
                        {
                            case FileInsertPosition.First:
                                doc = GetSelectedFolder().CreateDoc(newItem.Filename, newItem.DocumentType, newItem.Title, 1);
                                break;
                            case FileInsertPosition.Before:
                                doc = GetSelectedFolder().CreateDoc(newItem.Filename, newItem.DocumentType, newItem.Title, GetSelectedDoc().GetIndex());
                                break;
                            case FileInsertPosition.After:
                                doc = GetSelectedFolder().CreateDoc(newItem.Filename, newItem.DocumentType, newItem.Title, GetSelectedDoc().GetIndex() + 1);
                                break;
                            case FileInsertPosition.Last:
                                doc = GetSelectedFolder().CreateDoc(newItem.Filename, newItem.DocumentType, newItem.Title, -1);
                                break;
                            case FileInsertPosition.Sorted:
                                doc = GetSelectedFolder().CreateDoc(newItem.Filename, newItem.DocumentType, newItem.Title, -1);
                                break;
                            default:
                                break;
                        }

                        // The folder is reloaded before the search for the new entry, because the
                        // list does not yet hold the new document.
                        LoadItemsFromFolder(GetSelectedFolder());

                        if (doc != null)
                        {
                            // Select the new document in the list.
                            foreach (ListViewItem i in EXLVItems.Items)
                                if (i.Text == doc.GetName()) { i.Selected = true; break; }

                            // If we requested immediate access to this file, open.
                            if (newItem.OpenItem == true)
                            {
                                ServerDocItem di = doc.GetDefaultDocItem();
                                // Opening locks the default doc item through LockDocItem here,
                                // with no second argument.
                                LockDocItem(di);
                            }
                        }
                    }
                    else ShowErrorDialog("A file or folder with the specified name already exists."); // name duplication
                }
                else ShowErrorDialog("Please specify a name.");
            }
        }

		private void menuFileNewData_Click(object sender, System.EventArgs e)
		{
		    btnOpenDocumentAsType(DocumentType.ManagedDoc);
		}

		private void miFolderTreeOrFlatList_Click(object sender, System.EventArgs e)
		{
			// Only the two view menu items change the check marks; any other sender keeps the
			// current state and just reapplies the layout.
			if (sender == miFlatList)
			{
				miFlatList.Checked = true;
				miFolderTree.Checked = false;
			}
			else
			{
				if (sender == miFolderTree)
				{
                    miFlatList.Checked = false;
					miFolderTree.Checked = true;
				}
			}

            // Clearing FOpenItems drops any active content filter before the layout is rebuilt.
            FOpenItems = null;
            SetFlatLayout(miFlatList.Checked);
		}

        private void OnFilterMenuClick(Object sender, EventArgs e)
        {
            // FOpenItems is replaced before the prompt, so entering nothing still leaves it as a
            // new empty dictionary.
            FOpenItems = new HybridDictionary();
            string TextToSearch = InputBox.ShowInputBox(this, "Filter", "Filter");
            if (TextToSearch != "")
            {
                this.SetBusy();
                try
                {
                    WebServiceSoapClient serverStruct = ServerLogic.ServerStruct;

                    // The server search runs on the project key with the field "CONTENT" and
                    // returns the IDs of matching documents, which become keys of FOpenItems with
                    // null values.
                    int[] FilterResult = serverStruct.SearchDocuments(
														this.GetProject().FPK,
														"CONTENT",
														TextToSearch);


                    foreach(int d in FilterResult)
                        FOpenItems.Add(d, null);

                    // The results are shown in flat layout, with SetIdle in the finally block so
                    // the busy state ends even if the search throws.
                    this.SetFlatLayout(true);

                    miFlatList.Checked = true;
                    miFolderTree.Checked = true;
                }
                finally
                {
                    this.SetIdle();
                }



            }
        }

        private void menuFileManagedDocProperties_Click(object sender, EventArgs e)
        {
            // The conversion runs on the server with an empty string as its third argument; the
            // folder is then reloaded and the list refilled so the new type shows.
            ServerLogic.ServerStruct.ConvertToManagedDoc(this.GetSelectedDoc().FPK, this.GetSelectedFolder().FPK, "");

            this.GetSelectedFolder().Reload();
            LoadItemsFromFolder(GetSelectedFolder());
        }

        private void menuFile_Popup(object sender, System.EventArgs e)
        {
            // New item, import files and import folder are enabled only when a folder is selected.
            miNewItem.Enabled = miImportFiles.Enabled = miImportFolder.Enabled = GetSelectedFolder() != null;
        }

        private void menuItemMarkForDeployAll_Click(object sender, EventArgs e)
        {
            this.DoAsyncAction(3, GetSelectedFolder().FPK, "Marking folder for deployment");
        }

        private void list_Items_LabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
			LabelEditEventArgs evt1 = e;
			// The item under edit is looked up by index, and renaming is cancelled whenever its
			// default doc item has a non-empty locker name.
			ServerDocItem docItem = GetDoc(EXLVItems.Items[e.Item]).GetDefaultDocItem();
			evt1.CancelEdit = docItem.LockedByName() != "";
			if (e.CancelEdit)
				ShowInfoDialog("You can't rename this document because it's locked.");
        }

        private void input_ItemData_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Bit 8 of KeyState is the Ctrl key, so dragging with Ctrl held copies and otherwise
            // moves.
            if ((e.KeyState & 8)==8)
            {
                e.Effect=DragDropEffects.Copy;
                return;
            }
            else
            {
                e.Effect=DragDropEffects.Move;
            }
        }

        private void miTipOfTheDay_Click(object sender, EventArgs e)
        {
            new formTipDay().ShowDialog(this);
        }

		private void listTemplates_Popup(object sender, System.EventArgs e)
		{
		
		}

        private void menuItemReplaceTemplate_Click(object sender, EventArgs e)
        {
            ReplaceTemplateForm frm = new ReplaceTemplateForm(GetProject().FPK);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // The finally block clears the server caches and reselects the project even
                    // when the replacement throws, so the view is rebuilt from fresh data.
                    GetProject().ReplaceTemplate(frm.OldTemplateID, frm.NewTemplateID, true);
                }
                finally
                {
                    ServerLogic.ClearCaches();
                    ProjectSelected(FServerProject);
                }
            }
        }

        private void menuItemMoveToProject_Click(object sender, EventArgs e)
        {
            MoveFolderToProjectForm frm = new MoveFolderToProjectForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The selected folder is moved to the chosen target; miServer_Popup runs in
                    // the finally block whether or not the move succeeds.
                    this.GetSelectedFolder().MoveTo(frm.NewFolderID);
                }
                finally
                {
                    miServer_Popup(sender, e);
                }
            }
        }

        private void menuItemNewTextVariable_Click(object sender, EventArgs e)
        {
            btnOpenDocumentAsType(DocumentType.TextVariable);
        }

        private void menuItemExportSkin_Click(object sender, EventArgs e)
        {
            // The dialog suggests the .IWSSkin extension and also allows all files.
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "IWS Skin files|*.IWSSkin|All files|*.*";
           
            save.DefaultExt = ".IWSSkin";
            
            if (save.ShowDialog(this) == DialogResult.OK)
            {
                Skins skins = new Skins(GetProject());
                skins.Export(GetSelectedFolder(), save.FileName, true);
            }
        }

        private void menuItemImportSkin_Click(object sender, EventArgs e)
        {
            // SelectSkin returns null on cancel, and then no import happens.
            string skinFile = ImportSkinForm.SelectSkin();

            if (skinFile != null)
            {
                Skins skins = new Skins(GetProject());
                skins.Import(skinFile);
                miServer_Popup(sender, e);
            }
        }

        private void statusBarPanel2_Click(object sender, EventArgs e)
        {
            // GetTotalMemory(true) forces a collection before measuring, and the byte count
            // divided by 1024 is shown in kilobytes.
            sbpInfo.Text = (GC.GetTotalMemory(true) / 1024).ToString();
        }

        private void menuToggleSkin_Click(object sender, EventArgs e)
        {
            try
            {
                Skins skins = new Skins(GetProject());
                // Applies the project's skins to the selected folder, with miServer_Popup in the
                // finally block whether or not Apply throws.
                skins.Apply(GetSelectedFolder());
            }
            finally
            {
                miServer_Popup(sender, e);
            }
        }

        private void btnExportSkin_Click(object sender, EventArgs e)
        {
            // The toolbar buttons reuse the menu handlers, so both paths behave the same.
            menuItemExportSkin_Click(sender, e);
        }

        private void btnImportSkin_Click(object sender, EventArgs e)
        {
            menuItemImportSkin_Click(sender, e);
        }
    }
}
