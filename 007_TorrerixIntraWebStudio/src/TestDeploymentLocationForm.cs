/*
 * Runs a test deployment against an FTP location in a fixed dialog and shows its progress. The
 * timer is enabled while the form is built and fires once (AutoReset false), and its
 * SynchronizingObject makes the handler run on the form's thread. The handler starts the test
 * through ServerLogic and then polls its status in a loop, pumping messages so that Cancel can be
 * clicked. The Cancel click asks the server to stop the run with the stored id. The poll loop ends
 * either by closing the form when the status reports Cancel, or by returning once a result is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Threading;
using System.Windows.Forms;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.Properties;

namespace Torrerix.IntraWeb.Studio
{
	public class TestDeploymentLocationForm : FormTemplateDialog
	{
		private Button cancelButton;
		private System.Timers.Timer timer;
		private Label statusLabel;
		private Button okButton;
		private ListView listView;
		private Label locationLabel;
		private ImageList imageList;
		private IContainer components;

		/// <summary>
		/// Stays 0 until the timer handler gets an id from StartTestDeploy, so a Cancel click
		/// before that passes 0.
		/// </summary>
		private int deployId = 0;		
		Torrerix.IntraWeb.Studio.WebService.DeployFTPInfo deployInfo;

		public TestDeploymentLocationForm(Torrerix.IntraWeb.Studio.WebService.DeployFTPInfo ADeployInfo)
		{
			this.deployInfo = ADeployInfo;

			this.InitializeComponent();
			
			// An empty RemoteRoot is shown with the root wording instead of a blank.
			this.locationLabel.Text = Strings.TestLocationShow + (ADeployInfo.RemoteRoot.Length == 0 ? Strings.TestLocationShow_Root : ADeployInfo.RemoteRoot);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose( disposing );
		}
		
		#region Visual Designer

		private void InitializeComponent()
		{
			this.components = new Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TestDeploymentLocationForm));
			this.timer = new System.Timers.Timer();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.statusLabel = new System.Windows.Forms.Label();
			this.listView = new System.Windows.Forms.ListView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.locationLabel = new System.Windows.Forms.Label();
			this.timer.BeginInit();
			this.SuspendLayout();

			// 
			// timer1
			//
			this.timer.AutoReset = false;
			this.timer.Enabled = true;
			this.timer.SynchronizingObject = this;
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
			
			//
			// okButton
			//
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.okButton.Location = new System.Drawing.Point(248, 250);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Anchor = ((AnchorStyles.Right | AnchorStyles.Bottom));
			this.okButton.Click += new EventHandler(okButton_Click);
			
			//
			// cancelButton
			//
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cancelButton.Location = new System.Drawing.Point(336, 250);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Anchor = ((AnchorStyles.Right | AnchorStyles.Bottom));
			this.cancelButton.Click += new EventHandler(cancelButton_Click);
			
			// 
			// label1
			// 
			this.statusLabel.Location = new System.Drawing.Point(16, 16);
			this.statusLabel.Name = "label1";
			this.statusLabel.Size = new System.Drawing.Size(392, 32);
			this.statusLabel.TabIndex = 3;

			// 
			// coolListViewControl1
			// 
			this.listView.LargeImageList = this.imageList;
			this.listView.Location = new System.Drawing.Point(16, 72);
			this.listView.MultiSelect = false;
			this.listView.Name = "atv";
			this.listView.Size = new System.Drawing.Size(392, 160);
			this.listView.SmallImageList = this.imageList;
			this.listView.TabIndex = 4;
			this.listView.View = System.Windows.Forms.View.List;
			
			// 
			// imageList1
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			
			// 
			// label2
			// 
			this.locationLabel.Location = new System.Drawing.Point(16, 56);
			this.locationLabel.Name = "label2";
			this.locationLabel.Size = new System.Drawing.Size(392, 16);
			this.locationLabel.TabIndex = 5;
			
			// 
			// TestDeploymentLocationForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(426, 288);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.listView);
			this.Controls.Add(this.locationLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormLocation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = Strings.TestLocation;
			this.timer.EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			deployId = ServerLogic.StartTestDeploy(this.deployInfo);
							
			Torrerix.IntraWeb.Studio.WebService.TestDeployStatus status = ServerLogic.GetTestDeployStatus(this.deployId);
			// Each pass maps the current stage to status text.
			while (!status.Cancel)
			{
				string text = null;
				switch (status.CurrentStage)
				{
					case Torrerix.IntraWeb.Studio.WebService.TestDeployStages.Preparing:
									text = Strings.DeployTest_State0;
									break;
					case Torrerix.IntraWeb.Studio.WebService.TestDeployStages.Connecting:
									text = Strings.DeployTest_State1;
									break;
					case Torrerix.IntraWeb.Studio.WebService.TestDeployStages.Disconnecting:
									text = Strings.DeployTest_State2;
									break;
					case Torrerix.IntraWeb.Studio.WebService.TestDeployStages.ChangingDirectory:
									text = Strings.DeployTest_State3;
									break;
					case Torrerix.IntraWeb.Studio.WebService.TestDeployStages.Listing:
									text = Strings.DeployTest_State4;
									break;
					case Torrerix.IntraWeb.Studio.WebService.TestDeployStages.Finished:
									if (status.Result == Torrerix.IntraWeb.Studio.WebService.DeployResult.Finished)
									{
										text = Strings.DeployTest_Finished;
										foreach (string s in status.Listing)
										{
											// An entry ending in "/" is a directory: "docs/" is
											// listed as "docs" with image 1, and a file keeps its
											// name with image 0.
											if (s.EndsWith("/"))
											{
												listView.Items.Add(s.TrimEnd('/'), 1);
											}
											else
											{
												listView.Items.Add(s, 0);
											}
										}
									}
									else
									{
										text = Strings.DeployTest_State5 + status.Error;
									}

									this.cancelButton.Enabled = false;
									this.okButton.Enabled = true;
									this.okButton.Focus();
									break;
				}
				
				this.statusLabel.Text = text;

				// Any result other than None stops polling without closing, which leaves the
				// dialog open for OK.
				if (status.Result != Torrerix.IntraWeb.Studio.WebService.DeployResult.None)
				{
					return;
				}

				// Ten rounds of DoEvents with a 10 ms sleep give about 100 ms between polls and
				// keep clicks, such as Cancel, processed meanwhile.
				for (int i = 0; i < 10; i++)
				{
					Application.DoEvents();
				
					Thread.Sleep(10);
				}

				status = ServerLogic.GetTestDeployStatus(this.deployId);
			}

			// Reached only when the server status reports Cancel.
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			ServerLogic.CancelTestDeploy(this.deployId);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
