/*
 * Lets the user pick an old template and a replacement template for one project, and exposes both
 * choices as the public OldTemplateID and NewTemplateID fields. Each Pick button opens an
 * ExternalTemplatePicker for the project ID given to the constructor, stores the picked ID, and
 * shows either "(None)" or the document's HTTP reference in the read-only-looking text box beside
 * it. OK and Cancel only set DialogResult, so the caller reads the two fields after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio {
    public class ReplaceTemplateForm : Torrerix.Base.FormTemplateDialog {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnOld;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.TextBox txtOld;
        private System.Windows.Forms.TextBox txtNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private int FProjectID;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Zero is both the starting value and what a picker returns for no template, so a caller
        /// cannot tell "never picked" from "picked none".
        /// </summary>
        public int OldTemplateID = 0;
        public int NewTemplateID = 0;

        public ReplaceTemplateForm(int AProjectID) {
            InitializeComponent();
            this.FProjectID = AProjectID;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing )	{
                if(this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReplaceTemplateForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOld = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.txtOld = new System.Windows.Forms.TextBox();
            this.txtNew = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(144, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = DialogResult.OK;
            // 
            // btnOld
            // 
            this.btnOld.Location = new System.Drawing.Point(232, 32);
            this.btnOld.Name = "btnOld";
            this.btnOld.TabIndex = 1;
            this.btnOld.Text = "&Pick...";
            this.btnOld.Click += new System.EventHandler(this.btnOld_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(232, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(232, 80);
            this.btnNew.Name = "btnNew";
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "P&ick...";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // txtOld
            // 
            this.txtOld.Location = new System.Drawing.Point(8, 32);
            this.txtOld.Name = "txtOld";
            this.txtOld.Size = new System.Drawing.Size(216, 20);
            this.txtOld.TabIndex = 4;
            this.txtOld.Text = "";
            // 
            // txtNew
            // 
            this.txtNew.Location = new System.Drawing.Point(8, 80);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new System.Drawing.Size(216, 20);
            this.txtNew.TabIndex = 5;
            this.txtNew.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Old template:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Replace with template:";
            // 
            // ReplaceTemplateForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 157);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.txtOld);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnOld);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceTemplateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Replace Template";
            this.ControlBox = false;
            this.ResumeLayout(false);
        }

        private void btnNew_Click(object sender, System.EventArgs e) {
            ExternalTemplatePicker dlg = new ExternalTemplatePicker(FProjectID);

            // Cancelling the picker leaves the earlier ID and text in place.
            if(dlg.ShowDialog() == DialogResult.OK) {
                NewTemplateID = dlg.TemplateID;

                // A zero ID is not looked up on the server; the box shows "(None)" instead.
                if(NewTemplateID == 0) {
                    txtNew.Text = "(None)";
                    return;
                }

                txtNew.Text = ServerLogic.GetServerDoc(this.NewTemplateID).GetHTTPRef(true);
            }
        }

        private void btnOld_Click(object sender, System.EventArgs e) {
            ExternalTemplatePicker dlg = new ExternalTemplatePicker(FProjectID);

            if(dlg.ShowDialog() == DialogResult.OK) {
                OldTemplateID = dlg.TemplateID;

                if(OldTemplateID == 0) {
                    txtOld.Text = "(None)";
                    return;
                }

                txtOld.Text = ServerLogic.GetServerDoc(this.OldTemplateID).GetHTTPRef(true);
            }
        }
    }
}
