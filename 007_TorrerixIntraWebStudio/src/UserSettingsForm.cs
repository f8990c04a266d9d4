/*
 * Dialog for creating or editing a developer account and the projects that account is tied to.
 * Each static entry point builds the form and loads the project name/ID dictionary from the server
 * into FProjectList. When editing, it fills the fields through SetDeveloper. It then shows the
 * dialog modally and, on OK, passes the result of GetDeveloper to
 * ServerLogic.Service.SaveDeveloper. Projects are listed by name in a checked list: a checked
 * project makes the user its manager, an unchecked one a plain user. OK only closes the dialog
 * once both password boxes match and hold at least 8 characters.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.WebService;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.com.torrerix.apps;

namespace Torrerix.IntraWeb.Studio
{
	public class UserSettingsForm : FormTemplateDialog
	{
		private System.Windows.Forms.TabControl tc_Types;
		private System.Windows.Forms.TabPage tp_User;
		private System.Windows.Forms.TabPage tp_Projects;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox tbPasswordConfirm;
		private System.Windows.Forms.Label _lblPasswordConfirm;
		private System.Windows.Forms.TextBox tbUsername;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label _lblPasswordExplain;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.CheckBox cbRepositoryAdmin;
		private System.Windows.Forms.Panel pnlAdmin;
		private System.Windows.Forms.Button _btnUserProjectAdd;
		private System.Windows.Forms.Button _btnUserProjectRemove;
		private System.Windows.Forms.Label _lblProjectsThisUserIsValidFor;
		private System.Windows.Forms.TabPage tpAccessRights;
		private System.Windows.Forms.Label _lblAccessRightsExplanation;
		private System.Windows.Forms.CheckedListBox lbUserAccessProjectList;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox cbDisable;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.Label _lblPasswordExplain2;
		private System.Windows.Forms.TextBox eComment;
		private System.Windows.Forms.CheckBox cbCannotChangePassword;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays -1 unless SetDeveloper runs, so a dialog opened by AddUser saves with ID -1.
		/// </summary>
		private int fDAUserID = -1;
		/// <summary>
		/// Maps project IDs to display names and back. It must be assigned before SetDeveloper,
		/// GetDeveloper or the add-project button run; the static entry points set it right after
		/// construction.
		/// </summary>
		private IWSStringDictionary FProjectList;

		public UserSettingsForm()
		{
			InitializeComponent();
		}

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

		/// <summary>
		/// Shared by the five single-line text boxes: Enter moves focus to the next tab stop, and
		/// the last argument wraps from the last control back to the first.
		/// </summary>
		private void tbKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		   if (e.KeyChar == '\r') 
		   {
			   SelectNextControl((Control)sender,true,true,true,true);
		   }
		}


		/// <summary>
		/// Project names in the list are turned back into IDs with FProjectList.GetIDByValue. For
		/// example, [Alpha checked, Beta unchecked] yields ManagerOfProjects = [id of Alpha] and
		/// UserOfProjects = [id of Beta].
		/// </summary>
		public DeveloperInfo GetDeveloper() 
		{
			DeveloperInfo i = new DeveloperInfo();
			i.ID = fDAUserID;
			i.Username = tbUsername.Text;
			i.Name = tbName.Text;
			i.Password = tbPassword.Text;
			i.Email = tbEmail.Text;
			i.Description = eComment.Text;
			i.IsRepositoryAdmin = cbRepositoryAdmin.Checked;
			i.CannotChangePassword = cbCannotChangePassword.Checked;

			ArrayList sl = new ArrayList();
			ArrayList nsl = new ArrayList();
			for (int idx = 0; idx < lbUserAccessProjectList.Items.Count; idx++)
			{
				int ID = FProjectList.GetIDByValue(lbUserAccessProjectList.Items[idx].ToString());
				if(lbUserAccessProjectList.GetItemChecked(idx))
				{
					sl.Add(ID);
				}
				else
				{
					nsl.Add(ID);
				}
			}

			// ToArray(typeof(int)) unboxes the ArrayList contents into a real int[]; a plain
			// ToArray() would give object[] and the cast would fail.
			i.UserOfProjects = (int[])nsl.ToArray(typeof(int));
			i.ManagerOfProjects = (int[])sl.ToArray(typeof(int)); // managersList

			return i;
		}

		public void SetDeveloper( DeveloperInfo ADeveloper)
		{
			tbUsername.Text = ADeveloper.Username;
			tbName.Text = ADeveloper.Name;
			// The stored password goes into both boxes so an unchanged password still passes the
			// match check in _btnOKClick.
			tbPassword.Text = ADeveloper.Password; 
			tbPasswordConfirm.Text = ADeveloper.Password;
			tbEmail.Text = ADeveloper.Email;
			eComment.Text = ADeveloper.Description;

			// Setting this to true fires cbRepositoryAdmin_CheckedChanged and removes the
			// access-rights tab; setting false on an unchecked box fires no event.
			cbRepositoryAdmin.Checked = ADeveloper.IsRepositoryAdmin;
			cbCannotChangePassword.Checked = ADeveloper.CannotChangePassword;

			// Without DB admin rights the project list stays empty, so GetDeveloper then returns
			// both project arrays empty.
			if (ServerLogic.GetIsDBAdmin() == 1)
			{
				// Items are appended, not replaced, so the list holds one pass of UserOfProjects
				// (unchecked) followed by ManagerOfProjects (checked).
				if (ADeveloper.UserOfProjects != null)
					foreach (int i in ADeveloper.UserOfProjects)
						lbUserAccessProjectList.Items.Add(FProjectList.GetValueByKey(i), false);

				if (ADeveloper.ManagerOfProjects != null)
					foreach (int i in ADeveloper.ManagerOfProjects)
						lbUserAccessProjectList.Items.Add(FProjectList.GetValueByKey(i), true);
			}

			fDAUserID = ADeveloper.ID;
		}
		
		#region NEW STATIC USER METHODS
		
		public static void AddUser()
		{
			UserSettingsForm u = new UserSettingsForm();

			// AddUser never calls SetDeveloper, so every field starts empty and the ID stays -1.
			u.FProjectList = FormMain.GetServerLogic().GetProjectList(0);
		
			if(u.ShowDialog() == DialogResult.OK)
			{
				DeveloperInfo i = u.GetDeveloper();
				ServerLogic.Service.SaveDeveloper(i);
			}
		}

		public static void EditUser(int AUserID)
		{
			UserSettingsForm u = new UserSettingsForm();
			u.FProjectList = FormMain.GetServerLogic().GetProjectList(0);

			DeveloperInfo i = ServerLogic.Service.GetDeveloper(AUserID);
			u.SetDeveloper(i);
			
			if(u.ShowDialog() == DialogResult.OK)
			{
				i = u.GetDeveloper();
				ServerLogic.Service.SaveDeveloper(i);
			}
		}

		public static void EditSelf()
		{
			UserSettingsForm u = new UserSettingsForm();
			u.FProjectList = FormMain.GetServerLogic().GetProjectList(0);
			// Self-editing hides both project tabs and locks the username; only the account's own
			// fields remain editable.
			u.tc_Types.TabPages.Remove(u.tpAccessRights);
			u.tc_Types.TabPages.Remove(u.tp_Projects);
			u.tbUsername.Enabled = false;
			DeveloperInfo i = ServerLogic.Service.GetDeveloper(-1);
			u.SetDeveloper(i);
			
			if(u.ShowDialog() == DialogResult.OK)
			{
				i = u.GetDeveloper();
				ServerLogic.Service.SaveDeveloper(i);
			}
		}

		#endregion

		#region event handlers

		/// <summary>
		/// Wired to both plus buttons. The chosen project is added unchecked (plain user) and only
		/// if its name is not already in the list.
		/// </summary>
		private void _addUserForProjectClick(object sender, System.EventArgs e)
		{
			ProjectListForm projectListForm = new ProjectListForm();
			projectListForm.FProjectFilter = 0;
		
			if (projectListForm.ShowDialog(this) == DialogResult.OK)
			{
				int PID = projectListForm.FSelectedProjectID;
				string P = FProjectList.GetValueByKey(PID);
				int i = lbUserAccessProjectList.Items.IndexOf(P);
				if(i == -1) this.lbUserAccessProjectList.Items.Add(P, false);
			}
		}

		private void _removeUserFromProjectClick(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 with no selection, which this test ignores.
			if (lbUserAccessProjectList.SelectedIndex >= 0)
				this.lbUserAccessProjectList.Items.RemoveAt(lbUserAccessProjectList.SelectedIndex);
		}

		private void _btnOKClick(object sender, System.EventArgs e)
		{
			// btnOK has no DialogResult of its own, so the form stays open until this handler sets
			// OK. Resetting to None first keeps the dialog open when a check fails.
			this.DialogResult = DialogResult.None;

			if(tbPassword.Text != tbPasswordConfirm.Text)
			{
				MessageBox.Show(ResourcesManager.GetString("msg_PasswordMismatch"));
				return;
			}
			
			// Mismatch is checked first; for example "abc" in both boxes passes the match test but
			// fails here because 3 < 8.
			if(tbPassword.Text.Length < 8)
			{
				MessageBox.Show(ResourcesManager.GetString("msg_PasswordMinimumLength8"));
				return;
			}
			
			this.DialogResult = DialogResult.OK;
		}

		private void cbRepositoryAdmin_CheckedChanged(object sender, EventArgs e)
		{
			// TabPages.Add appends, so a re-added access-rights tab always lands after the
			// existing tabs.
			if(cbRepositoryAdmin.Checked)
				this.tc_Types.TabPages.Remove(this.tpAccessRights);
			else 
				this.tc_Types.TabPages.Add(this.tpAccessRights);
		}
		#endregion

		/// <summary>
		/// Only tp_User and tpAccessRights are placed in tc_Types; tp_Projects is created but never
		/// added. Both password boxes mask input with '#'.
		/// </summary>
		private void InitializeComponent()
		{
            this.tc_Types = new System.Windows.Forms.TabControl();
            this.tp_User = new System.Windows.Forms.TabPage();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPasswordConfirm = new System.Windows.Forms.TextBox();
            this._lblPasswordConfirm = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this._lblPasswordExplain = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.cbRepositoryAdmin = new System.Windows.Forms.CheckBox();
            this.pnlAdmin = new System.Windows.Forms.Panel();
            this._btnUserProjectAdd = new System.Windows.Forms.Button();
            this._btnUserProjectRemove = new System.Windows.Forms.Button();
            this._lblProjectsThisUserIsValidFor = new System.Windows.Forms.Label();
            this.cbCannotChangePassword = new System.Windows.Forms.CheckBox();
            this.cbDisable = new System.Windows.Forms.CheckBox();
            this.lblComment = new System.Windows.Forms.Label();
            this._lblPasswordExplain2 = new System.Windows.Forms.Label();
            this.eComment = new System.Windows.Forms.TextBox();
            this.tp_Projects = new System.Windows.Forms.TabPage();
            this.tpAccessRights = new System.Windows.Forms.TabPage();
            this._lblAccessRightsExplanation = new System.Windows.Forms.Label();
            this.lbUserAccessProjectList = new System.Windows.Forms.CheckedListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tc_Types.SuspendLayout();
            this.tp_User.SuspendLayout();
            this.pnlAdmin.SuspendLayout();
            this.tpAccessRights.SuspendLayout();
            this.SuspendLayout();
            // 
            // tc_Types
            // 
            this.tc_Types.Controls.Add(this.tp_User);
            this.tc_Types.Controls.Add(this.tpAccessRights);
            this.tc_Types.Dock = System.Windows.Forms.DockStyle.Top;
            this.tc_Types.Name = "tc_Types";
            this.tc_Types.SelectedIndex = 0;
            this.tc_Types.Size = new System.Drawing.Size(379, 294);
            this.tc_Types.TabIndex = 27;
            // 
            // tp_User
            // 
            this.tp_User.Controls.Add(this.tbPassword);
            this.tp_User.Controls.Add(this.lblPassword);
            this.tp_User.Controls.Add(this.tbPasswordConfirm);
            this.tp_User.Controls.Add(this._lblPasswordConfirm);
            this.tp_User.Controls.Add(this.tbUsername);
            this.tp_User.Controls.Add(this.lblUsername);
            this.tp_User.Controls.Add(this.tbName);
            this.tp_User.Controls.Add(this.lblName);
            this.tp_User.Controls.Add(this._lblPasswordExplain);
            this.tp_User.Controls.Add(this.tbEmail);
            this.tp_User.Controls.Add(this.cbRepositoryAdmin);
            this.tp_User.Controls.Add(this.pnlAdmin);
            this.tp_User.Controls.Add(this.cbDisable);
            this.tp_User.Controls.Add(this.lblComment);
            this.tp_User.Controls.Add(this._lblPasswordExplain2);
            this.tp_User.Controls.Add(this.eComment);
            this.tp_User.Location = new System.Drawing.Point(4, 22);
            this.tp_User.Name = "tp_User";
            this.tp_User.Size = new System.Drawing.Size(371, 268);
            this.tp_User.TabIndex = 0;
            this.tp_User.Text = "User";
            // 
            // tbPassword
            // 
            this.tbPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPassword.Location = new System.Drawing.Point(96, 80);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '#';
            this.tbPassword.Size = new System.Drawing.Size(168, 15);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.Text = "";
            this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyPress);
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Location = new System.Drawing.Point(8, 82);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(80, 16);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            // 
            // tbPasswordConfirm
            // 
            this.tbPasswordConfirm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPasswordConfirm.Location = new System.Drawing.Point(96, 104);
            this.tbPasswordConfirm.Name = "tbPasswordConfirm";
            this.tbPasswordConfirm.PasswordChar = '#';
            this.tbPasswordConfirm.Size = new System.Drawing.Size(168, 15);
            this.tbPasswordConfirm.TabIndex = 3;
            this.tbPasswordConfirm.Text = "";
            this.tbPasswordConfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyPress);
            // 
            // _lblPasswordConfirm
            // 
            this._lblPasswordConfirm.BackColor = System.Drawing.Color.Transparent;
            this._lblPasswordConfirm.Location = new System.Drawing.Point(8, 106);
            this._lblPasswordConfirm.Name = "_lblPasswordConfirm";
            this._lblPasswordConfirm.Size = new System.Drawing.Size(80, 16);
            this._lblPasswordConfirm.TabIndex = 4;
            this._lblPasswordConfirm.Text = "Confirm:";
            // 
            // tbUsername
            // 
            this.tbUsername.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbUsername.Location = new System.Drawing.Point(96, 56);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(168, 15);
            this.tbUsername.TabIndex = 0;
            this.tbUsername.Text = "";
            this.tbUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyPress);
            // 
            // lblUsername
            // 
            this.lblUsername.BackColor = System.Drawing.Color.Transparent;
            this.lblUsername.Location = new System.Drawing.Point(8, 58);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(80, 16);
            this.lblUsername.TabIndex = 6;
            this.lblUsername.Text = "Username:";
            // 
            // tbName
            // 
            this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbName.Location = new System.Drawing.Point(96, 8);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(168, 15);
            this.tbName.TabIndex = 0;
            this.tbName.Text = "";
            this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyPress);
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(8, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(80, 16);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Full Name:";
            // 
            // _lblPasswordExplain
            // 
            this._lblPasswordExplain.ForeColor = System.Drawing.Color.Red;
            this._lblPasswordExplain.Location = new System.Drawing.Point(24, 126);
            this._lblPasswordExplain.Name = "_lblPasswordExplain";
            this._lblPasswordExplain.Size = new System.Drawing.Size(264, 20);
            this._lblPasswordExplain.TabIndex = 9;
            this._lblPasswordExplain.Text = "( Minimum length is 8 characters )";
            // 
            // tbEmail
            // 
            this.tbEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbEmail.Location = new System.Drawing.Point(96, 32);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(168, 15);
            this.tbEmail.TabIndex = 0;
            this.tbEmail.Text = "";
            this.tbEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeyPress);
            // 
            // cbRepositoryAdmin
            // 
            this.cbRepositoryAdmin.Location = new System.Drawing.Point(24, 189);
            this.cbRepositoryAdmin.Name = "cbRepositoryAdmin";
            this.cbRepositoryAdmin.Size = new System.Drawing.Size(248, 24);
            this.cbRepositoryAdmin.TabIndex = 0;
            this.cbRepositoryAdmin.Text = "Admin ( he can create new users )";
            this.cbRepositoryAdmin.CheckedChanged += new System.EventHandler(this.cbRepositoryAdmin_CheckedChanged);
            // 
            // pnlAdmin
            // 
            this.pnlAdmin.Controls.Add(this._btnUserProjectAdd);
            this.pnlAdmin.Controls.Add(this._btnUserProjectRemove);
            this.pnlAdmin.Controls.Add(this._lblProjectsThisUserIsValidFor);
            this.pnlAdmin.Controls.Add(this.cbCannotChangePassword);
            this.pnlAdmin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAdmin.Location = new System.Drawing.Point(0, 184);
            this.pnlAdmin.Name = "pnlAdmin";
            this.pnlAdmin.Size = new System.Drawing.Size(371, 88);
            this.pnlAdmin.TabIndex = 25;
            // 
            // _btnUserProjectAdd
            // 
            this._btnUserProjectAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this._btnUserProjectAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnUserProjectAdd.Location = new System.Drawing.Point(232, 56);
            this._btnUserProjectAdd.Name = "_btnUserProjectAdd";
            this._btnUserProjectAdd.Size = new System.Drawing.Size(60, 24);
            this._btnUserProjectAdd.TabIndex = 1;
            this._btnUserProjectAdd.Text = "+";
            this._btnUserProjectAdd.Click += new System.EventHandler(this._addUserForProjectClick);
            // 
            // _btnUserProjectRemove
            // 
            this._btnUserProjectRemove.Location = new System.Drawing.Point(298, 56);
            this._btnUserProjectRemove.Name = "_btnUserProjectRemove";
            this._btnUserProjectRemove.Size = new System.Drawing.Size(60, 24);
            this._btnUserProjectRemove.TabIndex = 2;
            this._btnUserProjectRemove.Text = "-";
            this._btnUserProjectRemove.Click += new System.EventHandler(this._removeUserFromProjectClick);
            // 
            // _lblProjectsThisUserIsValidFor
            // 
            this._lblProjectsThisUserIsValidFor.Location = new System.Drawing.Point(232, 0);
            this._lblProjectsThisUserIsValidFor.Name = "_lblProjectsThisUserIsValidFor";
            this._lblProjectsThisUserIsValidFor.Size = new System.Drawing.Size(136, 40);
            this._lblProjectsThisUserIsValidFor.TabIndex = 3;
            this._lblProjectsThisUserIsValidFor.Text = "Projects this user is valid for:";
            // 
            // cbCannotChangePassword
            // 
            this.cbCannotChangePassword.Location = new System.Drawing.Point(24, 8);
            this.cbCannotChangePassword.Name = "cbCannotChangePassword";
            this.cbCannotChangePassword.Size = new System.Drawing.Size(192, 16);
            this.cbCannotChangePassword.TabIndex = 3;
            this.cbCannotChangePassword.Text = "Cannot change password";
            // 
            // cbDisable
            // 
            this.cbDisable.Location = new System.Drawing.Point(24, 165);
            this.cbDisable.Name = "cbDisable";
            this.cbDisable.Size = new System.Drawing.Size(168, 24);
            this.cbDisable.TabIndex = 34;
            this.cbDisable.Text = "Disabled";
            // 
            // lblComment
            // 
            this.lblComment.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblComment.Location = new System.Drawing.Point(24, 143);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(80, 20);
            this.lblComment.TabIndex = 33;
            this.lblComment.Text = "Coment:";
            // 
            // _lblPasswordExplain2
            // 
            this._lblPasswordExplain2.Location = new System.Drawing.Point(16, 128);
            this._lblPasswordExplain2.Name = "_lblPasswordExplain2";
            this._lblPasswordExplain2.Size = new System.Drawing.Size(336, 16);
            this._lblPasswordExplain2.TabIndex = 32;
            this._lblPasswordExplain2.Text = "If this field is empty this is a new user.  Otherwise it is a change.";
            // 
            // eComment
            // 
            this.eComment.Location = new System.Drawing.Point(112, 144);
            this.eComment.Multiline = true;
            this.eComment.Name = "eComment";
            this.eComment.Size = new System.Drawing.Size(238, 44);
            this.eComment.TabIndex = 31;
            this.eComment.Text = "";
            // 
            // tp_Projects
            // 
            this.tp_Projects.Location = new System.Drawing.Point(4, 22);
            this.tp_Projects.Name = "tp_Projects";
            this.tp_Projects.Size = new System.Drawing.Size(371, 262);
            this.tp_Projects.TabIndex = 1;
            this.tp_Projects.Text = "Projects";
            // 
            // tpAccessRights
            // 
            this.tpAccessRights.Controls.Add(this._lblAccessRightsExplanation);
            this.tpAccessRights.Controls.Add(this.lbUserAccessProjectList);
            this.tpAccessRights.Controls.Add(this.btnAdd);
            this.tpAccessRights.Controls.Add(this.btnRemove);
            this.tpAccessRights.Location = new System.Drawing.Point(4, 22);
            this.tpAccessRights.Name = "tpAccessRights";
            this.tpAccessRights.Size = new System.Drawing.Size(371, 268);
            this.tpAccessRights.TabIndex = 2;
            this.tpAccessRights.Text = "Access rights";
            // 
            // _lblAccessRightsExplanation
            // 
            this._lblAccessRightsExplanation.Location = new System.Drawing.Point(8, 8);
            this._lblAccessRightsExplanation.Name = "_lblAccessRightsExplanation";
            this._lblAccessRightsExplanation.Size = new System.Drawing.Size(248, 24);
            this._lblAccessRightsExplanation.TabIndex = 29;
            this._lblAccessRightsExplanation.Text = "User access only for selected projects ";
            // 
            // lbUserAccessProjectList
            // 
            this.lbUserAccessProjectList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbUserAccessProjectList.Location = new System.Drawing.Point(16, 40);
            this.lbUserAccessProjectList.Name = "lbUserAccessProjectList";
            this.lbUserAccessProjectList.Size = new System.Drawing.Size(266, 180);
            this.lbUserAccessProjectList.TabIndex = 32;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(288, 40);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 24);
            this.btnAdd.TabIndex = 30;
            this.btnAdd.Text = "+";
            this.btnAdd.Click += new System.EventHandler(this._addUserForProjectClick);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(288, 72);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(60, 24);
            this.btnRemove.TabIndex = 31;
            this.btnRemove.Text = "-";
            this.btnRemove.Click += new System.EventHandler(this._removeUserFromProjectClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this._btnOKClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(296, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.Text = "Cancel";
            // 
            // UserSettingsForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(378, 330);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tc_Types);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User settings";
            this.tc_Types.ResumeLayout(false);
            this.tp_User.ResumeLayout(false);
            this.pnlAdmin.ResumeLayout(false);
            this.tpAccessRights.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
	}
}
