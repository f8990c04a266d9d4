#region Using
using Torrerix.Base.Wizard;
using Torrerix.IntraWeb.Studio.WebService;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
#endregion Using

namespace Torrerix.IntraWeb.Studio.Wizards
{
  /// <summary>
  /// Summary description for NewSkin.
  /// </summary>
  public partial class NewSkin : BaseWizard
  {
    #region Designer Members

    #region Nested Page Classes

    #endregion
    private Wizard wdSkin;
    private WizardPage wpWelcome;
    private WizardPage wpName;
    private WizardPage wpAuthor;
    private WizardPage wpDescription;
    private TextBox tbName;
    private Label label1;
    private Label label4;
    private TextBox tbWebsite;
    private Label label41;
    private TextBox tbAuthor;
    private Label label42;
    private TextBox tbCompany;
    private Label label43;
    private TextBox tbDescription;
    private WizardPage wpCopyright;
    private TextBox tbCopyright;
    private Label label6;

    private System.ComponentModel.IContainer components = null;

    #endregion

    #region Private Fields

    private ServerProject FProject;
    private ServerFolder FSkinFolder;
    private ServerDoc FSkinDoc;
    #endregion

    #region Internal Methods

    private void LoadSkin()
    {
       DSSkin ds = new DSSkin();

      // The stored XML is read as raw content and without its schema, matching how StoreSkin
      // writes it.
      Stream mem = FSkinDoc.GetDefaultDocItem().GetContentAsStream(OutputType.Raw);
      ds.ReadXml(mem, XmlReadMode.IgnoreSchema);

      // Only the first Skin row is read; a Skin.xml without a Skin row throws here rather than
      // leaving the fields blank.
      DSSkin.SkinRow skn = (DSSkin.SkinRow)ds.Skin.Rows[0];

      tbName.Text = skn.Name;
      tbAuthor.Text = skn.Author;
      tbCompany.Text = skn.Company;
      tbWebsite.Text = skn.Website;
      tbDescription.Text = skn.Description;
      tbCopyright.Text = skn.Copyright;
    }

    private void StoreSkin()
    {
      DSSkin skn = new DSSkin();

      DSSkin.SkinRow row = skn.Skin.NewSkinRow();

      row.Name = tbName.Text;
      row.Author = tbAuthor.Text;
      row.Company = tbCompany.Text;
      row.Website = tbWebsite.Text;
      row.Description = tbDescription.Text;
      row.Copyright = tbCopyright.Text;

      skn.Skin.AddSkinRow(row);

      var mem = new MemoryStream();
      skn.WriteXml(mem, XmlWriteMode.IgnoreSchema);

      skn = null;

      // A null folder means the wizard was opened from a project, so the skins folder, a folder
      // named after the skin and its Main template are created first. When editing, the existing
      // folder is reused and none of this runs.
      if (FSkinFolder == null)
      {
        FSkinFolder = FProject.GetSkinsFolder();

        if (FSkinFolder == null)
        {
          FSkinFolder = FProject.CreateSkinsFolder();
        }

        // The skin's folder takes the skin name as its name. The name entered on the wizard is
        // never empty, because moving on from the name page is blocked until it is filled in.
        FSkinFolder = FSkinFolder.CreateFolder(tbName.Text);

        string html = "<HTML><HEAD><TITLE>{%TITLE%}</TITLE></HEAD><BODY>{%BODY%}</BODY></HTML>";

        // Each new skin starts with a Main template whose {%TITLE%} and {%BODY%} placeholders are
        // written in edit form.
        ServerDoc doc = FSkinFolder.CreateDoc("Main", DocumentType.Template);

        doc.GetDefaultDocItem().Lock();
        doc.GetDefaultDocItem().SetContent(html, OutputType.Edit);
        doc.GetDefaultDocItem().UnLock();
      }

      if (FSkinDoc == null)
      {
        // On a first save, Skin.xml is created in the skin's folder. On later saves the existing
        // document is overwritten.
        FSkinDoc = FSkinFolder.CreateDoc("Skin.xml", DocumentType.Other);
      }

      // The item is locked before its content is replaced, as is done for the template above.
      FSkinDoc.GetDefaultDocItem().Lock();

      var item = FSkinDoc.GetDefaultDocItem();

      var skinData = ServerLogic.ByteArrayFromStream(mem);

      item.SetContent_2(
        skinData, 
        Torrerix.IntraWeb.Studio.WebService.OutputType.Edit, 
        null, 
        null, 
        true);

      mem = null;
    }

    /// <summary>
    /// Blocks moving on from the name page while the name is empty. This keeps the name
    /// that StoreSkin uses as a folder name from being blank.
    /// </summary>
    private void wdSkin_BeforeSwitchPages(object sender, BeforeSwitchPagesEventArgs e)
    {
      if (wdSkin.Pages[e.OldIndex] == wpName && e.NewIndex > e.OldIndex && tbName.Text == "")
      {
        e.Cancel = true;
        ShowValidationError("Please enter a skin name.");
        tbName.Focus();
      }
    }

    #endregion

    #region Public Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ASkinFolder"></param>
    public NewSkin(ServerFolder ASkinFolder) : base()
    {
      InitializeComponent();

      FSkinFolder = ASkinFolder;
      // If the folder already holds a Skin.xml, the wizard opens in edit mode and prefills the
      // fields from it. Otherwise, finishing creates the file.
      FSkinDoc = (ServerDoc)ASkinFolder.GetObject("Skin.xml");

      if (FSkinDoc != null)
      {
        Init("Edit skin wizard", wdSkin);

        LoadSkin();
      }
      else
      {
        Init("New skin wizard", wdSkin);
      }
    }

    public static void ShowWizard(ServerFolder ASkinFolder)
    {
      var frm = new NewSkin(ASkinFolder);

      frm.ShowDialog(FormMain.GetFormMain());
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="AProject"></param>
    public NewSkin(ServerProject AProject)
    {
      InitializeComponent();

      FSkinFolder = null;
      FSkinDoc = null;
      FProject = AProject;

      Init("New skin wizard", wdSkin);
    }

    public static void ShowWizard(ServerProject AProject)
    {
      var frm = new NewSkin(AProject);

      frm.ShowDialog(FormMain.GetFormMain());
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Called when wizard is finished
    /// </summary>
    public override void DoFinish()
    {
      StoreSkin();
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// This dispose method is used by the .NET framework to 
    /// dispose this component instance.
    /// </summary>
    /// <param name="disposing">Indicates if its safe to dispose other managed objects.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion
  }
}
