/*
 * Builds the FTP location dialog in code: AddField places each caption and text box pair at a
 * given top, the port box takes 1 to 65535 and starts at 21, and a DeploymentMode control supplies
 * the output settings. The input controls are public, and after the dialog InitFTPInfo copies
 * their values into a DeployFTPInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
  /// <summary>
  /// Setup of an FTP deployment location: the FTP twin of DeployConfigLocal.
  /// </summary>
  public class DeployConfigFTP : FormTemplateDialog
  {
    public TextBox tbDescription;
    public TextBox tbHost;
    public NumericUpDown numPort;
    public TextBox tbUsername;
    public TextBox tbPassword;
    public TextBox tbRemoteRoot;
    public CheckBox cbPassive;
    public TextBox tbRootUrl;
    public DeploymentMode deploymentMode;
    private Button btOK;
    private Button btCancel;

    /// <summary>
    /// ID has no control; it stays 0 unless the caller sets it, and InitFTPInfo copies it as is.
    /// </summary>
    public int ID = 0;

    public DeployConfigFTP()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The label sits 3 pixels below its box's top so the texts line up: ATop 32 puts the Host box
    /// at y 32 and its label at y 35.
    /// </summary>
    private TextBox AddField(string ACaption, int ATop)
    {
      Label label = new Label();
      label.Location = new Point(8, ATop + 3);
      label.Size = new Size(88, 16);
      label.Text = ACaption;
      TextBox box = new TextBox();
      box.Location = new Point(96, ATop);
      box.Size = new Size(184, 20);
      Controls.Add(label);
      Controls.Add(box);
      return box;
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.tbDescription = AddField("Description:", 8);
      this.tbHost = AddField("Host:", 32);
      this.tbUsername = AddField("User name:", 80);
      this.tbPassword = AddField("Password:", 104);
      this.tbPassword.PasswordChar = '*';
      this.tbRemoteRoot = AddField("Remote folder:", 128);
      this.numPort = new NumericUpDown();
      this.numPort.Location = new Point(96, 56);
      this.numPort.Size = new Size(80, 20);
      this.numPort.Minimum = 1;
      this.numPort.Maximum = 65535;
      this.numPort.Value = 21;
      Label portLabel = new Label();
      portLabel.Location = new Point(8, 59);
      portLabel.Size = new Size(88, 16);
      portLabel.Text = "Port:";
      this.cbPassive = new CheckBox();
      this.cbPassive.Location = new Point(96, 152);
      this.cbPassive.Size = new Size(184, 20);
      this.cbPassive.Text = "Passive mode";
      this.deploymentMode = new DeploymentMode();
      this.deploymentMode.Location = new Point(8, 176);
      this.deploymentMode.Size = new Size(272, 208);
      this.tbRootUrl = AddField("Root URL:", 392);
      this.btOK = new Button();
      this.btOK.Location = new Point(120, 424);
      this.btOK.Text = "OK";
      this.btOK.DialogResult = DialogResult.OK;
      this.btCancel = new Button();
      this.btCancel.Location = new Point(208, 424);
      this.btCancel.Text = "Cancel";
      this.btCancel.DialogResult = DialogResult.Cancel;
      this.Controls.Add(portLabel);
      this.Controls.Add(this.numPort);
      this.Controls.Add(this.cbPassive);
      this.Controls.Add(this.deploymentMode);
      this.Controls.Add(this.btOK);
      this.Controls.Add(this.btCancel);
      this.AcceptButton = this.btOK;
      this.CancelButton = this.btCancel;
      this.ClientSize = new Size(290, 455);
      this.ControlBox = false;
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "DeployConfigFTP";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "FTP Deployment Setup";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Copies what the form holds into the location's description.
    /// </summary>
    internal void InitFTPInfo(DeployFTPInfo info)
    {
      info.Name = tbDescription.Text;
      info.Host = tbHost.Text;
      // The control holds a decimal; its 1 to 65535 range keeps decimal.ToInt32 from overflowing.
      info.Port = decimal.ToInt32(numPort.Value);
      info.Username = tbUsername.Text;
      info.Password = tbPassword.Text;
      info.RemoteRoot = tbRemoteRoot.Text;
      info.Passive = cbPassive.Checked;
      info.StartUrl = tbRootUrl.Text;
      info.ID = ID;
      info.OutputType = deploymentMode.GetOutputType();
      // Extension is set only when the mode control's checkBox1 is ticked; otherwise null is
      // stored.
      info.Extension = deploymentMode.checkBox1.Checked ? deploymentMode.textBox1.Text : null;
    }
  }
}
