/*
 * Modal dialog for one variable: a single-line name box and a multiline, scrollable value box,
 * both public so the caller fills and reads them around ShowDialog. OK and Cancel close it with
 * the matching DialogResult.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Torrerix.Base;

namespace Torrerix.IntraWeb.Studio
{
	public class VarsEditForm : FormTemplateDialog
	{
		public System.Windows.Forms.TextBox tbValue;
		public System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblName;

		private System.Windows.Forms.Label lblValue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VarsEditForm()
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
		/// MaxLength 0 on tbValue lifts the default length limit.
		/// </summary>
		private void InitializeComponent()
		{
            ResourceManager rm = new ResourceManager(typeof (VarsEditForm));
            this.lblName = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(8, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 16);
            this.lblName.TabIndex = 19;
            this.lblName.Text = "Name:";
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(8, 56);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(100, 16);
            this.lblValue.TabIndex = 20;
            this.lblValue.Text = "Value:";
            // 
            // tbValue
            // 
            this.tbValue.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.tbValue.Location = new System.Drawing.Point(8, 72);
            this.tbValue.MaxLength = 0;
            this.tbValue.Multiline = true;
            this.tbValue.Name = "tbValue";
            this.tbValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbValue.Size = new System.Drawing.Size(360, 304);
            this.tbValue.TabIndex = 18;
            this.tbValue.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(200, 384);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(288, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(8, 24);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(360, 20);
            this.tbName.TabIndex = 17;
            this.tbName.Text = "";
            // 
            // VarsEditForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(376, 413);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(this.tbName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "VarsEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit variable";
            this.ResumeLayout(false);
		}
	}
}
