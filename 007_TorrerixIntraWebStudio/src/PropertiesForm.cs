/*
 * Shows one modal properties dialog for a project, a folder, a document or a document item,
 * choosing which tab pages appear and filling their controls from the server objects. Each static
 * Show overload builds the form, loads values, calls ShowDialog and writes values back only when
 * the result is OK, mostly only those that differ from the stored ones. While the dialog is open,
 * the event handlers keep shared fields in step with the controls. templateFPK and cssFPK hold the
 * chosen template and stylesheet keys, and two flags record whether the folder or document order
 * lists were changed. The order lists are built on demand when their tab is selected.
 */
namespace Torrerix.IntraWeb.Studio
{
  using System;
  using System.Drawing;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Torrerix.IntraWeb.Studio.DB.Logic;

  ////////////////////////////////////////////////////////////////////////////////

  public partial class PropertiesForm : Torrerix.Base.FormTemplateDialog
  { 
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabGeneral;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TabPage tabTemplate;
    private System.Windows.Forms.CheckBox chkUseTemplate;
    private System.Windows.Forms.Panel panelTemplate;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lblSize;
    private System.Windows.Forms.Label lblLastModified;
    private System.Windows.Forms.Label lblIdentifier;
    private System.Windows.Forms.Label lblHttpRef;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.TextBox txtDescription;
    private System.Windows.Forms.TabPage tabProject;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtProjectDescription;
    private System.Windows.Forms.TextBox txtProjectName;
    private System.Windows.Forms.TextBox txtTemplate;
    private System.Windows.Forms.Button btnPickTemplate;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.TextBox txtTitle;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox txtShortName;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.TabPage tabFolder;
    private System.Windows.Forms.TextBox txtFolderTitle;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Button btnPickDefaultTemplate;
    private System.Windows.Forms.TextBox txtDefaultTemplate;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label lblUrl;
    private System.Windows.Forms.TabPage tabDependencies;
    private System.Windows.Forms.CheckedListBox chkListDependencies;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.TabPage tabReferences;
    private System.Windows.Forms.ListBox lstReferences;
    private System.Windows.Forms.ListBox lstReferencedBy;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Panel panelRss;
    private System.Windows.Forms.CheckBox chkDeployRss;
    private System.Windows.Forms.TextBox txtRssDescription;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.NumericUpDown numRssDocs;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.TabPage tabRss;
    private System.Windows.Forms.TabPage tabDocOrder;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.CheckBox chkExcludeFromRss;
    private System.Windows.Forms.TabPage tabFolderOrder;
    private System.Windows.Forms.CheckBox chkCustomFolderOrder;
    private System.Windows.Forms.Panel panelFolderOrder;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Button btnFolderUp;
    private System.Windows.Forms.Button btnFolderDown;
    private System.Windows.Forms.ListBox lstFolders;
    private System.Windows.Forms.Panel panelDocOrder;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Button btnDocUp;
    private System.Windows.Forms.Button btnDocDown;
    private System.Windows.Forms.ListBox lstDocs;
    private System.Windows.Forms.CheckBox chkCustomDocOrder;
    private System.Windows.Forms.Button btnSortDocs;
    private System.Windows.Forms.CheckBox chkLimitRssDocs;
    private System.Windows.Forms.CheckBox checkBox2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button button5;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label lblFolderTag;
    private System.Windows.Forms.CheckBox chkExcludeFromIterators;
    private System.Windows.Forms.Button btnPickCss;
    private System.Windows.Forms.TextBox txtCss;
    private System.Windows.Forms.Label lblCss;
    private System.Windows.Forms.Button btnClearCss;
    private System.Windows.Forms.ComboBox cboLanguage;
    private System.Windows.Forms.Label label23;

    /// <summary>
    /// Project whose key is handed to the template and file pickers; every Show overload sets it
    /// right after construction.
    /// </summary>
    private ServerProject project;
    /// <summary>
    /// Folder whose subfolders and documents fill the order tabs and receive the order settings.
    /// The project dialog sets it to the folder returned by the project's GetFolders, and the
    /// folder constructor sets it directly. While it is null, the order tabs stay empty.
    /// </summary>
    private ServerFolder folder;
    /// <summary>
    /// Set only by the document constructor; together with docItem it decides where the dependency
    /// and reference lists are read from.
    /// </summary>
    private ServerDoc doc;
    private ServerDocItem docItem;
    /// <summary>
    /// Template choice. -1 means inherit the parent folder setting or, on the template tab, that no
    /// template has been picked yet. 0 means no template. Any other value is the key of the chosen
    /// template document.
    /// </summary>
    private int templateFPK;
    /// <summary>
    /// Stylesheet choice for the document dialog. -2 keeps the current stylesheet, -1 clears it,
    /// and other values are the key of a picked file. It starts at 0, so a document without a
    /// stylesheet gets SetCSS(0) on OK.
    /// </summary>
    private int cssFPK;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Set when the document list is moved, sorted or switched to custom order. The list is written
    /// back only when this flag and the custom-order box are both true.
    /// </summary>
    bool docOrderChanged = false;
    /// <summary>
    /// Same role as docOrderChanged, for the subfolder list and the custom folder order box.
    /// </summary>
    bool folderOrderChanged = false;


