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
		private void ctxListItem_Popup(object sender, EventArgs e)
		{
			ServerDoc serverDoc = this.GetSelectedDoc();
			if (serverDoc == null)
			{
				this.aes.Visible = !this.FLayout;
				this.aav.Visible = false;
				this.abc.Visible = false;
				this.abe.Visible = !this.FLayout;
				this.e167453867487cbc.Visible = false;
				this.abv.Visible = true;
				this.b22d3fe6cf4d2f7f.Visible = false;
				this.ach.Visible = false;
				this.db505e92f5062ace.Visible = false;
				this.dd32b198f36aca62.Visible = !this.FLayout;
				this.adl.Visible = false;
				this.b909f15df18863a9.Visible = false;
				this.f7e16b0a291071f0.Visible = true;
				this.adu.Visible = false;
				this.aee.Visible = false;
				this.e4c6b550577e96fa.Visible = false;
				this.ab38d684a95d2f4b.Visible = false;
				this.aek.Visible = false;
				this.afp.Visible = false;
				this.afn.Visible = false;
				this.fe949b1d5215e88e.Visible = false;
				this.aef.Visible = false;
				return;
			}
			this.aes.Visible = false;
			this.aav.Visible = true;
			this.abc.Visible = !this.IsMultiSelect();
			this.abe.Visible = false;
			this.abv.Visible = false;
			this.e4c6b550577e96fa.Visible = this.FExternalEditors.IndexOf(this.GetSelectedDoc().GetDefaultDocItem()) != -1;
			this.ach.Visible = !this.IsMultiSelect() && !this.e4c6b550577e96fa.Visible;
			this.b22d3fe6cf4d2f7f.Visible = this.ach.Visible && this.GetSelectedDoc().GetDocumentType() != DocumentType.Other;
			this.adl.Visible = !this.IsMultiSelect();
			this.b909f15df18863a9.Visible = true;
			this.f7e16b0a291071f0.Visible = false;
			this.e167453867487cbc.Visible = true;
			this.afn.Visible = !this.FLayout;
			this.fe949b1d5215e88e.Visible = !this.FLayout;
			if (this.GetSelectedDoc().GetDefaultDocItem().LockedByName() != "")
			{
				this.aee.Visible = this.GetSelectedDoc().GetDefaultDocItem().LockedByName().ToLower() == ServerLogic.GetUserName().ToLower();
				this.aef.Visible = ServerLogic.GetIsDBAdmin() == 1;
			}
			else
			{
				this.aee.Visible = false;
				this.aef.Visible = false;
			}
			this.db505e92f5062ace.Visible = true;
			this.dd32b198f36aca62.Visible = false;
			this.adu.Visible = this.IsMultiSelect()
				|| this.GetSelectedDoc().GetDocumentType() == DocumentType.Folder
				|| this.GetSelectedDoc().GetDocumentType() == DocumentType.Project
				|| this.GetSelectedDoc().GetDocumentType() == DocumentType.Template;

			DocumentType documentType = this.GetSelectedDoc().GetDocumentType();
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
				this.adc.Checked = documentType == DocumentType.HTML;
				this.ade.Checked = documentType == DocumentType.IWForm;
				this.adf.Checked = documentType == DocumentType.Binary;
				this.adg.Checked = documentType == DocumentType.Other;
				this.e8498bde448e11e6.Checked = documentType == DocumentType.Template;
				this.dc98a32acde923ee.Checked = documentType == DocumentType.Variable;
				this.aet.Checked = documentType == DocumentType.ManagedDoc;
				this.f1ef6effc0d32448.Checked = documentType == DocumentType.TextVariable;
				break;
			}

			switch (this.GetSelectedDoc().GetDocumentType())
			{
			case DocumentType.IWForm:
				this.ab38d684a95d2f4b.Visible = false;
				this.aek.Visible = false;
				this.afp.Visible = false;
				return;
			case DocumentType.HTML:
			case DocumentType.Template:
			case DocumentType.Variable:
				this.ab38d684a95d2f4b.Visible = Shell.CanOpen(c57a6315d050c928.dd0a22b50fc46e2f("", 532375456));
				this.aek.Visible = Shell.CanEdit(c57a6315d050c928.dd0a22b50fc46e2f("", 491889252));
				break;
			case DocumentType.Binary:
			case DocumentType.Other:
			case DocumentType.ManagedDoc:
				this.ab38d684a95d2f4b.Visible = Shell.CanOpen(this.GetSelectedDoc().GetName());
				this.aek.Visible = Shell.CanEdit(this.GetSelectedDoc().GetName());
				break;
			default:
				return;
			}
			this.afp.Visible = this.ab38d684a95d2f4b.Visible || this.aek.Visible;
		}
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
			treeNode.Tag = serverFolder.CreateFolder(text);
			this.EXTVList.SelectedNode.Nodes.Add(treeNode);
			treeNode.BeginEdit();
		}
		private void miRename_Click(object sender, EventArgs e)
		{
			if (!this.FLayout)
			{
				this.EXLVItems.SelectedItems[0].BeginEdit();
			}
		}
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
		private void EXLVItems_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			bool flag = true;
			ListViewItemSorterDoc sorter = this.EXLVItems.ListViewItemSorter as ListViewItemSorterDoc;
			if (sorter != null && sorter.Column == e.Column)
			{
				flag = !sorter.SortAsc;
			}
			this.EXLVItems.ListViewItemSorter = new ListViewItemSorterDoc(e.Column, flag);
			this.EXLVItems.Sort();
		}
		private void miOptions_Click(object sender, EventArgs e)
		{
			new ApplicationOptionsForm().ShowDialog(this);
		}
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
			if (this.GetSelectedDoc() != null && ServerProject.GetProjectTreeDocumentRow(this.GetSelectedDoc().FPK) != null)
			{
				this.EnableDocButtons();
				this.ShowDocumentItems(this.GetSelectedDoc());
				return;
			}
			ServerFolder serverFolder = this.GetSelectedFolder();
			ShowFolderProperties(serverFolder);
		}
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
