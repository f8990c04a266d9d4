/*
 * Defines a fixed-size dialog that collects a local deployment's description, local path, root URL
 * and output mode, and copies them into a DeployLocalInfo. The caller can prefill the root URL
 * with SetRootUrl and sets ID before showing the dialog. OK and Cancel only set DialogResult, so
 * the caller checks the result and then calls UpdateDeployInfo to read the entered values.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.Base;

using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.WebService;
using Microsoft.Win32;

using Torrerix.IntraWeb.Studio.HTMLEditor;

namespace Torrerix.IntraWeb.Studio
{
  public class DeployConfigLocal : FormTemplateDialog
  {
    public TextBox tbDescription;
    private Label lbDescription;
    private Label lbMacroList;
    public TextBox tbLocation;
    private Button btOK;
    private Button btCancel;
    private TextBox tbRootUrl;
    private Label lbRootURL;
    /// <summary>
    /// Public so UpdateDeployInfo, and callers, can read the option controls inside the mode panel
    /// directly.
    /// </summary>
    public DeploymentMode deploymentMode;


    /// <summary>
    /// Copied unchanged into info.ID; it stays 0 unless the caller assigns an existing deployment's
    /// ID.
    /// </summary>
    public int ID = 0;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public DeployConfigLocal()
    {
      InitializeComponent();
    }

    override protected void Dispose( bool disposing )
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

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeployConfigLocal));
      this.tbDescription = new System.Windows.Forms.TextBox();
      this.lbDescription = new System.Windows.Forms.Label();
      this.tbLocation = new System.Windows.Forms.TextBox();
      this.lbMacroList = new System.Windows.Forms.Label();
      this.btOK = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.tbRootUrl = new System.Windows.Forms.TextBox();
      this.lbRootURL = new System.Windows.Forms.Label();
      this.deploymentMode = new DeploymentMode();
      this.SuspendLayout();
      // 
      // tbDescription
      // 
      this.tbDescription.Location = new System.Drawing.Point(8, 24);
      this.tbDescription.Name = "tbDescription";
      this.tbDescription.Size = new System.Drawing.Size(272, 20);
      this.tbDescription.TabIndex = 23;
      this.tbDescription.Text = "";
      // 
      // lbDescription
      // 
      this.lbDescription.Location = new System.Drawing.Point(8, 8);
      this.lbDescription.Name = "lbDescription";
      this.lbDescription.Size = new System.Drawing.Size(72, 16);
      this.lbDescription.TabIndex = 22;
      this.lbDescription.Text = "Description:";
      // 
      // tbLocation
      // 
      this.tbLocation.Location = new System.Drawing.Point(8, 72);
      this.tbLocation.Name = "tbLocation";
      this.tbLocation.Size = new System.Drawing.Size(272, 20);
      this.tbLocation.TabIndex = 24;
      this.tbLocation.Text = "";
      // 
      // lbMacroList
      // 
      this.lbMacroList.Location = new System.Drawing.Point(8, 56);
      this.lbMacroList.Name = "lbMacroList";
      this.lbMacroList.Size = new System.Drawing.Size(72, 16);
      this.lbMacroList.TabIndex = 20;
      this.lbMacroList.Text = "Local path:";
      // 
      // btOK
      // 
      this.btOK.Location = new System.Drawing.Point(120, 368);
      this.btOK.Name = "btOK";
      this.btOK.TabIndex = 26;
      this.btOK.Text = "OK";
      this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(208, 368);
      this.btCancel.Name = "btCancel";
      this.btCancel.TabIndex = 25;
      this.btCancel.Text = "Cancel";
      // 
      // tbRootUrl
      // 
      this.tbRootUrl.Location = new System.Drawing.Point(8, 336);
      this.tbRootUrl.Name = "tbRootUrl";
      this.tbRootUrl.Size = new System.Drawing.Size(272, 20);
      this.tbRootUrl.TabIndex = 29;
      this.tbRootUrl.Text = "";
      // 
      // lbRootURL
      // 
      this.lbRootURL.Location = new System.Drawing.Point(8, 320);
      this.lbRootURL.Name = "lbRootURL";
      this.lbRootURL.Size = new System.Drawing.Size(144, 16);
      this.lbRootURL.TabIndex = 28;
      this.lbRootURL.Text = "Root URL:";
      // 
      // deploymentMode
      // 
      this.deploymentMode.Location = new System.Drawing.Point(8, 104);
      this.deploymentMode.Name = "deploymentMode";
      this.deploymentMode.Size = new System.Drawing.Size(272, 208);
      this.deploymentMode.TabIndex = 30;
      //
      // DeployConfigLocal
      //
      this.AcceptButton = this.btOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(290, 397);
      this.ControlBox = false;
      this.Controls.Add(this.deploymentMode);
      this.Controls.Add(this.tbRootUrl);
      this.Controls.Add(this.lbRootURL);
      this.Controls.Add(this.btOK);
      this.Controls.Add(this.btCancel);
      this.Controls.Add(this.tbDescription);
      this.Controls.Add(this.tbLocation);
      this.Controls.Add(this.lbDescription);
      this.Controls.Add(this.lbMacroList);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "DeployConfigLocal";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Local Deployment Setup";
      this.ResumeLayout(false);

    }
    #endregion
    

    internal void SetRootUrl(string rootUrl)
    {
      tbRootUrl.Text = rootUrl;
    }

    /// <summary>
    /// The radio buttons are tested in a fixed order and the first checked one decides OutputType;
    /// if none is checked, info.OutputType keeps whatever value it had.
    /// </summary>
    internal void UpdateDeployInfo(DeployLocalInfo info)
    {
      info.Name = tbDescription.Text;
      info.Location = tbLocation.Text;
      info.StartUrl = tbRootUrl.Text;
      info.ID = ID;

      if (deploymentMode.rbStatic.Checked)
        info.OutputType = DeployOutputType.Static;
      else
        if (deploymentMode.rbDynamicDotNetIWP.Checked)
        info.OutputType = DeployOutputType.DynamicDotNetIWP; 
      else
        if (deploymentMode.rbDynamicDotNetASPX.Checked)
        info.OutputType = DeployOutputType.DynamicDotNetASPX; 
      else
        if (deploymentMode.radioButton1.Checked)
        info.OutputType = DeployOutputType.DynamicPHP;
      else
        if (deploymentMode.radioButton2.Checked)
        info.OutputType = DeployOutputType.DynamicASP;

      // The extension text is used only while the checkbox is ticked; otherwise Extension is
      // cleared to null, even if the text box holds text.
      if (deploymentMode.checkBox1.Checked)
      info.Extension = deploymentMode.textBox1.Text; else
	  info.Extension = null;          
    }


  }
}
