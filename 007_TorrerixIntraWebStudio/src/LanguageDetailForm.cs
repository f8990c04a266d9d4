/*
 * A modal dialog for entering a language's English name, national name and ISO code. Add and Edit
 * each show it over the main form and, only when the user confirms with OK, build a new
 * LanguageInfo from the three text boxes; otherwise they return null. Edit first fills the boxes
 * from the given language, and Add starts them empty.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio.WebService;
using Torrerix.Base;


namespace Torrerix.IntraWeb.Studio
{
  public class LanguageDetailForm : FormTemplateDialog
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxShortLang;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox textBoxLanguage;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox textBoxLanguageEn;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOk;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public LanguageDetailForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LanguageDetailForm));
      this.label1 = new System.Windows.Forms.Label();
      this.textBoxShortLang = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.textBoxLanguage = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.textBoxLanguageEn = new System.Windows.Forms.TextBox();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOk = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = ((string)(resources.GetObject("label1.Name")));
      this.label1.Size = new System.Drawing.Size(80, 16);
      this.label1.TabIndex = 1;
      this.label1.Text = ((string)(resources.GetObject("label1.Text")));
      // 
      // textBoxShortLang
      // 
      this.textBoxShortLang.Location = new System.Drawing.Point(104, 56);
      this.textBoxShortLang.Name = ((string)(resources.GetObject("textBoxShortLang.Name")));
      this.textBoxShortLang.Size = new System.Drawing.Size(32, 20);
      this.textBoxShortLang.TabIndex = 6;
      this.textBoxShortLang.Text = "";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(8, 32);
      this.label3.Name = ((string)(resources.GetObject("label3.Name")));
      this.label3.Size = new System.Drawing.Size(80, 16);
      this.label3.TabIndex = 3;
      this.label3.Text = ((string)(resources.GetObject("label3.Text")));
      // 
      // textBoxLanguage
      // 
      this.textBoxLanguage.Location = new System.Drawing.Point(104, 32);
      this.textBoxLanguage.Name = ((string)(resources.GetObject("textBoxLanguage.Name")));
      this.textBoxLanguage.Size = new System.Drawing.Size(152, 20);
      this.textBoxLanguage.TabIndex = 4;
      this.textBoxLanguage.Text = "";
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(8, 56);
      this.label4.Name = ((string)(resources.GetObject("label4.Name")));
      this.label4.Size = new System.Drawing.Size(64, 16);
      this.label4.TabIndex = 5;
      this.label4.Text = ((string)(resources.GetObject("label4.Text")));
      // 
      // textBoxLanguageEn
      // 
      this.textBoxLanguageEn.Location = new System.Drawing.Point(104, 8);
      this.textBoxLanguageEn.Name = ((string)(resources.GetObject("textBoxLanguageEn.Name")));
      this.textBoxLanguageEn.Size = new System.Drawing.Size(152, 20);
      this.textBoxLanguageEn.TabIndex = 2;
      this.textBoxLanguageEn.Text = "";
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonCancel.Location = new System.Drawing.Point(184, 91);
      this.buttonCancel.Name = ((string)(resources.GetObject("buttonCancel.Name")));
      this.buttonCancel.TabIndex = 8;
      this.buttonCancel.Text = ((string)(resources.GetObject("buttonCancel.Text")));
      // 
      // buttonOk
      // 
      this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonOk.Location = new System.Drawing.Point(96, 91);
      this.buttonOk.Name = ((string)(resources.GetObject("buttonOk.Name")));
      this.buttonOk.TabIndex = 7;
      this.buttonOk.Text = ((string)(resources.GetObject("buttonOk.Text")));
      // 
      // LanguageDetailForm
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(264, 119);
      this.ControlBox = false;
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.textBoxShortLang);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.textBoxLanguage);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.textBoxLanguageEn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = ((string)(resources.GetObject("$this.Name")));
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = ((string)(resources.GetObject("$this.Text")));
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Shows an empty dialog and, on OK, returns a language with ID -1 rather than a stored ID.
    /// Cancel or Escape returns null.
    /// </summary>
    public static LanguageInfo Add()
    {
      LanguageDetailForm fm = new LanguageDetailForm();
      // Enter triggers buttonOk through AcceptButton, and Escape triggers buttonCancel through
      // CancelButton, so only an OK result produces a language.
      if (fm.ShowDialog(FormMain.GetFormMain())==DialogResult.OK)
      {
        LanguageInfo lang = new LanguageInfo();
        lang.ID = -1;
        lang.EnglishName = fm.textBoxLanguageEn.Text;
        lang.NationalName = fm.textBoxLanguage.Text;
        lang.ISOCode = fm.textBoxShortLang.Text;
        return lang;
      }
      return null;
    }

    /// <summary>
    /// ALang must not be null, because its fields are read before the dialog opens. The result is a
    /// new object carrying ALang.ID, so ALang itself stays unchanged even after OK.
    /// </summary>
    public static LanguageInfo Edit(LanguageInfo ALang)
    {
      LanguageDetailForm fm = new LanguageDetailForm();
      fm.textBoxLanguageEn.Text = ALang.EnglishName;
      fm.textBoxLanguage.Text = ALang.NationalName;
      fm.textBoxShortLang.Text = ALang.ISOCode;
      if (fm.ShowDialog(FormMain.GetFormMain())==DialogResult.OK)
      {
        LanguageInfo lang = new LanguageInfo();
        lang.ID = ALang.ID;
        lang.EnglishName = fm.textBoxLanguageEn.Text;
        lang.NationalName = fm.textBoxLanguage.Text;
        lang.ISOCode = fm.textBoxShortLang.Text;
        return lang;
      }
      return null;
    }

  }

}