    /// <summary>
    /// Used by the project dialog, which assigns project and folder after construction.
    /// </summary>
    public PropertiesForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Keeping the folder lets the order tabs load its subfolders and documents the first time they
    /// are shown.
    /// </summary>
    public PropertiesForm(ServerFolder AFolder)
    {
      InitializeComponent();
      folder = AFolder;
    }

    /// <summary>
    /// The stored document feeds the dependency and reference tabs when they are selected.
    /// </summary>
    public PropertiesForm(ServerDoc AFile)
    {
      InitializeComponent();
      doc = AFile;
    }
      
    /// <summary>
    /// With an item, the reference tabs read partly from the item and partly from its parent
    /// document.
    /// </summary>
    public PropertiesForm(ServerDocItem AFile)
    {
      InitializeComponent();
      docItem = AFile;
    }


    /// <summary>
    /// Disposes the designer container only on an explicit dispose, then lets the base form release
    /// its own resources.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }



    /// <summary>
    /// Project Settings
    /// </summary>
    public static void Show(Form AParent, ServerProject AProject)
    {
      // The project dialog edits the project itself together with the folder returned by
      // GetFolders, so it shows the project, folder, RSS and both order tabs.
      PropertiesForm f = new PropertiesForm();
      
      f.project = AProject;
      f.folder = AProject.GetFolders();

      // The boxes mean custom order while the stored flags mean alphabetical, hence the negation.
      // The handlers for these boxes also set the change flags, which is why those flags are reset
      // below.
      f.chkCustomFolderOrder.Checked = !f.folder.GetFolderOrderAlphabetical();
      f.chkCustomDocOrder.Checked = !f.folder.GetFileOrderAlphabetical();
      // Builds the folder tag shown to the user from the folder key followed by fixed text.
      f.lblFolderTag.Text = "{%URL.FOLDER." + f.folder.FPK + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 558570245)); 

      f.txtProjectName.Text = AProject.GetName();
      f.txtShortName.Text = AProject.GetShortName();

      // Clearing first drops every designer tab, so only the pages added here appear, in this
      // order.
      f.tabControl.TabPages.Clear();
      f.tabControl.TabPages.Add(f.tabProject);
      f.tabControl.TabPages.Add(f.tabFolder);
      f.tabControl.TabPages.Add(f.tabRss);
      f.tabControl.TabPages.Add(f.tabFolderOrder);
      f.tabControl.TabPages.Add(f.tabDocOrder);

      f.txtProjectDescription.Text = AProject.GetDescription();
      f.lblUrl.Text = "{%URL.PROJECT}";
      
      f.txtFolderTitle.Text = AProject.GetFolders().GetTitle(); 
      
