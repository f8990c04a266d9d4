/*
 * Modal dialog that lists a server project's deployment locations and lets the user pick the
 * default one. updateList fills both the list box and the combo box from the project's deploy
 * dictionary, and the add and remove handlers call it again afterwards. Add and Edit open the
 * NewDeployLocation wizard, and Remove deletes through the project. Choosing a name in the combo
 * marks that location Default and clears the flag on the other listed locations, saving each one
 * that changed. The Ok button closes the dialog only once a default is chosen or no locations
 * exist.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Dialog listing the deployment locations of a project.
	/// </summary>
	public class DeploymentLocationsForm : FormTemplateDialog
	{
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ComboBox defaultCb;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btRemove;
		private System.Windows.Forms.Button btEdit;
		private System.Windows.Forms.ListBox listDeployLocations;
		private System.Windows.Forms.Button btAdd;
		private ServerProject FProject = null;
		/// <summary>
		/// Keys are deploy ids as strings, parsed with int.Parse; values are the names shown in
		/// both controls. Handlers find the selected location by matching names, so of two
		/// locations with the same name the first one in the dictionary wins.
		/// </summary>
		private IWSStringDictionary FDeployList = null;

		#region common constructor stuff
		private void updateList()
		{
			listDeployLocations.Items.Clear();

			this.defaultCb.Items.Clear();
			this.FDeployList = this.FProject.GetDeployList();
			FDeployList.AddToListBox(listDeployLocations);
			this.FDeployList.AddToComboBox(this.defaultCb);

			// Setting SelectedIndex raises defaultCb_SelectedIndexChanged, which finds this
			// location already Default and only clears a leftover Default flag on any other
			// location.
			if( this.FProject.GetDefaultDeployFast() != null )
			{
				this.defaultCb.SelectedIndex = this.FDeployList.GetIndexByValue(this.FProject.GetDefaultDeployFast().Name);
			}
		}
		#endregion

		#region Class constructor, destructor, initialization

		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Class constructor
		/// </summary>
		public DeploymentLocationsForm(ServerProject AProject)
		{

			InitializeComponent();

			this.FProject = AProject;
			// updateList reads FProject, so it has to run after the assignment.
			updateList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeploymentLocationsForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.defaultCb = new System.Windows.Forms.ComboBox();
			this.listDeployLocations = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btRemove = new System.Windows.Forms.Button();
			this.btAdd = new System.Windows.Forms.Button();
			this.btEdit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cancelButton.Location = new System.Drawing.Point(264, 304);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(108, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Ok";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// defaultCb
			// 
			this.defaultCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.defaultCb.Location = new System.Drawing.Point(8, 24);
			this.defaultCb.Name = "defaultCb";
			this.defaultCb.Size = new System.Drawing.Size(364, 21);
			this.defaultCb.TabIndex = 8;
			this.defaultCb.SelectedIndexChanged += new System.EventHandler(this.defaultCb_SelectedIndexChanged);
			// 
			// listDeployLocations
			// 
			this.listDeployLocations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listDeployLocations.Location = new System.Drawing.Point(8, 56);
			this.listDeployLocations.Name = "listDeployLocations";
			this.listDeployLocations.Size = new System.Drawing.Size(248, 275);
			this.listDeployLocations.TabIndex = 7;
			this.listDeployLocations.DoubleClick += new System.EventHandler(this.listDeployLocations_DoubleClick);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 9;
			this.label6.Text = "Default:";
			// 
			// btRemove
			// 
			this.btRemove.Image = ((System.Drawing.Image)(resources.GetObject("btRemove.Image")));
			this.btRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btRemove.Location = new System.Drawing.Point(268, 124);
			this.btRemove.Name = "btRemove";
			this.btRemove.Size = new System.Drawing.Size(104, 23);
			this.btRemove.TabIndex = 10;
			this.btRemove.Text = "    Remove";
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// btAdd
			// 
			this.btAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btAdd.Location = new System.Drawing.Point(268, 52);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(104, 23);
			this.btAdd.TabIndex = 11;
			this.btAdd.Text = "    New Site";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			this.btAdd.Image = (System.Drawing.Image) resources.GetObject("btAdd.Image");
			// 
			// btEdit
			// 
			this.btEdit.Image = ((System.Drawing.Image)(resources.GetObject("btEdit.Image")));
			this.btEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btEdit.Location = new System.Drawing.Point(268, 88);
			this.btEdit.Name = "btEdit";
			this.btEdit.Size = new System.Drawing.Size(104, 23);
			this.btEdit.TabIndex = 12;
			this.btEdit.Text = "    Edit";
			this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
			// 
			// DeploymentLocationsForm
			// 
			this.AcceptButton = this.cancelButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(382, 339);
			this.Controls.Add(this.btEdit);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btRemove);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.defaultCb);
			this.Controls.Add(this.listDeployLocations);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "DeploymentLocationsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.ControlBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Deployment locations";
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Convenience static method to show this from
		/// 
		/// </summary>
		public static void Show(Form AParent , ServerProject AProject)
		{
			DeploymentLocationsForm p = new DeploymentLocationsForm(AProject);

			p.ShowDialog(AParent);
		}

		private void createDeployConfigForm(Form fd, Torrerix.IntraWeb.Studio.WebService.DeployInfo di)
		{
			// A null di means a new location: an info object of the type that matches the form is
			// created and tied to the project, and it is then added instead of saved.
			bool isNew = di == null;
			if (isNew)
			{
				if (fd is DeployConfigLocal)
				{
					di = new Torrerix.IntraWeb.Studio.WebService.DeployLocalInfo();
				}
				if (fd is DeployConfigFTP)
				{
					di = new Torrerix.IntraWeb.Studio.WebService.DeployFTPInfo();
				}
				
				di.ProjectID = this.FProject.FPK;
			}

			if (di is Torrerix.IntraWeb.Studio.WebService.DeployFTPInfo)
			{
				Torrerix.IntraWeb.Studio.WebService.DeployFTPInfo df = (Torrerix.IntraWeb.Studio.WebService.DeployFTPInfo) di;
				((DeployConfigFTP) fd).InitFTPInfo(df);
			}
			
			if (di is Torrerix.IntraWeb.Studio.WebService.DeployLocalInfo)
			{
				Torrerix.IntraWeb.Studio.WebService.DeployLocalInfo dl = (Torrerix.IntraWeb.Studio.WebService.DeployLocalInfo) di;
				((DeployConfigLocal) fd).UpdateDeployInfo(dl);
			}

			if (isNew)
			{
				this.FProject.AddDeploy(di);
			}
			else
			{
				this.FProject.SaveDeploy(di);
			}
		}

		private void btAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation.ShowWizard(FProject);
			}
			finally
			{
				// Runs in finally so the list shows whatever the wizard stored, even if the wizard
				// throws.
				updateList();
			}
		}

		private void btEdit_Click(object sender, System.EventArgs e)
		{
			// The selected name is matched against the dictionary values to get the id; if nothing
			// matches, the wizard gets a null di.
			if (listDeployLocations.SelectedIndex != -1)
			{
				Torrerix.IntraWeb.Studio.WebService.DeployInfo di = null;
				foreach (System.Collections.DictionaryEntry item in this.FDeployList) 
				{
					if ( (string) listDeployLocations.SelectedItem == (string) item.Value)
					{
						di = this.FProject.GetDeploy(int.Parse((string) item.Key));
						break;
					}
				}

				Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation.ShowWizard(FProject, di);
			}
		}

		private void btRemove_Click(object sender,EventArgs e)
		{
			if (listDeployLocations.SelectedIndex != -1)
			{
				foreach (System.Collections.DictionaryEntry item in this.FDeployList)
				{
					string s = (string) listDeployLocations.SelectedItem;
					if (s == (string) item.Value)
					{
						// SetBusy and SetIdle bracket the removal, and finally restores idle even
						// if GetDeploy or RemoveDeploy throws.
						FormMain.GetFormMain().SetBusy();
						try
						{
							Torrerix.IntraWeb.Studio.WebService.DeployInfo di = FProject.GetDeploy(int.Parse((string) item.Key));
							FProject.RemoveDeploy(di);
							this.updateList();
							// The loop still walks the dictionary from before the refresh, so it
							// stops right after the first match.
							break;
						}
						finally
						{
							FormMain.GetFormMain().SetIdle();
						}
					}
				}
			}
		}

		private void defaultCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Works in two passes: first it resolves the chosen name to a location, then it clears
			// Default everywhere else.
			Torrerix.IntraWeb.Studio.WebService.DeployInfo defLoc = null;

			// find the currently selected location
			foreach (System.Collections.DictionaryEntry item in this.FDeployList) 
			{
				if (this.defaultCb.Text == (string) item.Value)
				{
					defLoc = this.FProject.GetDeploy(int.Parse((string) item.Key));
					break;
				}
			}

			// the list is being refilled: no location is selected
			if (defLoc == null)
				return;

			// search and change previous default to false
			foreach (System.Collections.DictionaryEntry item in this.FDeployList) 
			{
				Torrerix.IntraWeb.Studio.WebService.DeployInfo di = this.FProject.GetDeploy(int.Parse((string) item.Key));

				// Locations are compared by Name, so another location with the same name as the
				// new default keeps its flag.
				if (di.Default && di.Name != defLoc.Name)
				{
					di.Default = false;
					FProject.SaveDeploy(di);
				}
			}

			// Saves only when the flag actually changes.
			if (!defLoc.Default)
			{
				defLoc.Default = true;
				FProject.SaveDeploy(defLoc);
			}
		}

		private void btCreate_Click(object sender, EventArgs e)
		{
			Torrerix.IntraWeb.Studio.Wizards.NewDeployLocation.ShowWizard(FProject);
		}

		/// <summary>
		/// The button's DialogResult is Cancel, so setting None is what keeps the dialog open. For
		/// example, with three locations and none selected, the dialog stays up and shows the
		/// error; with zero locations it closes with OK.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			if (defaultCb.SelectedIndex != -1)
			{
				this.DialogResult = DialogResult.OK;
				return;
			}

			if (this.defaultCb.Items.Count != 0)
			{
				this.DialogResult = DialogResult.None;
			}
			else
			{
				this.DialogResult = DialogResult.OK;
				return;
			}

			FormMain.ShowErrorDialog("Please select a default deployment location.");
		}

		private void listDeployLocations_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking reuses the Edit logic for the selected location.
			this.btEdit_Click(sender, e);
		}
	}
}
