/*
 * Runs one deploy job for a server project in a modal dialog and shows its progress. The static
 * Deploy method stores the project, deploy target and file types on a new instance, then shows it;
 * the timer's Elapsed handler reads those fields to start the job, keeps its ID in FJobID and
 * polls ServerLogic until a result arrives. While polling, it fills the status labels, progress
 * bar, deployed-file list and error log, and it pumps messages so button clicks still get through.
 * The cancel-deploy and open-URL buttons use the job ID and deploy info set up by this flow.
 */
namespace Torrerix.IntraWeb.Studio
{
    #region Using Directives

    using System;
    using System.Timers;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Diagnostics;
	using System.Threading;
    using System.Runtime.InteropServices;

    using Torrerix.Base;
    using Torrerix.IntraWeb.Studio.WebService;

    #endregion

    public partial class DeployForm : FormTemplateDialog
    {
        private System.Timers.Timer timer;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button loginCancel;
        private System.Windows.Forms.ProgressBar loginProgress;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatus2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabControl tabControlEx1;
        private System.Windows.Forms.TabPage tabHelp;
        private System.Windows.Forms.TabPage tabCause;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ListBox deployedList;
        private System.Windows.Forms.Button btnOpenURL;
        private System.Windows.Forms.Button btnCloseDeploy;
        private System.Windows.Forms.Label label1;

        private ServerProject proj;
        private DeployInfo FDeploy;
        private FileTypesToDeploy FTypesToDeploy;
        /// <summary>
        /// Stays 0 until StartDeploy returns, so a cancel click before then passes 0 to
        /// CancelDeploy.
        /// </summary>
        private int FJobID = 0;

        private System.ComponentModel.Container components = null;

        #region Constructor and Destructors
        public DeployForm()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing )
            {
                if( components != null )
                    components.Dispose();
            }

            // Important to call the base routine
            base.Dispose( disposing );
        }
        #endregion

        #region Implementation
        /// <summary>
        /// The fields must be assigned before ShowDialog, which blocks until the dialog closes,
        /// because the Elapsed handler depends on them.
        /// </summary>
        public static void Deploy(Form AParent, ServerProject AProject, DeployInfo ADeploy, FileTypesToDeploy ATypesToDeploy)
        {
            DeployForm dlg = new DeployForm();

            dlg.proj = AProject;
            dlg.FDeploy = ADeploy;
            dlg.FTypesToDeploy = ATypesToDeploy;

            dlg.ShowDialog(AParent);
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs evargs)
        {
            DeployStatus status;
            FormMain.GetFormMain().SetBusy();
            try
            {
                FJobID = proj.StartDeploy(FDeploy.ID, FTypesToDeploy);
            }
            catch(Exception E)
            {
                FormMain.HandleException(E);
                Close();
                FormMain.GetFormMain().SetIdle();
                return;
            }

            status = ServerLogic.GetDeployStatus(FJobID);

            while (true) {
				lblStatus.Text = "Sending folder " + status.CurrentFolder;
				label1.Text = status.CurrentFile;

				if (status.ProgressMax > 0) {
					// Multiplying before dividing keeps integer precision: Progress 30,
					// ProgressMax 120 and Maximum 100 give 3000 / 120 = 25. Min caps the value
					// when Progress exceeds ProgressMax.
					loginProgress.Value = Math.Min((status.Progress * loginProgress.Maximum ) / status.ProgressMax, loginProgress.Maximum);
				}

				if (status.DeployedFiles != null)
				{
					// Each poll appends to the list and nothing clears it; TopIndex scrolls to the
					// newest entry.
					deployedList.Items.AddRange(status.DeployedFiles);
					deployedList.TopIndex = deployedList.Items.Count - 1;
				}

				if (status.Errors != null) 
				{
					// Errors are appended to the log, one per line.
					foreach (string s in status.Errors) {
						txtLog.Text = txtLog.Text + s + "\r\n";
					}
				}

				// For these stages, the stage text replaces the current file name shown just
				// above; any other stage keeps the file name.
				switch (status.CurrentStage) {
                    case DeployStages.Disconnecting:
                        label1.Text = "Disconnecting...";
                        break;

                    case DeployStages.Finishing:
                        label1.Text = "Finishing...";
                        break;

                    case DeployStages.Preparing:
                        label1.Text = "Preparing the remote folder...";
                        break;
                    
                    case DeployStages.Connecting:
                        label1.Text = "Connecting...";
                        break;
                }

                // drNone means the job is still running; any other result ends the polling.
                if (status.Result != DeployResult.drNone)
                    break;

                // 50 steps of 10 ms give about 500 ms between polls. DoEvents runs on each step so
                // clicks such as cancel are handled during the wait.
                for (int i = 0; i < 50; i++) {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                status = ServerLogic.GetDeployStatus(FJobID);
            }

            lblStatus.Text = "";

            switch (status.Result) {
                case DeployResult.drError:
                    label1.Text = "Error while deploying";
                    break;

                case DeployResult.drCanceled:
                    label1.Text = "Deploy Canceled";
                    break;

                case DeployResult.drCompleted:
                    label1.Text = "Deploy Completed";
                    break;

                case DeployResult.drCompletedWithErrors:
                    label1.Text = "Deploy Completed With Errors";
                    break;
            }

            loginProgress.Value = 0;

			// A non-empty log means errors were reported, so the tab that shows them is brought
			// forward.
			if (txtLog.Text != "")
				tabControlEx1.SelectedTab = tabCause;

			Application.DoEvents();
			FormMain.GetFormMain().SetIdle();
            // The open-URL button is enabled only when the deploy has a start URL.
            if (FDeploy.StartUrl != "") {
                btnOpenURL.Enabled = true;
            }
            // Once the job has ended, cancelling is disabled and the close button takes focus.
            btnCloseDeploy.Enabled = false;
            loginCancel.Enabled = true;
            loginCancel.Focus();
            System.Media.SystemSounds.Beep.Play();
        }

        private void loginCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion  

        private void btnCloseDeploy_Click(object sender, EventArgs e)
        {
            // This only requests cancellation. The polling loop ends when a later status reports a
            // result such as drCanceled.
            ServerLogic.CancelDeploy(FJobID);
        }

        private void btnOpenURL_Click(object sender, EventArgs e)
        {
            Shell.Execute(FDeploy.StartUrl);
        }
    }
}