      if (AProject.GetFolders().GetDefaultTemplate() != null)
      {
        ServerDoc Template;
        Template = AProject.GetFolders().GetDefaultTemplate();

        // A template from this project is shown by its HTTP reference alone. One from another
        // project is prefixed with that project's name and fixed separator text.
        if (AProject.FPK == Template.Project.FPK)
          f.txtDefaultTemplate.Text = Template.GetHTTPRef();
        else
          f.txtDefaultTemplate.Text = Template.Project.GetName() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 510681272)) + Template.GetHTTPRef();

        f.templateFPK = Template.FPK;
      }
      else
      {
        f.templateFPK = 0;
        f.txtDefaultTemplate.Text = "- No Template Selected -";
      }

      f.chkDeployRss.Checked = f.folder.GetDeployRSS();
      f.txtRssDescription.Text = f.folder.GetRSSDescription();

      // A stored count of 0 means no limit. In that case the box is unchecked, and the number
      // shows 20 so it holds a usable value if the limit is turned on later.
      if (f.folder.GetRSSDocsToDeploy() == 0)
      {
        f.numRssDocs.Value = 20;
        f.chkLimitRssDocs.Checked = false;
      }
      else
      {
        f.numRssDocs.Value = f.folder.GetRSSDocsToDeploy();
        f.chkLimitRssDocs.Checked = true;
      }

      // the boxes set above change no order: only the order tabs do
      f.docOrderChanged = false;
      f.folderOrderChanged = false;

      // Nothing is written unless the user confirms. Names, description and title are set only
      // when changed, while the template and RSS settings are always written.
      if (f.ShowDialog(AParent) == DialogResult.OK)
      {
        if (f.txtProjectName.Text != AProject.GetName())
          AProject.SetName(f.txtProjectName.Text);

        if (f.txtShortName.Text != AProject.GetShortName())
          AProject.SetShortName(f.txtShortName.Text);

        if (f.txtProjectDescription.Text != AProject.GetDescription())
          AProject.SetDescription(f.txtProjectDescription.Text);

        if (f.txtFolderTitle.Text != AProject.GetFolders().GetTitle())
          AProject.GetFolders().SetTitle(f.txtFolderTitle.Text); 

        AProject.GetFolders().SetDefaultTemplate(f.templateFPK);

        // An unchecked limit stores 0, the same no-limit value the load step reads back; a checked
        // limit of 35 stores 35.
        int pages = 0;
        if (f.chkLimitRssDocs.Checked) 
          pages = decimal.ToInt32(f.numRssDocs.Value);
          
        AProject.GetFolders().SetRSS(f.chkDeployRss.Checked, f.txtRssDescription.Text, pages);

        // When box and flag agree they are opposites, so equality means the user changed the box.
        // For example, stored alphabetical true with custom checked writes alphabetical false.
        // This runs before the custom order itself is saved.
        if (f.chkCustomDocOrder.Checked == f.folder.GetFileOrderAlphabetical())
        {
          f.folder.SetFilesOrderAlphabetical(!f.chkCustomDocOrder.Checked);
        }

        // The list holds wrappers, and their keys read top to bottom become the new order. The
        // save is skipped when the list was never moved, sorted or switched to custom order.
        if (f.docOrderChanged && f.chkCustomDocOrder.Checked)
        {
          ArrayList items = new ArrayList();

          for (int i = 0; i < f.lstDocs.Items.Count; i++)
          {
              items.Add(((ServerObjectOrderWrapper)f.lstDocs.Items[i]).FPK);
          }

          f.folder.SetDocumentOrder((int[])items.ToArray(typeof(int)));
        }

        // Same equality test as for documents, applied to the folder order flag.
        if (f.chkCustomFolderOrder.Checked == f.folder.GetFolderOrderAlphabetical())
        {
          f.folder.SetFolderOrderAlphabetical(!f.chkCustomFolderOrder.Checked);
        }

        if (f.folderOrderChanged && f.chkCustomFolderOrder.Checked)
        {
          ArrayList items = new ArrayList();

          for (int i = 0; i < f.lstFolders.Items.Count; i++)
          {
              items.Add(((ServerObjectOrderWrapper)f.lstFolders.Items[i]).FPK);
          }

          f.folder.SetFolderOrder((int[])items.ToArray(typeof(int)));
        }
      }
    }



    /// <summary>
    /// Folder Settings
    /// </summary>
    public static void Show(Form AParent, ServerFolder AFolder, ServerProject AProject)
    {
      
      // The folder dialog has no project tab, so the OK handler skips the project-name checks. It
      // adds the exclude-from-iterators box and the language choice.
      PropertiesForm f = new PropertiesForm(AFolder);

      f.project = AProject;
      // The URL label shows the folder's HTTP reference here, instead of the project tag used in
      // the project dialog.
      f.lblUrl.Text = AFolder.GetHTTPRef();;
      f.chkCustomFolderOrder.Checked = !AFolder.GetFolderOrderAlphabetical();
      f.chkCustomDocOrder.Checked = !AFolder.GetFileOrderAlphabetical();
      f.lblFolderTag.Text = "{%URL.FOLDER." + f.folder.FPK + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 874413760)); 

      f.tabControl.TabPages.Clear();
      f.tabControl.TabPages.Add(f.tabFolder);
      f.tabControl.TabPages.Add(f.tabRss);
      f.tabControl.TabPages.Add(f.tabFolderOrder);
      f.tabControl.TabPages.Add(f.tabDocOrder);

      f.txtFolderTitle.Text = AFolder.GetTitle();
      f.chkExcludeFromIterators.Visible = true;
      f.chkExcludeFromIterators.Checked = AFolder.GetExcludeFromIterators();

      // The folder's template state maps to templateFPK: -1 to inherit from the parent, 0 for
      // none, or the key of its own template. The parent check is tested first.
      if (AFolder.UseParentTemplate())
      {
        f.templateFPK = -1;
        f.txtDefaultTemplate.Text = "- Use Parent Folder Setting -";
      }
      else if (AFolder.GetDefaultTemplate() == null)
      {
        f.templateFPK = 0;
        f.txtDefaultTemplate.Text = "- No Template Selected -";
      }
      else
      {
        ServerDoc Template = AFolder.GetDefaultTemplate();

        if (AProject.FPK == Template.Project.FPK)
          f.txtDefaultTemplate.Text = Template.GetHTTPRef();
        else
          f.txtDefaultTemplate.Text = Template.Project.GetName() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1129454506)) + Template.GetHTTPRef();

        f.templateFPK = Template.FPK;
      }

      // The combo is filled with the project's language names. The folder's stored language key is
      // turned into its display name to preselect it.
      IWSStringDictionary Languages = AProject.GetLanguageList();
      Languages.AddToComboBox(f.cboLanguage);
      f.cboLanguage.Text = Languages.GetValueByKey(AFolder.GetDefaultLanguage());
      
      f.chkDeployRss.Checked = f.folder.GetDeployRSS();
    
      f.txtRssDescription.Text = f.folder.GetRSSDescription();

      if (f.folder.GetRSSDocsToDeploy() == 0)
      {
        f.numRssDocs.Value = new decimal(20);
        f.chkLimitRssDocs.Checked = false;
      }
      else
      {
        f.numRssDocs.Value = f.folder.GetRSSDocsToDeploy();
        f.chkLimitRssDocs.Checked = true;
      }
      


      // the boxes set above change no order: only the order tabs do
      f.docOrderChanged = false;
      f.folderOrderChanged = false;

      if (f.ShowDialog(AParent) == DialogResult.OK)
      {
        if (f.txtFolderTitle.Text != AFolder.GetTitle())
          AFolder.SetTitle(f.txtFolderTitle.Text); 

        if (f.chkExcludeFromIterators.Checked != AFolder.GetExcludeFromIterators())
          AFolder.SetExcludeFromIterators(f.chkExcludeFromIterators.Checked);

        // Always written, so -1 keeps or restores inheritance and 0 clears the template.
        AFolder.SetDefaultTemplate(f.templateFPK);

        int pages = 0;
        if (f.chkLimitRssDocs.Checked) 
          pages = decimal.ToInt32(f.numRssDocs.Value);

        AFolder.SetRSS(f.chkDeployRss.Checked, f.txtRssDescription.Text, pages);
        
     
        if (f.chkCustomDocOrder.Checked == f.folder.GetFileOrderAlphabetical())
        {
          f.folder.SetFilesOrderAlphabetical(!f.chkCustomDocOrder.Checked);
        }

        if (f.docOrderChanged && f.chkCustomDocOrder.Checked)
        {
          ArrayList items = new ArrayList();

          for (int i = 0; i < f.lstDocs.Items.Count; i++)
          {
              items.Add(((ServerObjectOrderWrapper)f.lstDocs.Items[i]).FPK);
          }

          f.folder.SetDocumentOrder((int[])items.ToArray(typeof(int)));
        }
        
        if (f.chkCustomFolderOrder.Checked == f.folder.GetFolderOrderAlphabetical())
        {
          f.folder.SetFolderOrderAlphabetical(!f.chkCustomFolderOrder.Checked);
        }

        if (f.folderOrderChanged && f.chkCustomFolderOrder.Checked)
        {
          ArrayList items = new ArrayList();

          for (int i = 0; i < f.lstFolders.Items.Count; i++)
          {
              items.Add(((ServerObjectOrderWrapper)f.lstFolders.Items[i]).FPK);
          }

          f.folder.SetFolderOrder((int[])items.ToArray(typeof(int)));
        }

        // The selected display name is mapped back to its key, which is converted to text and
        // parsed as an integer. The folder is updated only when that key differs from the stored
        // one.
        int NewLanguage = int.Parse(Languages.GetKeyByValue(f.cboLanguage.Text).ToString());
        if (NewLanguage != AFolder.GetDefaultLanguage())
        {
          AFolder.SetDefaultLanguage(NewLanguage); 
        }
      }


    }

    
    
    /// <summary>
    /// Doc Settings
    /// </summary>
    public static void Show(Form AParent, ServerDoc ADoc, ServerProject AProject)
    {
      // The document dialog always shows the General tab. It adds the template tab for HTML,
      // managed and template documents, and the references tab for every type except variables.
      PropertiesForm f = new PropertiesForm(ADoc);
      f.project = AProject;

      f.tabControl.TabPages.Clear();
      f.tabControl.TabPages.Add(f.tabGeneral);

      // Date and size come from the document's default item, and so do the title and template.
      ServerDocItem di = ADoc.GetDefaultDocItem();
                     
      f.lblHttpRef.Text = ADoc.GetHTTPRef();
      f.lblIdentifier.Text = ADoc.GetIWSIdentifier();
      f.txtDescription.Text = ADoc.GetDescription();
      f.lblLastModified.Text = di.GetLastModifiedDate().ToString();
      f.ShowSize(di.GetSize());

      // Only these three types carry templates and stylesheets; for every other type the
      // stylesheet controls are hidden.
      if (ADoc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML ||
          ADoc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc ||
          ADoc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.Template)  
      {
        // Template documents get no title or RSS setting here, and the save step skips those
        // settings for them as well.
        if (ADoc.GetDocumentType() != Torrerix.IntraWeb.Studio.WebService.DocumentType.Template)
        {
          f.chkExcludeFromRss.Visible = true;
          f.chkExcludeFromRss.Checked = !ADoc.GetIncludeInRSSFeed();
          f.txtTitle.Text = di.GetTitle();
        }

        // In a multi-language project the title label and box are hidden.
        if (AProject.GetIsMultiLanguage())
        {
          f.lblTitle.Visible = false;
          f.txtTitle.Visible = false;
        }

        // With a template assigned, the use-template box is checked and templateFPK takes the
        // template's key; otherwise templateFPK stays 0.
        if (di.GetTemplate() != null) 
        {
          f.chkUseTemplate.Checked = true;

          ServerDoc m = di.GetTemplate();

          if (AProject.FPK == m.Project.FPK)
            f.txtTemplate.Text = m.GetHTTPRef();
          else
            f.txtTemplate.Text = m.Project.GetName() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 564290889)) + m.GetHTTPRef();
          
          f.templateFPK = m.FPK;
        }

        if (ADoc.GetCSS() != null)
        {
          f.txtCss.Text = ADoc.GetCSS().GetHTTPRef();
          // -2 marks the stylesheet as kept, so unless the user picks or clears one, the save step
          // leaves the stored stylesheet alone.
          f.cssFPK = -2;
        }

        f.tabControl.TabPages.Add(f.tabTemplate);
      }
      else
      {
        f.lblCss.Visible = false;
        f.txtCss.Visible = false;
        f.btnPickCss.Visible = false;
        f.btnClearCss.Visible = false;
      }

      if (ADoc.GetDocumentType() != Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable)
        f.tabControl.TabPages.Add(f.tabReferences);
     
      if (f.ShowDialog(AParent) == DialogResult.OK)
      {
        if (f.txtDescription.Text != ADoc.GetDescription())
          ADoc.SetDescription(f.txtDescription.Text);

        if (ADoc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML ||
            ADoc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc ||
            ADoc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.Template)  
        {
          // When the box is checked, the template is looked up by key in the project; when it is
          // unchecked, the template is removed.
          if (f.chkUseTemplate.Checked)
            ADoc.SetTemplate(AProject.GetTemplate(f.templateFPK));
          else
            ADoc.SetTemplate(null);

          // Writes -1 for cleared, a picked key, or the initial 0, and skips only the -2 keep
          // marker.
          if (f.cssFPK >= -1)
            ADoc.SetCSS(f.cssFPK);

          if (ADoc.GetDocumentType() != Torrerix.IntraWeb.Studio.WebService.DocumentType.Template)
          {
            if (di.GetTitle() != f.txtTitle.Text)
              di.SetTitle(f.txtTitle.Text);

            // The box means exclude while the stored flag means include, so equality means the
            // user changed it.
            if (f.chkExcludeFromRss.Checked == ADoc.GetIncludeInRSSFeed())
              ADoc.SetIncludeInRSSFeed(!f.chkExcludeFromRss.Checked);
          }
        }
      }
       
    }



    /// <summary>
    /// Doc Item Settings
    /// </summary>
    public static void Show(Form AParent, ServerDocItem ADocItem, ServerProject AProject)
    { 
      // The document item dialog shows the parent document's reference, identifier and description
      // next to the item's own date, size and title.
      PropertiesForm f = new PropertiesForm(ADocItem);
      f.project = AProject;

      // Tabs
      f.tabControl.TabPages.Clear();
      f.tabControl.TabPages.Add(f.tabGeneral);

      // common
      f.lblHttpRef.Text = ADocItem.Doc().GetHTTPRef();
      f.lblIdentifier.Text = ADocItem.Doc().GetIWSIdentifier();;
      f.lblLastModified.Text = ADocItem.GetLastModifiedDate().ToString();
      
      // Size
      f.ShowSize(ADocItem.GetSize());
      // The description belongs to the parent document, so it is shown here but cannot be edited.
      f.txtDescription.Enabled = false;
      f.txtDescription.Text = ADocItem.Doc().GetDescription();
      f.txtTitle.Text = ADocItem.GetTitle();

      // Document Info
      if (ADocItem.Doc().GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML ||
          ADocItem.Doc().GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc) 
      {
        f.txtTitle.Text = ADocItem.GetTitle();
        // The exclude box reflects the parent document, and a change to it is saved to that
        // document.
        f.chkExcludeFromRss.Checked = !ADocItem.Doc().GetIncludeInRSSFeed();

        if (ADocItem.GetTemplate() != null)
        {
          f.chkUseTemplate.Checked = true;

          ServerDoc TmpDoc = ADocItem.GetTemplate();

          if (AProject.FPK == TmpDoc.Project.FPK)
            f.txtTemplate.Text = TmpDoc.GetHTTPRef();
          else
            f.txtTemplate.Text = TmpDoc.Project.GetName() + string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1435424560)) + TmpDoc.GetHTTPRef();

          f.templateFPK = TmpDoc.FPK;
        }
        else
          f.chkUseTemplate.Checked = false;

        // The template tab is offered only for HTML and managed documents here, not for template
        // documents.
        f.tabControl.TabPages.Add(f.tabTemplate);
      }

      if (ADocItem.Doc().GetDocumentType() != Torrerix.IntraWeb.Studio.WebService.DocumentType.Variable)
        f.tabControl.TabPages.Add(f.tabReferences);
        
      if (f.ShowDialog(AParent) == DialogResult.OK)
      {
        if (ADocItem.Doc().GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML || 
            ADocItem.Doc().GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc)
        {
          if (ADocItem.GetTitle() != f.txtTitle.Text)
            ADocItem.SetTitle(f.txtTitle.Text);;
             
          // Title changes go to the item, while template and RSS changes go to the item's parent
          // document.
          if (f.chkUseTemplate.Checked)
            ADocItem.Doc().SetTemplate(AProject.GetTemplate(f.templateFPK));
          else
            ADocItem.Doc().SetTemplate(null);

          if (f.chkExcludeFromRss.Checked == ADocItem.Doc().GetIncludeInRSSFeed())
            ADocItem.Doc().SetIncludeInRSSFeed(!f.chkExcludeFromRss.Checked);
        
        }


      }
    

    }






     

    #region Eventos
    /// <summary>
    /// Runs its checks in order and sets DialogResult only when all of them pass, which closes the
    /// modal dialog. A failed check shows a message and leaves the dialog open.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // With the template box checked, -1 means no template has been picked yet, so the dialog
      // refuses to close.
      if (chkUseTemplate.Checked && templateFPK == -1)
      {
        MessageBox.Show(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 25941177)));
        return;
      }

      // The name checks apply only when the project tab is present, that is, in the project
      // dialog; other dialogs accept at once. Empty names are reported before the character
      // checks.
      if (tabControl.TabPages.IndexOf(tabProject) < 0)
        DialogResult = DialogResult.OK;
      else if (txtProjectName.Text == "")
        MessageBox.Show(this, string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2146722986)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      else if (txtShortName.Text == "") 
        MessageBox.Show(this, string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2012227235)), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      else if (!ServerLogic.IsValidProjectName(txtProjectName.Text))
        MessageBox.Show(this, "The project name contains illegal characters.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      else if (!ServerLogic.IsValidShortProjectName(txtShortName.Text))
        MessageBox.Show(this, "The short project name contains illegal characters.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      else
      {
        DialogResult = DialogResult.OK;
      }

    }

    /// <summary>
    /// Enables the template picker only while the box is checked. Unchecking forgets the choice by
    /// setting templateFPK to -1 and clearing the text, so checking the box again requires a new
    /// pick before OK.
    /// </summary>
    private void chkUseTemplate_CheckedChanged(object sender, System.EventArgs e)
    {
      panelTemplate.Enabled = chkUseTemplate.Checked;
      
      if (!chkUseTemplate.Checked)
      {
        templateFPK = -1;
        txtTemplate.Text = "";
      }
        
    }

    private void btnPickTemplate_Click(object sender, System.EventArgs e)
    {
        // The current choice is passed to the picker. A result of -1 is treated as no pick and
        // keeps the existing choice.
        int FPK = ExternalTemplatePicker.PickTemplate(this, project.FPK, templateFPK);
      if (FPK != -1)
      {
        txtTemplate.Text = ServerLogic.GetServerDoc(FPK).GetHTTPRef();
        this.templateFPK = FPK;
      }
    }

    /// <summary>
    /// format the size value to a decent string
    /// </summary>
    private void ShowSize(int ASize) 
    {
      // Divides by 1024 in floating point so fractions survive: 1536 gives 1.5, which is then
      // formatted and given a suffix.
      double num = ((double) ASize) /1024;
      string s = num.ToString(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 180721976))) +string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 975040215)) ;
      lblSize.Text = s;
    }

    private void btnPickDefaultTemplate_Click(object sender, System.EventArgs e)
    {
      // Same picker as on the template tab; the chosen document is shown only by its HTTP
      // reference.
      int FPK = ExternalTemplatePicker.PickTemplate(this, project.FPK, templateFPK);
      if (FPK != -1)
      {
        txtDefaultTemplate.Text = ServerLogic.GetServerDoc(FPK).GetHTTPRef();
        this.templateFPK = FPK;
      }
    }

    private void button4_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Tab contents are built when a tab becomes selected. The order lists are filled only while
    /// empty, so moves made in them survive switching tabs.
    /// </summary>
    private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Folder Order
      if (tabControl.SelectedTab == tabFolderOrder)
      {
        // Subfolders are listed by their stored index. The first pass walks positions 1 to N and
        // adds the subfolder whose index equals each position, and the second pass appends those
        // whose index lies outside 1..N, such as 0. Three subfolders with indexes 2, 0 and 1 come
        // out as index 1, index 2, then index 0.
        if (folder != null && lstFolders.Items.Count == 0)
        {
          ServerFolder SubFolder;

          ProjectTreeDS.FolderRow[] Folders;
          Folders = folder.GetFolders();

          SubFolder = null;

          // A position with no matching subfolder adds nothing.
          for (int i = 1; i <= Folders.Length; i++)
          {
            SubFolder = null;

            for (int k = 0; k < Folders.Length; k++)
            {
              SubFolder = ServerLogic.GetServerFolder(Folders[k].FolderID);

              if (SubFolder.GetIndex() == i)
                break;

              SubFolder = null;
            }
            if (SubFolder != null)
              lstFolders.Items.Add(new ServerObjectOrderWrapper(SubFolder));
          }

          for (int k = 0; k < Folders.Length; k++)
          {
            SubFolder = ServerLogic.GetServerFolder(Folders[k].FolderID);

            // Indexes inside 1..N were placed by the first pass, so only the rest are appended, in
            // row order.
            if (SubFolder.GetIndex() > 0 && SubFolder.GetIndex() <= Folders.Length)
              continue;

            lstFolders.Items.Add(new ServerObjectOrderWrapper(SubFolder));
          }
        }
      }

      // Doc Order
      if (tabControl.SelectedTab == tabDocOrder)
      {
        if (folder != null)
        {
          if(lstDocs.Items.Count == 0)
          {
          ServerDoc Doc = null;
          ProjectTreeDS.DocumentRow[] Docs;
          int i;

          Docs = folder.GetDocs();

          // Documents go through the same two passes as folders, but only HTML and managed
          // documents are listed. N counts documents of every type.
          for (i = 1; i <= Docs.Length; i++)
          {
            Doc = null;

            for (int j = 0; j < Docs.Length; j++)
            {
              Doc = ServerLogic.GetServerDoc(Docs[j].DocumentID);

              if (Doc.GetIndex() == i)
                break;

              Doc = null;
            }			

            if (Doc != null)
              if (Doc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML ||
                Doc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc)
                lstDocs.Items.Add(new ServerObjectOrderWrapper(Doc));

            }

          for (i = 0; i < Docs.Length; i++)
          {
            Doc = ServerLogic.GetServerDoc(Docs[i].DocumentID);

            if (Doc.GetIndex() > 0 && Doc.GetIndex() <= Docs.Length)
              continue;

            if (Doc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.HTML ||
              Doc.GetDocumentType() == Torrerix.IntraWeb.Studio.WebService.DocumentType.ManagedDoc)
              lstDocs.Items.Add(new ServerObjectOrderWrapper(Doc));
          }
          }
        }
      }
	  
      // The dependency list is read from the document or, in the item dialog, from the item's
      // parent document.
      if (tabControl.SelectedTab == tabDependencies)
      {
        if (doc != null)
        {
          doc.GetReferences().AddToCheckedListBox(chkListDependencies);
        }
        else if (docItem != null)
        {
          docItem.Doc().GetReferences().AddToCheckedListBox(chkListDependencies);
        }
      }

      
      // For an item, the referenced-by list comes from its parent document, while the references
      // list comes from the item itself.
      if (tabControl.SelectedTab == tabReferences)
      {
        if (doc != null)
        {
          doc.GetReferences().AddToListBox(lstReferences);
          doc.GetReferencedBy().AddToListBox(lstReferencedBy);
        }
        else if (docItem != null)
        {
          ServerDoc Doc = docItem.Doc();

          Doc.GetReferencedBy().AddToListBox(lstReferencedBy);

          docItem.GetReferences().AddToListBox(lstReferences);

        }
      }
    }

    /// <summary>
    /// Turning RSS on also checks custom document order and the document limit, whose handlers
    /// enable their controls. Turning RSS off changes neither box.
    /// </summary>
    private void chkDeployRss_CheckedChanged(object sender, System.EventArgs e)
    {
      panelRss.Enabled = chkDeployRss.Checked;
      if (chkDeployRss.Checked)
      {
        chkCustomDocOrder.Checked = true;
        chkLimitRssDocs.Checked = true;
      }

    }

    /// <summary>
    /// Setting Sorted to true sorts the current items once. Switching it back off keeps that order
    /// while letting the up and down buttons move items freely again. The sorted order counts as a
    /// change to save.
    /// </summary>
    private void btnSortDocs_Click(object sender, System.EventArgs e)
    {
      docOrderChanged = true;
      lstDocs.Sorted = true;
      lstDocs.Sorted = false;
    }

    /// <summary>
    /// Moves every selected item one place up, carrying its selection along. Nothing moves when the
    /// list is empty or the first item is selected. For A B C with B and C selected, i=1 gives B A
    /// C, then i=2 swaps C with A, giving B C A with B and C still selected.
    /// </summary>
    private void btnDocUp_Click(object sender, System.EventArgs e)
    {
      if(lstDocs.Items.Count == 0 || lstDocs.GetSelected(0))
        return;

      docOrderChanged = true;

      bool selected;

      for (int i = 1; i < lstDocs.Items.Count; i++)
      {
        if (lstDocs.GetSelected(i))
        {
          object temp;

          temp = lstDocs.Items[i - 1];
          selected = lstDocs.GetSelected(i - 1);

          // Selection is copied explicitly along with each swapped item, so the moved entries stay
          // selected.
          lstDocs.Items[i - 1] = lstDocs.Items[i];
          lstDocs.SetSelected(i - 1, lstDocs.GetSelected(i));

          lstDocs.Items[i] = temp;
          lstDocs.SetSelected(i, selected);
        }
      }
    }

    /// <summary>
    /// Mirror of the up move, walking from the second-to-last item towards the top so that a
    /// selected run moves down together. Nothing moves when the list is empty or the last item is
    /// selected.
    /// </summary>
    private void btnDocDown_Click(object sender, System.EventArgs e)
    {
      if(lstDocs.Items.Count == 0 || lstDocs.GetSelected(lstDocs.Items.Count - 1))
        return;

      docOrderChanged = true;

      bool selected;

      for (int i = lstDocs.Items.Count - 2; i >= 0; i--)
      {
        if (lstDocs.GetSelected(i))
        {
          object temp;

          temp = lstDocs.Items[i + 1];
          selected = lstDocs.GetSelected(i + 1);

          lstDocs.Items[i + 1] = lstDocs.Items[i];
          lstDocs.SetSelected(i + 1, lstDocs.GetSelected(i));

          lstDocs.Items[i] = temp;
          lstDocs.SetSelected(i, selected);
        }
      }
    }

    /// <summary>
    /// Ctrl+Up and Ctrl+Down reuse the button handlers, which ignore their arguments, and mark the
    /// key as handled.
    /// </summary>
    private void lstDocs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.Control)
      {
        if (e.KeyCode == Keys.Up)
        {
          btnDocUp_Click(null, null);
          e.Handled = true;
        }
        else if (e.KeyCode == Keys.Down)
        {
          btnDocDown_Click(null, null);
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Same move as btnDocUp_Click, applied to the subfolder list and to folderOrderChanged.
    /// </summary>
    private void btnFolderUp_Click(object sender, System.EventArgs e)
    {
      if(lstFolders.Items.Count == 0 || lstFolders.GetSelected(0))
        return;

      this.folderOrderChanged = true;

      bool selected;

      for (int i = 1; i < lstFolders.Items.Count; i++)
      {
        if (lstFolders.GetSelected(i))
        {
          object temp;

          temp = lstFolders.Items[i - 1];
          selected = lstFolders.GetSelected(i - 1);

          lstFolders.Items[i - 1] = lstFolders.Items[i];
          lstFolders.SetSelected(i - 1, lstFolders.GetSelected(i));

          lstFolders.Items[i] = temp;
          lstFolders.SetSelected(i, selected);
        }
      }
    }

    /// <summary>
    /// Same move as btnDocDown_Click, applied to the subfolder list and to folderOrderChanged.
    /// </summary>
    private void btnFolderDown_Click(object sender, System.EventArgs e)
    {
      if(lstFolders.Items.Count == 0 || lstFolders.GetSelected(lstFolders.Items.Count - 1))
        return;

      this.folderOrderChanged = true;

      bool selected;

      for (int i = lstFolders.Items.Count -2; i >= 0; i--)
      {
        if (lstFolders.GetSelected(i))
        {
          object temp;

          temp = lstFolders.Items[i + 1];
          selected = lstFolders.GetSelected(i + 1);

          lstFolders.Items[i + 1] = lstFolders.Items[i];
          lstFolders.SetSelected(i + 1, lstFolders.GetSelected(i));

          lstFolders.Items[i] = temp;
          lstFolders.SetSelected(i, selected);
        }
      }
    }

    /// <summary>
    /// Custom order enables the move controls and turns list sorting off; unchecking it sorts the
    /// list by display text. Checking it marks the order as changed, so the shown order is saved on
    /// OK even without moves.
    /// </summary>
    private void chkCustomFolderOrder_CheckedChanged(object sender, System.EventArgs e)
    {
      panelFolderOrder.Enabled = chkCustomFolderOrder.Checked;

      lstFolders.Sorted = !chkCustomFolderOrder.Checked;

      if (chkCustomFolderOrder.Checked)
        folderOrderChanged = true;
    }

    private void button3_Click(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Keyboard shortcuts for the folder list, the same as lstDocs_KeyDown.
    /// </summary>
    private void lstFolders_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.Control)
      {
        if (e.KeyCode == Keys.Up)
        {
          btnFolderUp_Click(null, null);
          e.Handled = true;
        }
        else if (e.KeyCode == Keys.Down)
        {
          btnFolderDown_Click(null, null);
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Same as the folder version: custom order enables moving and marks the shown document order
    /// for saving, while unchecking it sorts the list.
    /// </summary>
    private void chkCustomDocOrder_CheckedChanged(object sender, System.EventArgs e)
    {
      panelDocOrder.Enabled = chkCustomDocOrder.Checked;

      lstDocs.Sorted = !chkCustomDocOrder.Checked;

      if (chkCustomDocOrder.Checked)
        docOrderChanged = true;
    }

    /// <summary>
    /// Sets the no-template state, 0, which SetDefaultTemplate writes on OK.
    /// </summary>
    private void btnNoTemplate_Click(object sender, System.EventArgs e)
    {
      txtDefaultTemplate.Text = "- No Template Selected -";
      templateFPK = 0;
    }

    /// <summary>
    /// Turning the limit off resets the number to 20, the same default shown for no limit; while
    /// unchecked, the save step stores 0 instead of this value.
    /// </summary>
    private void chkLimitRssDocs_CheckedChanged(object sender, System.EventArgs e)
    {
      numRssDocs.Enabled = chkLimitRssDocs.Checked;

      if (!numRssDocs.Enabled)
        numRssDocs.Value = new decimal(20);
    }

    /// <summary>
    /// -1 tells the save step that the folder inherits its parent's default template.
    /// </summary>
    private void btnParentTemplate_Click(object sender, System.EventArgs e)
    {
      txtDefaultTemplate.Text = "- Use Parent Folder Setting -";
      templateFPK = -1;
    }

    /// <summary>
    /// -1 makes the save step clear the document's stylesheet.
    /// </summary>
    private void btnClearCss_Click(object sender, System.EventArgs e)
    {
      cssFPK = -1;
      txtCss.Text = "";
    }

    /// <summary>
    /// Opens the project file picker starting from the current stylesheet text. A null result
    /// leaves the choice as it was.
    /// </summary>
    private void btnPickCss_Click(object sender, System.EventArgs e)
    {
        ServerDoc CssDoc;
      CssDoc = ProjectFilePicker.PickFile(this, project, txtCss.Text);
      
      if (CssDoc != null)
      {
        txtCss.Text = CssDoc.GetHTTPRef();
        cssFPK = CssDoc.FPK;
      }
    }

    #endregion
   



  }
}
