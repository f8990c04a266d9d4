/*
 * Handles the menus, context menus and keys of the main form's folder tree EXTVList and document
 * list EXLVItems. Each popup handler works out its items' visibility or enabled state when the
 * menu opens. It reads the selection from GetSelectedDoc and GetSelectedFolder, the multi-select
 * state, the FLayout flag, and the lock and admin data from ServerLogic. The click and key
 * handlers then act on that same selection. They create and rename folders, delete, sort columns
 * and switch the list view, and they open the project dialogs or the new-project wizard.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.com.torrerix.apps;
using Torrerix.IntraWeb.Studio.WebService;
using Torrerix.IntraWeb.Studio.Properties;
using Torrerix.IntraWeb.Studio.Wizards;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : FormTemplateMain
	{
		/// <summary>
		/// Runs every time the list's context menu opens. With no document selected, only
		/// list-level commands show: refresh and import, plus new item, new and new folder unless
		/// FLayout is set. Otherwise the per-document commands show, and the later steps set the
		/// type check marks and the external-open items.
		/// </summary>
		private void ctxListItem_Popup(object sender, EventArgs e)
		{
			ServerDoc serverDoc = this.GetSelectedDoc();
			if (serverDoc == null)
			{
				this.miListNewItem.Visible = !this.FLayout;
				this.miListProperties.Visible = false;
				this.miListCopyIWSIdentifier.Visible = false;
				this.miListNewFolder.Visible = !this.FLayout;
				this.miListMarkForDeployment.Visible = false;
				this.miListRefreshItems.Visible = true;
				this.miListView.Visible = false;
				this.miListOpen.Visible = false;
				this.miListDocumentType.Visible = false;
				this.miListNew.Visible = !this.FLayout;
				this.miListRename.Visible = false;
				this.miListDelete.Visible = false;
				this.miListImportFiles.Visible = true;
				this.miListSetTemplate.Visible = false;
				this.miListUnlock.Visible = false;
				this.miListUpdateContent.Visible = false;
				this.miListViewExternally.Visible = false;
				this.miListEditExternally.Visible = false;
				this.miListExternalSeparator.Visible = false;
				this.miListLock.Visible = false;
				this.miListLinkFile.Visible = false;
				this.miListForceUnlock.Visible = false;
				return;
			}
			this.miListNewItem.Visible = false;
			this.miListProperties.Visible = true;
			this.miListCopyIWSIdentifier.Visible = !this.IsMultiSelect();
			this.miListNewFolder.Visible = false;
			this.miListRefreshItems.Visible = false;
			// Update Content shows only while the document's default item is in FExternalEditors,
			// and Open then hides, so the two never show together; View also needs Open and a type
			// other than Other.
			this.miListUpdateContent.Visible = this.FExternalEditors.IndexOf(this.GetSelectedDoc().GetDefaultDocItem()) != -1;
			this.miListOpen.Visible = !this.IsMultiSelect() && !this.miListUpdateContent.Visible;
			this.miListView.Visible = this.miListOpen.Visible && this.GetSelectedDoc().GetDocumentType() != DocumentType.Other;
			this.miListRename.Visible = !this.IsMultiSelect();
			this.miListDelete.Visible = true;
			this.miListImportFiles.Visible = false;
			this.miListMarkForDeployment.Visible = true;
			this.miListLock.Visible = !this.FLayout;
			this.miListLinkFile.Visible = !this.FLayout;
			// A locked item offers Unlock only when the lock owner matches the current user
			// without regard to case, so "ADMIN" and "admin" match; Force Unlock needs
			// GetIsDBAdmin to return exactly 1.
			if (this.GetSelectedDoc().GetDefaultDocItem().LockedByName() != "")
			{
				this.miListUnlock.Visible = this.GetSelectedDoc().GetDefaultDocItem().LockedByName().ToLower() == ServerLogic.GetUserName().ToLower();
				this.miListForceUnlock.Visible = ServerLogic.GetIsDBAdmin() == 1;
			}
			else
			{
				this.miListUnlock.Visible = false;
				this.miListForceUnlock.Visible = false;
			}
			this.miListDocumentType.Visible = true;
			this.miListNew.Visible = false;
			// Set Template shows for any multi-selection, or for a single Folder, Project or
			// Template.
			this.miListSetTemplate.Visible = this.IsMultiSelect()
				|| this.GetSelectedDoc().GetDocumentType() == DocumentType.Folder
				|| this.GetSelectedDoc().GetDocumentType() == DocumentType.Project
				|| this.GetSelectedDoc().GetDocumentType() == DocumentType.Template;

			DocumentType documentType = this.GetSelectedDoc().GetDocumentType();
			// Types not listed here, such as Folder or Project, leave the type check marks as an
			// earlier popup left them.
			switch (documentType)
			{
			case DocumentType.HTML:
			case DocumentType.IWForm:
			case DocumentType.Binary:
			case DocumentType.Other:
			case DocumentType.Template:
			case DocumentType.Variable:
			case DocumentType.ManagedDoc:
			case DocumentType.TextVariable:
				this.miListTypeHTML.Checked = documentType == DocumentType.HTML;
				this.miListTypeIWForm.Checked = documentType == DocumentType.IWForm;
				this.miListTypeBinary.Checked = documentType == DocumentType.Binary;
				this.miListTypeOther.Checked = documentType == DocumentType.Other;
				this.miListTypeTemplate.Checked = documentType == DocumentType.Template;
				this.miListTypeVariable.Checked = documentType == DocumentType.Variable;
				this.miListTypeManaged.Checked = documentType == DocumentType.ManagedDoc;
				this.miListTypeTextVariable.Checked = documentType == DocumentType.TextVariable;
				break;
			}

			// IWForm hides the external items and their separator. Types that fall to default
			// return without touching them, so they keep whatever an earlier popup set.
			switch (this.GetSelectedDoc().GetDocumentType())
			{
			case DocumentType.IWForm:
				this.miListViewExternally.Visible = false;
				this.miListEditExternally.Visible = false;
				this.miListExternalSeparator.Visible = false;
				return;
			case DocumentType.HTML:
			case DocumentType.Template:
			case DocumentType.Variable:
				// For these types Shell is asked about a fixed name from
				// c57a6315d050c928.dd0a22b50fc46e2f, whereas the next group passes the document's
				// own name, so the file association of that name decides.
				this.miListViewExternally.Visible = Shell.CanOpen(c57a6315d050c928.dd0a22b50fc46e2f("", 532375456));
				this.miListEditExternally.Visible = Shell.CanEdit(c57a6315d050c928.dd0a22b50fc46e2f("", 491889252));
				break;
			case DocumentType.Binary:
			case DocumentType.Other:
			case DocumentType.ManagedDoc:
				this.miListViewExternally.Visible = Shell.CanOpen(this.GetSelectedDoc().GetName());
				this.miListEditExternally.Visible = Shell.CanEdit(this.GetSelectedDoc().GetName());
				break;
			default:
				return;
			}
			// The separator shows only when at least one external item is visible.
			this.miListExternalSeparator.Visible = this.miListViewExternally.Visible || this.miListEditExternally.Visible;
		}
		/// <summary>
		/// Uses the plain NewFolder1 name if the folder has no object with that name. Otherwise num
		/// counts up from 1 until GetObject finds no numbered candidate. The folder is then created
		/// on the server, added as a child of the selected tree node, and put into label edit so it
		/// can be renamed at once.
		/// </summary>
		private void miNewFolder_Click(object sender, EventArgs e)
		{
			string text = string.Format(Strings.NewFolder1, string.Empty);
			if (this.GetSelectedFolder().GetObject(text) != null)
			{
				int num = 1;
				while (this.GetSelectedFolder().GetObject(string.Format(Strings.NewFolderFmt1, c57a6315d050c928.dd0a22b50fc46e2f("", 534066505) + num.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 2006044556))) != null)
				{
					num++;
				}
				text = string.Format(Strings.NewFolder1, c57a6315d050c928.dd0a22b50fc46e2f("", 1521993326) + num.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 1399842688));
			}
			TreeNode treeNode = new TreeNode(text);
			ServerFolder serverFolder = this.GetSelectedFolder();
			// The node's Tag keeps the ServerFolder that CreateFolder returns, which ties the tree
			// node to its server object.
			treeNode.Tag = serverFolder.CreateFolder(text);
			this.EXTVList.SelectedNode.Nodes.Add(treeNode);
			treeNode.BeginEdit();
		}
		private void miRename_Click(object sender, EventArgs e)
		{
			// Renaming is off in layout mode; otherwise the first selected item goes into label
			// edit.
			if (!this.FLayout)
			{
				this.EXLVItems.SelectedItems[0].BeginEdit();
			}
		}
		/// <summary>
		/// Delete removes the selected documents, and F2 edits the first selected label only if
		/// something is selected. Ctrl+A selects every item. The first two set Handled so the list
		/// does no default processing of the key.
		/// </summary>
		private void EXLVItems_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.DeleteSelected();
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.F2)
			{
				if (this.EXLVItems.SelectedItems.Count > 0)
				{
					this.EXLVItems.SelectedItems[0].BeginEdit();
				}
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.A && e.Control)
			{
				foreach (ListViewItem listViewItem in this.EXLVItems.Items)
				{
					listViewItem.Selected = true;
				}
			}
		}
		/// <summary>
		/// In the tree, Delete removes the folder and F2 edits the selected node's label when one
		/// exists; both mark the key as handled.
		/// </summary>
		private void EXTVList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.DeleteFolder();
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.F2)
			{
				TreeNode selectedNode = ((System.Windows.Forms.TreeView)this.EXTVList).SelectedNode;
				if (selectedNode != null)
				{
					selectedNode.BeginEdit();
				}
				e.Handled = true;
			}
		}
		private void miSmallIcons_Click(object sender, EventArgs e)
		{
			this.SetView(View.SmallIcon);
		}
		private void miLargeIcons_Click(object sender, EventArgs e)
		{
			this.SetView(View.LargeIcon);
		}
		private void miList_Click(object sender, EventArgs e)
		{
			this.SetView(View.List);
		}
		private void miDetails_Click(object sender, EventArgs e)
		{
			this.SetView(View.Details);
		}
		/// <summary>
		/// A click on the column the current ListViewItemSorterDoc already sorts flips its
		/// direction. Any other column, or a missing sorter, starts ascending. For example, with
		/// column 2 ascending, clicking 2 gives descending and then clicking 3 gives ascending.
		/// </summary>
		private void EXLVItems_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			bool flag = true;
			ListViewItemSorterDoc sorter = this.EXLVItems.ListViewItemSorter as ListViewItemSorterDoc;
			if (sorter != null && sorter.Column == e.Column)
			{
				flag = !sorter.SortAsc;
			}
			// A fresh sorter is assigned on each click and Sort applies it at once.
			this.EXLVItems.ListViewItemSorter = new ListViewItemSorterDoc(e.Column, flag);
			this.EXLVItems.Sort();
		}
		private void miOptions_Click(object sender, EventArgs e)
		{
			new ApplicationOptionsForm().ShowDialog(this);
		}
		/// <summary>
		/// Without wizards, a dialog collects the name, short name and language. An existing name
		/// shows an error and creates nothing, and a created project becomes the selected one. With
		/// UseWizards set, the wizard runs instead.
		/// </summary>
		private void miNewProject_Click(object sender, EventArgs e)
		{
			if (!Singletons.UseWizards)
			{
				NewProjectForm newProjectForm = new NewProjectForm();
				if (newProjectForm.ShowDialog(this) == DialogResult.OK)
				{
					if (ServerLogic.ProjectExists(newProjectForm.ProjectName))
					{
						ShowErrorDialog(Strings.ProjectExists);
						return;
					}
					ServerProject serverProject = ServerLogic.CreateProject(newProjectForm.ProjectName, newProjectForm.ProjectShortName, newProjectForm.ProjectLanguage);
					// When CreateProject returns null, nothing more happens.
					if (serverProject != null)
					{
						this.ProjectSelected(serverProject);
						return;
					}
				}
			}
			else
			{
				NewProject.ShowWizard();
			}
		}
		private void miProjectProperties_Click(object sender, EventArgs e)
		{
			PropertiesForm.Show(this, this.GetProject());
		}
		private void miDeploymentLocations_Click(object sender, EventArgs e)
		{
			DeploymentLocationsForm.Show(this, this.GetProject());
		}
		/// <summary>
		/// Document commands need a selected document and folder commands need a selected folder.
		/// Rename is forced off afterwards in layout mode, overriding the chained assignment.
		/// </summary>
		private void miEditMenu_Popup(object sender, EventArgs e)
		{
			MenuItem menuItem = this.miEditOpen;
			MenuItem menuItem2 = this.miEditDocumentProperties;
			bool flag = this.GetSelectedDoc() != null;
			this.miEditDeleteDoc.Enabled = (this.miEditRename.Enabled = (this.miEditCopyIWSIdentifier.Enabled = flag));
			menuItem2.Enabled = flag;
			menuItem.Enabled = flag;
			this.miEditFolderProperties.Enabled = (this.miEditNewFolder.Enabled = (this.GetSelectedFolder() != null));
			if (this.FLayout)
			{
				this.miEditRename.Enabled = false;
			}
		}
		/// <summary>
		/// Project commands need a current project. The repository maintenance items are hidden
		/// when Logic is null, and nothing here shows them again.
		/// </summary>
		private void miServer_Popup(object sender, EventArgs e)
		{
			bool flag = this.GetProject() != null;
			this.miProjectProperties.Enabled = (this.miReplaceTemplate.Enabled = (this.miLanguages.Enabled = flag));
			this.miDeploymentLocations.Enabled = (this.miDeploy.Enabled = (this.miOpenStartPage.Enabled = flag));
			if (Logic == null)
			{
				this.miRelink.Visible = (this.miCheckConsistency.Visible = (this.miFixRepository.Visible = false));
			}
		}
		private void EXLVItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A document that has a row in the project tree gets its buttons enabled and its items
			// shown; otherwise the current folder's properties are shown.
			if (this.GetSelectedDoc() != null && ServerProject.GetProjectTreeDocumentRow(this.GetSelectedDoc().FPK) != null)
			{
				this.EnableDocButtons();
				this.ShowDocumentItems(this.GetSelectedDoc());
				return;
			}
			ServerFolder serverFolder = this.GetSelectedFolder();
			ShowFolderProperties(serverFolder);
		}
		/// <summary>
		/// Finds the language whose name equals the clicked item's text and passes that entry's
		/// key, parsed as an int, to AddDocItemToSelected. If nothing matches, nothing is added,
		/// and a non-numeric key makes int.Parse throw.
		/// </summary>
		private void miAddLanguage_Click(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;
			IWSStringDictionary languageList = this.GetProject().GetLanguageList();
			foreach (DictionaryEntry dictionaryEntry in languageList)
			{
				if (dictionaryEntry.Value.ToString() == menuItem.Text)
				{
					this.AddDocItemToSelected(int.Parse(dictionaryEntry.Key.ToString()));
					return;
				}
			}
		}
	}
}
