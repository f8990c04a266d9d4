namespace Torrerix.IntraWeb.Studio
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  public partial class PropertiesForm
  {
    private System.Windows.Forms.Button btnNoTemplate;
    private System.Windows.Forms.Button btnParentTemplate;

    private static T Place<T>(T AControl, Control AParent, int X, int Y, int W, int H, string AText) where T : Control
    {
      AControl.Location = new Point(X, Y);
      AControl.Size = new Size(W, H);
      if (AText != null)
        AControl.Text = AText;
      AParent.Controls.Add(AControl);
      return AControl;
    }

    private static TabPage NewPage(string AName, string AText)
    {
      TabPage page = new TabPage(AText);
      page.Name = AName;
      return page;
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.tabControl = new TabControl();
      this.tabGeneral = NewPage("tabGeneral", "General");
      this.tabTemplate = NewPage("tabTemplate", "Template");
      this.tabProject = NewPage("tabProject", "Project");
      this.tabFolder = NewPage("tabFolder", "Folder");
      this.tabRss = NewPage("tabRss", "RSS");
      this.tabFolderOrder = NewPage("tabFolderOrder", "Folder order");
      this.tabDocOrder = NewPage("tabDocOrder", "Document order");
      this.tabDependencies = NewPage("tabDependencies", "Dependencies");
      this.tabReferences = NewPage("tabReferences", "References");
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Location = new Point(8, 8);
      this.tabControl.Size = new Size(384, 344);
      this.tabControl.Name = "tabControl";
      this.tabControl.TabPages.AddRange(new TabPage[] { tabGeneral, tabTemplate, tabProject, tabFolder, tabRss, tabFolderOrder, tabDocOrder, tabDependencies, tabReferences });
      this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
      // 
      // tabGeneral
      // 
      this.label1 = Place(new Label(), tabGeneral, 8, 12, 96, 16, "Location:");
      this.lblHttpRef = Place(new Label(), tabGeneral, 104, 12, 264, 16, "");
      this.label2 = Place(new Label(), tabGeneral, 8, 36, 96, 16, "Identifier:");
      this.lblIdentifier = Place(new Label(), tabGeneral, 104, 36, 264, 16, "");
      this.label3 = Place(new Label(), tabGeneral, 8, 60, 96, 16, "Size:");
      this.lblSize = Place(new Label(), tabGeneral, 104, 60, 264, 16, "");
      this.label5 = Place(new Label(), tabGeneral, 8, 84, 96, 16, "Last modified:");
      this.lblLastModified = Place(new Label(), tabGeneral, 104, 84, 264, 16, "");
      this.lblTitle = Place(new Label(), tabGeneral, 8, 112, 96, 16, "Title:");
      this.txtTitle = Place(new TextBox(), tabGeneral, 104, 108, 264, 20, "");
      this.label6 = Place(new Label(), tabGeneral, 8, 140, 96, 16, "Description:");
      this.txtDescription = Place(new TextBox(), tabGeneral, 104, 136, 264, 120, "");
      this.txtDescription.Multiline = true;
      this.txtDescription.ScrollBars = ScrollBars.Vertical;
      this.chkExcludeFromRss = Place(new CheckBox(), tabGeneral, 104, 264, 264, 20, "Exclude from the RSS feed");
      this.chkExcludeFromRss.Visible = false;
      // 
      // tabTemplate
      // 
      this.chkUseTemplate = Place(new CheckBox(), tabTemplate, 8, 8, 360, 20, "Use a template");
      this.chkUseTemplate.CheckedChanged += new EventHandler(this.chkUseTemplate_CheckedChanged);
      this.panelTemplate = Place(new Panel(), tabTemplate, 8, 32, 360, 56, null);
      this.panelTemplate.Enabled = false;
      this.label4 = Place(new Label(), panelTemplate, 0, 4, 96, 16, "Template:");
      this.txtTemplate = Place(new TextBox(), panelTemplate, 0, 24, 320, 20, "");
      this.txtTemplate.ReadOnly = true;
      this.btnPickTemplate = Place(new Button(), panelTemplate, 328, 23, 28, 22, "...");
      this.btnPickTemplate.Click += new EventHandler(this.btnPickTemplate_Click);
      this.lblCss = Place(new Label(), tabTemplate, 8, 100, 96, 16, "Style sheet:");
      this.txtCss = Place(new TextBox(), tabTemplate, 8, 120, 288, 20, "");
      this.txtCss.ReadOnly = true;
      this.btnPickCss = Place(new Button(), tabTemplate, 300, 119, 28, 22, "...");
      this.btnPickCss.Click += new EventHandler(this.btnPickCss_Click);
      this.btnClearCss = Place(new Button(), tabTemplate, 332, 119, 40, 22, "Clear");
      this.btnClearCss.Click += new EventHandler(this.btnClearCss_Click);
      // 
      // tabProject
      // 
      this.label7 = Place(new Label(), tabProject, 8, 12, 96, 16, "Name:");
      this.txtProjectName = Place(new TextBox(), tabProject, 104, 8, 264, 20, "");
      this.label9 = Place(new Label(), tabProject, 8, 40, 96, 16, "Short name:");
      this.txtShortName = Place(new TextBox(), tabProject, 104, 36, 264, 20, "");
      this.label8 = Place(new Label(), tabProject, 8, 68, 96, 16, "Description:");
      this.txtProjectDescription = Place(new TextBox(), tabProject, 104, 64, 264, 120, "");
      this.txtProjectDescription.Multiline = true;
      this.txtProjectDescription.ScrollBars = ScrollBars.Vertical;
      // 
      // tabFolder
      // 
      this.label13 = Place(new Label(), tabFolder, 8, 12, 96, 16, "URL:");
      this.lblUrl = Place(new Label(), tabFolder, 104, 12, 264, 16, "");
      this.label22 = Place(new Label(), tabFolder, 8, 36, 96, 16, "Identifier:");
      this.lblFolderTag = Place(new Label(), tabFolder, 104, 36, 264, 16, "");
      this.label11 = Place(new Label(), tabFolder, 8, 64, 96, 16, "Title:");
      this.txtFolderTitle = Place(new TextBox(), tabFolder, 104, 60, 264, 20, "");
      this.label12 = Place(new Label(), tabFolder, 8, 92, 96, 16, "Default template:");
      this.txtDefaultTemplate = Place(new TextBox(), tabFolder, 104, 88, 232, 20, "");
      this.txtDefaultTemplate.ReadOnly = true;
      this.btnPickDefaultTemplate = Place(new Button(), tabFolder, 340, 87, 28, 22, "...");
      this.btnPickDefaultTemplate.Click += new EventHandler(this.btnPickDefaultTemplate_Click);
      this.btnNoTemplate = Place(new Button(), tabFolder, 104, 114, 112, 22, "No template");
      this.btnNoTemplate.Click += new EventHandler(this.btnNoTemplate_Click);
      this.btnParentTemplate = Place(new Button(), tabFolder, 224, 114, 144, 22, "Use parent's setting");
      this.btnParentTemplate.Click += new EventHandler(this.btnParentTemplate_Click);
      this.label23 = Place(new Label(), tabFolder, 8, 148, 96, 16, "Default language:");
      this.cboLanguage = Place(new ComboBox(), tabFolder, 104, 144, 264, 21, null);
      this.cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
      this.chkExcludeFromIterators = Place(new CheckBox(), tabFolder, 104, 176, 264, 20, "Exclude from iterators");
      this.chkExcludeFromIterators.Visible = false;
      // 
      // tabRss
      // 
      this.chkDeployRss = Place(new CheckBox(), tabRss, 8, 8, 360, 20, "Deploy an RSS feed for this folder");
      this.chkDeployRss.CheckedChanged += new EventHandler(this.chkDeployRss_CheckedChanged);
      this.panelRss = Place(new Panel(), tabRss, 8, 32, 360, 200, null);
      this.panelRss.Enabled = false;
      this.label17 = Place(new Label(), panelRss, 0, 4, 96, 16, "Description:");
      this.txtRssDescription = Place(new TextBox(), panelRss, 0, 24, 360, 100, "");
      this.txtRssDescription.Multiline = true;
      this.chkLimitRssDocs = Place(new CheckBox(), panelRss, 0, 136, 200, 20, "Limit the number of documents:");
      this.chkLimitRssDocs.CheckedChanged += new EventHandler(this.chkLimitRssDocs_CheckedChanged);
      this.numRssDocs = Place(new NumericUpDown(), panelRss, 208, 136, 64, 20, null);
      this.numRssDocs.Minimum = 1;
      this.numRssDocs.Maximum = 10000;
      this.numRssDocs.Value = 20;
      this.numRssDocs.Enabled = false;
      this.label18 = Place(new Label(), panelRss, 280, 138, 80, 16, "documents");
      // 
      // tabFolderOrder
      // 
      this.chkCustomFolderOrder = Place(new CheckBox(), tabFolderOrder, 8, 8, 360, 20, "Custom folder order");
      this.chkCustomFolderOrder.CheckedChanged += new EventHandler(this.chkCustomFolderOrder_CheckedChanged);
      this.panelFolderOrder = Place(new Panel(), tabFolderOrder, 8, 32, 360, 272, null);
      this.panelFolderOrder.Enabled = false;
      this.label20 = Place(new Label(), panelFolderOrder, 0, 4, 280, 16, "Folders (Ctrl+Up/Down moves the selection):");
      this.lstFolders = Place(new ListBox(), panelFolderOrder, 0, 24, 280, 244, null);
      this.lstFolders.SelectionMode = SelectionMode.MultiExtended;
      this.lstFolders.KeyDown += new KeyEventHandler(this.lstFolders_KeyDown);
      this.btnFolderUp = Place(new Button(), panelFolderOrder, 288, 24, 72, 23, "Up");
      this.btnFolderUp.Click += new EventHandler(this.btnFolderUp_Click);
      this.btnFolderDown = Place(new Button(), panelFolderOrder, 288, 52, 72, 23, "Down");
      this.btnFolderDown.Click += new EventHandler(this.btnFolderDown_Click);
      // 
      // tabDocOrder
      // 
      this.chkCustomDocOrder = Place(new CheckBox(), tabDocOrder, 8, 8, 360, 20, "Custom document order");
      this.chkCustomDocOrder.CheckedChanged += new EventHandler(this.chkCustomDocOrder_CheckedChanged);
      this.panelDocOrder = Place(new Panel(), tabDocOrder, 8, 32, 360, 272, null);
      this.panelDocOrder.Enabled = false;
      this.label21 = Place(new Label(), panelDocOrder, 0, 4, 280, 16, "Documents (Ctrl+Up/Down moves the selection):");
      this.lstDocs = Place(new ListBox(), panelDocOrder, 0, 24, 280, 244, null);
      this.lstDocs.SelectionMode = SelectionMode.MultiExtended;
      this.lstDocs.KeyDown += new KeyEventHandler(this.lstDocs_KeyDown);
      this.btnDocUp = Place(new Button(), panelDocOrder, 288, 24, 72, 23, "Up");
      this.btnDocUp.Click += new EventHandler(this.btnDocUp_Click);
      this.btnDocDown = Place(new Button(), panelDocOrder, 288, 52, 72, 23, "Down");
      this.btnDocDown.Click += new EventHandler(this.btnDocDown_Click);
      this.btnSortDocs = Place(new Button(), panelDocOrder, 288, 88, 72, 23, "Sort");
      this.btnSortDocs.Click += new EventHandler(this.btnSortDocs_Click);
      // 
      // tabDependencies
      // 
      this.label14 = Place(new Label(), tabDependencies, 8, 8, 360, 16, "Documents this one depends on:");
      this.chkListDependencies = Place(new CheckedListBox(), tabDependencies, 8, 28, 360, 276, null);
      // 
      // tabReferences
      // 
      this.label15 = Place(new Label(), tabReferences, 8, 8, 360, 16, "References:");
      this.lstReferences = Place(new ListBox(), tabReferences, 8, 28, 360, 124, null);
      this.label16 = Place(new Label(), tabReferences, 8, 160, 360, 16, "Referenced by:");
      this.lstReferencedBy = Place(new ListBox(), tabReferences, 8, 180, 360, 124, null);
      // 
      // button1 (OK) / button2 (Cancel)
      // 
      this.button1 = Place(new Button(), this, 232, 360, 75, 23, "OK");
      this.button1.Click += new EventHandler(this.btnOK_Click);
      this.button2 = Place(new Button(), this, 316, 360, 75, 23, "Cancel");
      this.button2.DialogResult = DialogResult.Cancel;
      // 
      // PropertiesForm
      // 
      this.AcceptButton = this.button1;
      this.CancelButton = this.button2;
      this.ClientSize = new Size(400, 392);
      this.Controls.Add(this.tabControl);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PropertiesForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Properties";
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Folder ordering only: the folder and document order pages of a folder.
    /// </summary>
    public static void ShowReorderPage(Form AParent, ServerFolder AFolder)
    {
      PropertiesForm f = new PropertiesForm(AFolder);
      f.project = AFolder.Project;
      f.chkCustomFolderOrder.Checked = !AFolder.GetFolderOrderAlphabetical();
      f.chkCustomDocOrder.Checked = !AFolder.GetFileOrderAlphabetical();
      f.docOrderChanged = false;
      f.folderOrderChanged = false;

      f.tabControl.TabPages.Clear();
      f.tabControl.TabPages.Add(f.tabDocOrder);
      f.tabControl.TabPages.Add(f.tabFolderOrder);
      f.tabControl.SelectedTab = f.tabDocOrder;
      f.tabControl_SelectedIndexChanged(null, null);

      if (f.ShowDialog(AParent) != DialogResult.OK)
        return;

      if (f.chkCustomDocOrder.Checked == AFolder.GetFileOrderAlphabetical())
        AFolder.SetFilesOrderAlphabetical(!f.chkCustomDocOrder.Checked);
      if (f.docOrderChanged && f.chkCustomDocOrder.Checked)
        AFolder.SetDocumentOrder(f.OrderOf(f.lstDocs));

      if (f.chkCustomFolderOrder.Checked == AFolder.GetFolderOrderAlphabetical())
        AFolder.SetFolderOrderAlphabetical(!f.chkCustomFolderOrder.Checked);
      if (f.folderOrderChanged && f.chkCustomFolderOrder.Checked)
      {
        f.tabControl.SelectedTab = f.tabFolderOrder;
        f.tabControl_SelectedIndexChanged(null, null);
        AFolder.SetFolderOrder(f.OrderOf(f.lstFolders));
      }
    }

    private int[] OrderOf(ListBox AList)
    {
      int[] keys = new int[AList.Items.Count];
      for (int i = 0; i < keys.Length; i++)
        keys[i] = ((ServerObjectOrderWrapper)AList.Items[i]).FPK;
      return keys;
    }
  }
}
