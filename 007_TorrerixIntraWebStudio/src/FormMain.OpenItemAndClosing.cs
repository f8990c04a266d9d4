/*
 * Opens server documents from the list, routing each by type to an internal or external editor or
 * an inline dialog, and also handles the file menu, temp-file export, renaming, fast deploy,
 * import and shutdown. Opening depends on a per-item lock: if Lock fails, the item is either
 * already open in an editor tracked in FEditors or held by another user. FEditors and
 * FExternalEditors hold the open editors and externally edited items, and LockCount sums them.
 * Closing prunes both lists, refuses to exit while visible editors remain, and after confirmation
 * unlocks the current user's external items before saving configuration and settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : Torrerix.Base.FormTemplateMain
	{
		/// <summary>
		/// When Lock succeeds, the Variable, Template, HTML, ManagedDoc and default branches return
		/// without unlocking here. TextVariable and IWForm finish inside this call, so their
		/// finally blocks release the lock and the wait cursor.
		/// </summary>
		private void OpenItem(ServerDocItem AItem, bool ARunEditor)
		{
			if (AItem.Lock()) {
				try {
					ServerDocItem	LItem;

					ShowWaitCursor(true);

					LItem = AItem;
					switch (LItem.Doc().GetDocumentType())
					{
						case DocumentType.Variable:
						case DocumentType.Template:
						case DocumentType.HTML:
							if (ARunEditor)
								ExternalEdit(AItem);
							else
								InternalEdit(AItem);
							break;
						case DocumentType.ManagedDoc:
							// Names are lowercased before the suffix checks, so "Page.CS" also
							// opens internally. Managed documents with any other suffix go to the
							// external editor.
							if (ARunEditor)
								ExternalEdit(AItem);
							else if (AItem.Doc().GetName().ToLower().EndsWith(".cs")
								|| AItem.Doc().GetName().ToLower().EndsWith(ConstResStrings.Constant("2004062501", 1149896901, 0x72aea0f3)))
								InternalEdit(AItem);
							else
								ExternalEdit(AItem);
							break;
						case DocumentType.TextVariable:
							try
							{
								// A null result means the dialog was cancelled, so the stored
								// content is left unchanged.
								string AText = InputBox.ShowMultiLineInputBox(this, "Edit Text Variable", AItem.Doc().GetName(), AItem.GetContentAsString(OutputType.Edit));

								if (AText != null)
								{
									AItem.SetContent(AText, OutputType.Edit);
								}
							}
							finally
							{
								AItem.UnLock();
								ShowWaitCursor(false);
							}
							break;
						case DocumentType.IWForm:
							try
							{
								OpenDocumentExternally(AItem);
							}
							finally
							{
								AItem.UnLock();
								ShowWaitCursor(false);
							}
							break;
						default:
							ExternalEdit(AItem);
							break;
					}

				} catch (Exception) {
					// Any failure while dispatching releases the lock and the wait cursor, then
					// rethrows so the caller still sees the exception.
					AItem.UnLock();
					ShowWaitCursor(false);
					throw;
				}

				return;
			}

			// Already open?
			ShowWaitCursor(true);
			foreach (DataProvider LEditor in FEditors) {
				if (LEditor.DocItem.FPK == AItem.FPK) {
					LEditor.Form.BringToFront();
					return;
				}
			}

			string LLockedBy = AItem.LockedByName();
			// An empty holder name is replaced so the warning never reads "locked by ".
			if (LLockedBy == "") {
				LLockedBy = "<unknown>";
			}
			MessageBox.Show(this, "The file is already locked by " + LLockedBy + ConstResStrings.Constant("2004062501",0x55ea5b78,0x72aea0f3), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
		private void miOpen_Click(object sender, EventArgs e)
		{
			// A selected item takes precedence. Otherwise the selected document's default item is
			// opened.
			if (GetSelectedDocItem() != null)
			{
				OpenDocument(GetSelectedDocItem());
				return;
			}

			OpenDocument(GetSelectedDoc().GetDefaultDocItem());
		}

		private void lvItems_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Scroll, Move and Copy are all offered so the drop target can choose the effect.
			DoDragDrop(e.Item, DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy);
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			string	LPath;
			
			// TEMP is tried first, with TMP as the fallback when TEMP is empty. A trailing
			// backslash is added, so "C:\Temp" plus "a.html" becomes "C:\Temp\a.html". The Deploy
			// output is written there.
			LPath = Environment.GetEnvironmentVariable("TEMP");
			if (LPath.Equals("")) {
				LPath = Environment.GetEnvironmentVariable("TMP");
			}

			if (!LPath.EndsWith("\\"))
				LPath += "\\";
			
			GetSelectedDocItem().GetContentAsFile(OutputType.Deploy, LPath + GetSelectedDoc().GetName());
			
			Shell.Execute("explorer", LPath + GetSelectedDoc().GetName());
		}

		private void menuItem6_Click_1(object sender, System.EventArgs e)
		{
			string	LPath;
			
			// Same as the Deploy export, but TMP is tried first and the Edit output is written.
			LPath = Environment.GetEnvironmentVariable("TMP");
			if (LPath.Equals(""))
			{
				LPath = Environment.GetEnvironmentVariable("TEMP");
			}

			if (!LPath.EndsWith("\\"))
				LPath += "\\";

			GetSelectedDocItem().GetContentAsFile(OutputType.Edit, LPath + GetSelectedDoc().GetName());
			
			Shell.Execute("explorer", LPath + GetSelectedDoc().GetName());
		}

		private void lvItems_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			if (e.Label != null)
			{
				if (e.Label != "")
				{
					// The duplicate lookup runs only when the name changes beyond letter case.
					// Renaming "index.html" to "Index.html" skips it and renames directly.
					if (e.Label.ToUpper() != GetDoc(EXLVItems.Items[e.Item]).GetName().ToUpper())
					{
						FileFolderServer    LFileFolder;

						LFileFolder = GetSelectedFolder().GetObject(e.Label);

						if (LFileFolder != null)
						{
							e.CancelEdit = true;
							ShowErrorDialog("Please enter a valid filename."+ ConstResStrings.Constant("2004062501",0x4109469c,0x72aea0f3));
							return;
						}
					}

					ServerDoc LDoc;

					LDoc = GetDoc(EXLVItems.Items[e.Item]);
					LDoc.Rename(e.Label);

					return;
				}
				else
				{
					// An empty label cancels the edit and falls through to the error. A null label
					// means the user cancelled, so nothing happens.
					e.CancelEdit = true;
				}
				
				ShowErrorDialog("Please enter a valid filename.");
			}
			
		}

		public int LockCount()
		{
			return FEditors.Count + FExternalEditors.Count;
		}

		private void MainFormTemplate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The loop runs backwards so RemoveAt does not skip entries. Editors with no form or a
			// hidden form are dropped, and only visible editors block closing.
			for (int i = FEditors.Count - 1; i >= 0; i--) {
				if (((DataProvider)FEditors[i]).Form != null) {
					if (!((DataProvider)FEditors[i]).Form.Visible) {
						FEditors.RemoveAt(i);
					}
				} else {
					FEditors.RemoveAt(i);
				}
			}

			if (FEditors.Count > 0)
			{
				MessageBox.Show(this, "Once you have started editing a document, please use the editor's close button to close each editor. Save any changed documents, and when no editors are running, use this program's close button to exit.", "Close now prohibited", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}

			// Only items whose lock holder matches the current user, ignoring case, are kept to
			// prompt about and unlock.
			for (int j = FExternalEditors.Count - 1; j >= 0; j--) {
				if (((ServerDocItem)FExternalEditors[j]).LockedByName().ToLower() != ServerLogic.GetUserName().ToLower()) {
					FExternalEditors.RemoveAt(j);
				}
			}

			if (FExternalEditors.Count > 0)
			{
				if (MessageBox.Show(this, "You still have documents locked, are you sure you want to close? Closing now will unlock your locked documents.", "Closing..", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				else
				{
					// Unlock failures are swallowed so one failing item neither stops the rest nor
					// blocks closing.
					for (int k = FExternalEditors.Count - 1; k >= 0; k--)
					{
						try
						{
							((ServerDocItem)FExternalEditors[k]).UnLock();
						}
						catch
						{
						}
					}
				}
			}

			// Close down
			SaveConfig();

			// Configuration and settings are saved only when the close was not cancelled above.
			StudioSettings.Save();
		}

		#region //Menus event handlers

		private void miExit_Click(object sender, System.EventArgs e)
		{
			// Close down
			Application.Exit();
		}

		private void miSettings_Click(object sender, System.EventArgs e)
		{
		}

		#region //Deploy List related
		private void miDeployFast_Click(object sender, EventArgs e)
		{
			DeployInfo  LInfo;

			// An admin with no default location is sent to the location dialog, and the default is
			// queried again afterwards. If it is still null, nothing is deployed.
			LInfo = GetProject().GetDefaultDeployFast();

			if (LInfo == null)
			{
				if (GetProject().IsProjectAdmin())
				{
					ShowWarningDialog("No (default) deployment location has been defined. Please define one first.");
					miDeploymentLocations_Click(sender, e);
				}
				else
				{
					ShowWarningDialog("You can't deploy because no (default) deployment location has been defined.");
					return;
				}
			}

			if (GetProject().GetDefaultDeployFast() != null)
			{
				DeploySelectForm.Deploy(this, GetProject());
			}
		}

		private void miWebSite_Click(object sender, System.EventArgs e)
		{
			Shell.Execute("http://www.hex-ide.com");
		}
		#endregion
		#endregion

		#region //Popup Menus event handlers

		private void miAdd_Click(object sender, System.EventArgs e)
		{
			// After importing, the folder's items are reloaded so the new files appear in the
			// list.
			DialogResult result = EXdiaOpenFromOutside.ShowDialog(this);
			if (result == DialogResult.OK) {
				ImportFiles(GetSelectedFolder(), EXdiaOpenFromOutside.FileNames);
				LoadItemsFromFolder(GetSelectedFolder());
			}
		}

		#endregion
	}
}
