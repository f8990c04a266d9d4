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
		private void ain(object sender, EventArgs e)
		{
			ServerDoc serverDoc = this.agy();
			if (serverDoc == null)
			{
				this.aes.Visible = !this.agj;
				this.aav.Visible = false;
				this.abc.Visible = false;
				this.abe.Visible = !this.agj;
				this.e167453867487cbc.Visible = false;
				this.abv.Visible = true;
				this.b22d3fe6cf4d2f7f.Visible = false;
				this.ach.Visible = false;
				this.db505e92f5062ace.Visible = false;
				this.dd32b198f36aca62.Visible = !this.agj;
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
			this.abc.Visible = !this.d3f71d0540fec2ad();
			this.abe.Visible = false;
			this.abv.Visible = false;
			this.e4c6b550577e96fa.Visible = this.FExternalEditors.IndexOf(this.agy().GetDefaultDocItem()) != -1;
			this.ach.Visible = !this.d3f71d0540fec2ad() && !this.e4c6b550577e96fa.Visible;
			this.b22d3fe6cf4d2f7f.Visible = this.ach.Visible && this.agy().GetDocumentType() != DocumentType.Other;
			this.adl.Visible = !this.d3f71d0540fec2ad();
			this.b909f15df18863a9.Visible = true;
			this.f7e16b0a291071f0.Visible = false;
			this.e167453867487cbc.Visible = true;
			this.afn.Visible = !this.agj;
			this.fe949b1d5215e88e.Visible = !this.agj;
			if (this.agy().GetDefaultDocItem().LockedByName() != "")
			{
				this.aee.Visible = this.agy().GetDefaultDocItem().LockedByName().ToLower() == ServerLogic.GetUserName().ToLower();
				this.aef.Visible = ServerLogic.GetIsDBAdmin() == 1;
			}
			else
			{
				this.aee.Visible = false;
				this.aef.Visible = false;
			}
			this.db505e92f5062ace.Visible = true;
			this.dd32b198f36aca62.Visible = false;
			this.adu.Visible = this.d3f71d0540fec2ad()
				|| this.agy().GetDocumentType() == DocumentType.Folder
				|| this.agy().GetDocumentType() == DocumentType.Project
				|| this.agy().GetDocumentType() == DocumentType.Template;

			DocumentType documentType = this.agy().GetDocumentType();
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

			switch (this.agy().GetDocumentType())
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
				this.ab38d684a95d2f4b.Visible = Shell.CanOpen(this.agy().GetName());
				this.aek.Visible = Shell.CanEdit(this.agy().GetName());
				break;
			default:
				return;
			}
			this.afp.Visible = this.ab38d684a95d2f4b.Visible || this.aek.Visible;
		}
		private void aio(object sender, EventArgs e)
		{
			string text = string.Format(Strings.NewFolder1, string.Empty);
			if (this.c3c33d550a651c43().GetObject(text) != null)
			{
				int num = 1;
				while (this.c3c33d550a651c43().GetObject(string.Format(Strings.NewFolderFmt1, c57a6315d050c928.dd0a22b50fc46e2f("", 534066505) + num.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 2006044556))) != null)
				{
					num++;
				}
				text = string.Format(Strings.NewFolder1, c57a6315d050c928.dd0a22b50fc46e2f("", 1521993326) + num.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 1399842688));
			}
			ListViewItem listViewItem = new ListViewItem(text);
			ServerFolder serverFolder = this.c3c33d550a651c43();
			ServerDoc serverDoc = serverFolder.CreateDoc(text, DocumentType.Folder);
			listViewItem.Tag = serverDoc;
			listViewItem.ImageIndex = 0;
			this.eb2ff4faeac3cdc5.Items.Add(listViewItem);
			this.ahj(listViewItem, serverDoc);
			listViewItem.BeginEdit();
		}
		private void e6e083129df5db7a(object sender, EventArgs e)
		{
			if (!this.agj)
			{
				this.eb2ff4faeac3cdc5.SelectedItems[0].BeginEdit();
			}
		}
		private void aip(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.ahx();
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.F2)
			{
				if (this.eb2ff4faeac3cdc5.SelectedItems.Count > 0)
				{
					this.eb2ff4faeac3cdc5.SelectedItems[0].BeginEdit();
				}
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.A && e.Control)
			{
				foreach (ListViewItem listViewItem in this.eb2ff4faeac3cdc5.Items)
				{
					listViewItem.Selected = true;
				}
			}
		}
		private void aiq(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				this.dccfcd7670a34f4c();
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.F2)
			{
				TreeNode selectedNode = ((System.Windows.Forms.TreeView)this.aba).SelectedNode;
				if (selectedNode != null)
				{
					selectedNode.BeginEdit();
				}
				e.Handled = true;
			}
		}
		private void air(object sender, EventArgs e)
		{
			this.aho(View.SmallIcon);
		}
		private void cebc1e60e169c240(object sender, EventArgs e)
		{
			this.aho(View.LargeIcon);
		}
		private void ais(object sender, EventArgs e)
		{
			this.aho(View.List);
		}
		private void ait(object sender, EventArgs e)
		{
			this.aho(View.Details);
		}
		private void ce11edebbdd0d326(object sender, ColumnClickEventArgs e)
		{
			bool flag = true;
			aa2b7f928d8e88be sorter = this.eb2ff4faeac3cdc5.ListViewItemSorter as aa2b7f928d8e88be;
			if (sorter != null && sorter.Column == e.Column)
			{
				flag = !sorter.SortAsc;
			}
			this.eb2ff4faeac3cdc5.ListViewItemSorter = new aa2b7f928d8e88be(e.Column, flag);
			this.eb2ff4faeac3cdc5.Sort();
		}
		private void a4b1aa8bafdfc4d7(object sender, EventArgs e)
		{
			new ApplicationOptionsForm().ShowDialog(this);
		}
		private void aiu(object sender, EventArgs e)
		{
			if (!eb5f2d62dade5d29.cac29985b70a828a)
			{
				NewProjectForm newProjectForm = new NewProjectForm();
				if (newProjectForm.ShowDialog(this) == DialogResult.OK)
				{
					if (ServerLogic.ProjectExists(newProjectForm.ProjectName))
					{
						this.ShowErrorDialog(Strings.ProjectExists);
						return;
					}
					ServerProject serverProject = ServerLogic.CreateProject(newProjectForm.ProjectName, newProjectForm.ProjectShortName, newProjectForm.ProjectLanguage);
					if (serverProject != null)
					{
						this.ahe(serverProject);
						return;
					}
				}
			}
			else
			{
				NewProject.ShowWizard();
			}
		}
		private void aiv(object sender, EventArgs e)
		{
			PropertiesForm.Show(this, this.d2ba7ccfb6f08a1b());
		}
		private void aiw(object sender, EventArgs e)
		{
			DeploymentLocationsForm.Show(this, this.d2ba7ccfb6f08a1b());
		}
		private void d7d215435c01b54f(object sender, EventArgs e)
		{
			MenuItem menuItem = this.abs;
			MenuItem menuItem2 = this.abt;
			bool flag = this.agy() != null;
			this.abu.Enabled = (this.f8fd7d11822a84cd.Enabled = (this.adr.Enabled = flag));
			menuItem2.Enabled = flag;
			menuItem.Enabled = flag;
			this.abj.Enabled = (this.a519c83cacc6d80c.Enabled = (this.c3c33d550a651c43() != null));
			if (this.agj)
			{
				this.f8fd7d11822a84cd.Enabled = false;
			}
		}
		private void aiy(object sender, EventArgs e)
		{
			bool flag = this.d2ba7ccfb6f08a1b() != null;
			this.abd.Enabled = (this.b023ae8577062ee1.Enabled = (this.abr.Enabled = flag));
			this.abq.Enabled = (this.adq.Enabled = (this.abn.Enabled = flag));
			if (agf == null)
			{
				this.abo.Visible = (this.abp.Visible = (this.ee907aa3ffc90838.Visible = false));
			}
		}
		private void c2a1140c2b784e34(object sender, EventArgs e)
		{
			if (this.agy() != null && ServerProject.GetProjectTreeDocumentRow(this.agy().FPK) != null)
			{
				this.ahf();
				this.dd6d0b4151d616ae(this.agy());
				return;
			}
			ServerFolder serverFolder = this.c3c33d550a651c43();
			this.ahl(serverFolder);
		}
		private void aiz(object sender, EventArgs e)
		{
			MenuItem menuItem = (MenuItem)sender;
			IWSStringDictionary languageList = this.d2ba7ccfb6f08a1b().GetLanguageList();
			foreach (DictionaryEntry dictionaryEntry in languageList)
			{
				if (dictionaryEntry.Value.ToString() == menuItem.Text)
				{
					this.ce0c8d96947b11c0(int.Parse(dictionaryEntry.Key.ToString()));
					return;
				}
			}
		}
	}
}
