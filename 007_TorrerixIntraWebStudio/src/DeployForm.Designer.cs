using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
    public partial class DeployForm
    {
        private void InitializeComponent()
        {
            this.timer = new System.Timers.Timer();
            this.panel1 = new Panel();
            this.label6 = new Label();
            this.lblStatus = new Label();
            this.label1 = new Label();
            this.lblStatus2 = new Label();
            this.loginProgress = new ProgressBar();
            this.tabControlEx1 = new TabControl();
            this.tabLog = new TabPage();
            this.deployedList = new ListBox();
            this.tabCause = new TabPage();
            this.txtLog = new TextBox();
            this.tabHelp = new TabPage();
            this.btnOpenURL = new Button();
            this.btnCloseDeploy = new Button();
            this.loginCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.timer)).BeginInit();
            this.SuspendLayout();
            // timer: starts the deployment once the window shows, on the window's thread
            this.timer.Interval = 200;
            this.timer.AutoReset = false;
            this.timer.Enabled = true;
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            // panel1
            this.label6.Text = "Deploying the project";
            this.label6.Font = new Font(this.Font, FontStyle.Bold);
            this.label6.SetBounds(8, 8, 440, 18);
            this.lblStatus.SetBounds(8, 30, 440, 16);
            this.label1.SetBounds(8, 48, 440, 16);
            this.lblStatus2.SetBounds(8, 66, 440, 16);
            this.loginProgress.SetBounds(8, 86, 440, 18);
            this.panel1.Controls.AddRange(new Control[] { this.label6, this.lblStatus, this.label1, this.lblStatus2, this.loginProgress });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 112;
            // tabControlEx1
            this.deployedList.Dock = DockStyle.Fill;
            this.tabLog.Text = "Deployed files";
            this.tabLog.Controls.Add(this.deployedList);
            this.txtLog.Multiline = true;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Both;
            this.txtLog.Dock = DockStyle.Fill;
            this.tabCause.Text = "Errors";
            this.tabCause.Controls.Add(this.txtLog);
            this.tabHelp.Text = "Help";
            this.tabControlEx1.TabPages.AddRange(new TabPage[] { this.tabLog, this.tabCause, this.tabHelp });
            this.tabControlEx1.SetBounds(8, 116, 440, 200);
            this.tabControlEx1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // buttons
            this.btnOpenURL.Text = "Open &URL";
            this.btnOpenURL.Enabled = false;
            this.btnOpenURL.SetBounds(211, 324, 75, 25);
            this.btnOpenURL.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOpenURL.Click += new EventHandler(this.btnOpenURL_Click);
            this.btnCloseDeploy.Text = "&Cancel";
            this.btnCloseDeploy.SetBounds(292, 324, 75, 25);
            this.btnCloseDeploy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCloseDeploy.Click += new EventHandler(this.btnCloseDeploy_Click);
            this.loginCancel.Text = "C&lose";
            this.loginCancel.Enabled = false;
            this.loginCancel.SetBounds(373, 324, 75, 25);
            this.loginCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.loginCancel.Click += new EventHandler(this.loginCancel_Click);
            // DeployForm
            this.ClientSize = new Size(456, 357);
            this.Controls.AddRange(new Control[] { this.tabControlEx1, this.panel1, this.btnOpenURL, this.btnCloseDeploy, this.loginCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Deploy";
            ((System.ComponentModel.ISupportInitialize)(this.timer)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
