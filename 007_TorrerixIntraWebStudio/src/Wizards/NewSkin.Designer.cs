using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base.Wizard;

namespace Torrerix.IntraWeb.Studio.Wizards
{
  public partial class NewSkin
  {
    private static WizardPage NewPage(string AName, string ATitle, string ADescription, WizardPageStyle AStyle)
    {
      WizardPage page = new WizardPage();
      page.Name = AName;
      page.Title = ATitle;
      page.Description = ADescription;
      page.Style = AStyle;
      page.Dock = DockStyle.Fill;
      return page;
    }

    private static T Place<T>(T AControl, Control AParent, int X, int Y, int W, int H, string AText) where T : Control
    {
      AControl.Location = new Point(X, Y);
      AControl.Size = new Size(W, H);
      if (AText != null)
        AControl.Text = AText;
      AParent.Controls.Add(AControl);
      return AControl;
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.wdSkin = new Wizard();
      this.wpWelcome = NewPage("wpWelcome", "Skin wizard", "This wizard describes a skin: its name, author, description and copyright.", WizardPageStyle.Welcome);
      this.wpName = NewPage("wpName", "Name", "Enter the name of the skin.", WizardPageStyle.Standard);
      this.wpAuthor = NewPage("wpAuthor", "Author", "Who made the skin.", WizardPageStyle.Standard);
      this.wpDescription = NewPage("wpDescription", "Description", "Describe the skin.", WizardPageStyle.Standard);
      this.wpCopyright = NewPage("wpCopyright", "Copyright", "The skin's copyright notice.", WizardPageStyle.Finish);
      this.wdSkin.SuspendLayout();
      this.SuspendLayout();
      // 
      // wpName
      // 
      this.label1 = Place(new Label(), wpName, 16, 80, 400, 16, "Skin name:");
      this.tbName = Place(new TextBox(), wpName, 16, 100, 400, 20, "");
      // 
      // wpAuthor
      // 
      this.label41 = Place(new Label(), wpAuthor, 16, 80, 400, 16, "Author:");
      this.tbAuthor = Place(new TextBox(), wpAuthor, 16, 100, 400, 20, "");
      this.label42 = Place(new Label(), wpAuthor, 16, 128, 400, 16, "Company:");
      this.tbCompany = Place(new TextBox(), wpAuthor, 16, 148, 400, 20, "");
      this.label4 = Place(new Label(), wpAuthor, 16, 176, 400, 16, "Website:");
      this.tbWebsite = Place(new TextBox(), wpAuthor, 16, 196, 400, 20, "");
      // 
      // wpDescription
      // 
      this.label43 = Place(new Label(), wpDescription, 16, 80, 400, 16, "Description:");
      this.tbDescription = Place(new TextBox(), wpDescription, 16, 100, 400, 120, "");
      this.tbDescription.Multiline = true;
      // 
      // wpCopyright
      // 
      this.label6 = Place(new Label(), wpCopyright, 16, 80, 400, 16, "Copyright:");
      this.tbCopyright = Place(new TextBox(), wpCopyright, 16, 100, 400, 120, "");
      this.tbCopyright.Multiline = true;
      // 
      // wdSkin
      // 
      this.wdSkin.Controls.Add(this.wpWelcome);
      this.wdSkin.Controls.Add(this.wpName);
      this.wdSkin.Controls.Add(this.wpAuthor);
      this.wdSkin.Controls.Add(this.wpDescription);
      this.wdSkin.Controls.Add(this.wpCopyright);
      this.wdSkin.Dock = DockStyle.Fill;
      this.wdSkin.Name = "wdSkin";
      this.wdSkin.Pages.AddRange(new WizardPage[] { this.wpWelcome, this.wpName, this.wpAuthor, this.wpDescription, this.wpCopyright });
      this.wdSkin.BeforeSwitchPages += new Wizard.BeforeSwitchPagesEventHandler(this.wdSkin_BeforeSwitchPages);
      // 
      // NewSkin
      // 
      this.ClientSize = new Size(496, 323);
      this.Controls.Add(this.wdSkin);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NewSkin";
      this.wdSkin.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
