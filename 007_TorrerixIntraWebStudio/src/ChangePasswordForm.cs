/*
 * Builds a fixed-size dialog with three masked password fields and OK/Cancel buttons whose
 * DialogResult values close it; nothing here checks the entered text.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio
{
    public class ChangePasswordForm : FormTemplateDialog
    {
        private TextBox oldPassword;
        private TextBox newPassword;
        private Label newPasswordLabel;
        private Label oldPasswordLabel;
        private TextBox confirmPassword;
        private Label confirmPasswordLabel;
        private Button okButton;
        private Button cancelButton;

        private System.ComponentModel.Container components = null;

        public ChangePasswordForm()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so the base form always gets its own cleanup.
            base.Dispose( disposing );
        }

        #region Designer generated code
        
        /// <summary>
        /// The new-password box sits above the old one (y 24 versus 72), and its lower TabIndex of
        /// 6 gives it focus first.
        /// </summary>
        private void InitializeComponent()
        {
            oldPassword = new TextBox();
            newPassword = new TextBox();
            newPasswordLabel = new Label();
            oldPasswordLabel = new Label();
            confirmPassword = new TextBox();
            confirmPasswordLabel = new Label();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();

            oldPassword.Location = new Point(8, 72);
            oldPassword.Name = "oldPassword";
            oldPassword.PasswordChar = '*';
            oldPassword.Size = new Size(160, 20);
            oldPassword.TabIndex = 7;
            oldPassword.Text = "";

            newPassword.Location = new Point(8, 24);
            newPassword.Name = "newPassword";
            newPassword.PasswordChar = '*';
            newPassword.Size = new Size(160, 20);
            newPassword.TabIndex = 6;
            newPassword.Text = "";

            newPasswordLabel.Location = new Point(8, 8);
            newPasswordLabel.Name = "newPasswordLabel";
            newPasswordLabel.Size = new Size(100, 16);
            newPasswordLabel.TabIndex = 4;
            newPasswordLabel.Text = "Novo Password";

            oldPasswordLabel.Location = new Point(8, 56);
            oldPasswordLabel.Name = "oldPasswordLabel";
            oldPasswordLabel.Size = new Size(100, 16);
            oldPasswordLabel.TabIndex = 5;
            oldPasswordLabel.Text = "Password anterior";

            confirmPassword.Location = new Point(8, 120);
            confirmPassword.Name = "confirmPassword";
            confirmPassword.PasswordChar = '*';
            confirmPassword.Size = new Size(160, 20);
            confirmPassword.TabIndex = 9;
            confirmPassword.Text = "";

            confirmPasswordLabel.Location = new Point(8, 104);
            confirmPasswordLabel.Name = "confirmPasswordLabel";
            confirmPasswordLabel.Size = new Size(152, 16);
            confirmPasswordLabel.TabIndex = 8;
            confirmPasswordLabel.Text = "Confirme o Password";

            okButton.DialogResult = DialogResult.OK;
            okButton.ImageAlign = ContentAlignment.MiddleLeft;
            okButton.Location = new Point(8, 152);
            okButton.Name = "okButton";
            okButton.TabIndex = 10;
            okButton.Text = "OK";

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.ImageAlign = ContentAlignment.MiddleLeft;
            cancelButton.Location = new Point(96, 152);
            cancelButton.Name = "cancelButton";
            cancelButton.TabIndex = 11;
            cancelButton.Text = "Cancelar";

            AcceptButton = okButton;
            this.AutoScaleBaseSize = new Size(5, 13);
            CancelButton =cancelButton;
            ClientSize = new Size(176, 181);
            ControlBox = false;
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(confirmPassword);
            Controls.Add(confirmPasswordLabel);
            Controls.Add(oldPassword);
            Controls.Add(newPassword);
            Controls.Add(oldPasswordLabel);
            Controls.Add(newPasswordLabel);
            Name = "ChangePasswordForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Altera Password";

            ResumeLayout(false);
            #endregion            
        }
    }
}
