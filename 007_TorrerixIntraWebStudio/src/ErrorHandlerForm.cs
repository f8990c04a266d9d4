/*
 * Shows an error dialog with a message, a collapsible read-only details box and an opt-in report
 * section holding an e-mail field and a free-text description. The caller sets Message, Details
 * and optionally Email before showing it, then reads ShouldSendReport, Description and Email once
 * it closes with OK. On Load the form starts collapsed at height 336. The Details button switches
 * between that height and 560, which uncovers the details box at y 304.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Summary description for ErrorHandlerForm.
	/// </summary>
	public class ErrorHandlerForm : System.Windows.Forms.Form
	{
		//---------------------------------------------------------------------------
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnShowDetails;
		private System.Windows.Forms.CheckBox cbSendReport;
		private System.Windows.Forms.Label lbErrorMessage;
		private System.Windows.Forms.TextBox tbErrorDetails;
		private System.Windows.Forms.PictureBox picApplication;
		private System.Windows.Forms.TextBox tbDescription;
		private System.Windows.Forms.Label lbDescription;
		private System.Windows.Forms.Label lbDescriptionCaption;
		private System.Windows.Forms.TextBox tbEmail;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//---------------------------------------------------------------------------
		public ErrorHandlerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		//---------------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		//---------------------------------------------------------------------------
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ErrorHandlerForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnShowDetails = new System.Windows.Forms.Button();
			this.cbSendReport = new System.Windows.Forms.CheckBox();
			this.lbErrorMessage = new System.Windows.Forms.Label();
			this.tbErrorDetails = new System.Windows.Forms.TextBox();
			this.picApplication = new System.Windows.Forms.PictureBox();
			this.tbDescription = new System.Windows.Forms.TextBox();
			this.lbDescription = new System.Windows.Forms.Label();
			this.lbDescriptionCaption = new System.Windows.Forms.Label();
			this.tbEmail = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOK.Location = new System.Drawing.Point(384, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// btnShowDetails
			// 
			this.btnShowDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnShowDetails.Location = new System.Drawing.Point(296, 272);
			this.btnShowDetails.Name = "btnShowDetails";
			this.btnShowDetails.TabIndex = 1;
			this.btnShowDetails.Text = "&Details";
			this.btnShowDetails.Click += new System.EventHandler(this.btnShowDetails_Click);
			// 
			// cbSendReport
			// 
			this.cbSendReport.Checked = true;
			this.cbSendReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSendReport.Location = new System.Drawing.Point(16, 80);
			this.cbSendReport.Name = "cbSendReport";
			this.cbSendReport.Size = new System.Drawing.Size(264, 16);
			this.cbSendReport.TabIndex = 3;
			this.cbSendReport.Text = "Send error report to Torrerix ( recommended )";
			this.cbSendReport.CheckedChanged += new System.EventHandler(this.cbSendReport_CheckedChanged);
			// 
			// lbErrorMessage
			// 
			this.lbErrorMessage.Location = new System.Drawing.Point(72, 16);
			this.lbErrorMessage.Name = "lbErrorMessage";
			this.lbErrorMessage.Size = new System.Drawing.Size(384, 56);
			this.lbErrorMessage.TabIndex = 4;
			this.lbErrorMessage.Text = "ErrorMessage";
			// 
			// tbErrorDetails
			// 
			this.tbErrorDetails.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbErrorDetails.Location = new System.Drawing.Point(16, 304);
			this.tbErrorDetails.Multiline = true;
			this.tbErrorDetails.Name = "tbErrorDetails";
			this.tbErrorDetails.ReadOnly = true;
			this.tbErrorDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbErrorDetails.Size = new System.Drawing.Size(440, 216);
			this.tbErrorDetails.TabIndex = 5;
			this.tbErrorDetails.Text = "";
			this.tbErrorDetails.WordWrap = false;
			// 
			// picApplication
			// 
			this.picApplication.Image = ((System.Drawing.Image)(resources.GetObject("picApplication.Image")));
			this.picApplication.Location = new System.Drawing.Point(16, 24);
			this.picApplication.Name = "picApplication";
			this.picApplication.Size = new System.Drawing.Size(40, 32);
			this.picApplication.TabIndex = 6;
			this.picApplication.TabStop = false;
			// 
			// tbDescription
			// 
			this.tbDescription.Location = new System.Drawing.Point(16, 168);
			this.tbDescription.MaxLength = 0;
			this.tbDescription.Multiline = true;
			this.tbDescription.Name = "tbDescription";
			this.tbDescription.Size = new System.Drawing.Size(440, 96);
			this.tbDescription.TabIndex = 7;
			this.tbDescription.Text = "";
			// 
			// lbDescription
			// 
			this.lbDescription.Location = new System.Drawing.Point(16, 152);
			this.lbDescription.Name = "lbDescription";
			this.lbDescription.Size = new System.Drawing.Size(440, 16);
			this.lbDescription.TabIndex = 8;
			this.lbDescription.Text = "Please describe what you were doing when this error occurred";
			// 
			// lbDescriptionCaption
			// 
			this.lbDescriptionCaption.Location = new System.Drawing.Point(16, 104);
			this.lbDescriptionCaption.Name = "lbDescriptionCaption";
			this.lbDescriptionCaption.Size = new System.Drawing.Size(128, 16);
			this.lbDescriptionCaption.TabIndex = 9;
			this.lbDescriptionCaption.Text = "Your e-mail address:";
			// 
			// tbEmail
			// 
			this.tbEmail.Location = new System.Drawing.Point(16, 120);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(232, 20);
			this.tbEmail.TabIndex = 10;
			this.tbEmail.Text = "";
			// 
			// ErrorHandlerForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 533);
			this.ControlBox = false;
			this.Controls.Add(this.tbEmail);
			this.Controls.Add(this.lbDescriptionCaption);
			this.Controls.Add(this.lbDescription);
			this.Controls.Add(this.tbDescription);
			this.Controls.Add(this.picApplication);
			this.Controls.Add(this.tbErrorDetails);
			this.Controls.Add(this.lbErrorMessage);
			this.Controls.Add(this.cbSendReport);
			this.Controls.Add(this.btnShowDetails);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorHandlerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unhandled Delphi Exception";
			this.Load += new System.EventHandler(this.ErrorHandlerForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		//---------------------------------------------------------------------------
		private void btnShowDetails_Click(object sender, System.EventArgs e)
		{
			// Hiding the box falls through to the collapsed height. Showing it returns early after
			// enlarging the form to 560, so the box, which starts at 304 and is 216 high, fits.
			if ( tbErrorDetails.Visible )
				tbErrorDetails.Visible = false;
			else {
				tbErrorDetails.Visible = true;

				this.Height = 560;

				return;
			}
			this.Height = 336;
		}
		//---------------------------------------------------------------------------
		private void ErrorHandlerForm_Load(object sender, System.EventArgs e)
		{
			tbErrorDetails.Visible = false;

			this.Height = 336;
		}
		//---------------------------------------------------------------------------
		private void cbSendReport_CheckedChanged(object sender, System.EventArgs e)
		{
			// The e-mail and description fields accept input only while a report is to be sent.
			tbDescription.Enabled = cbSendReport.Checked;
			tbEmail.Enabled = cbSendReport.Checked;
		}
		//---------------------------------------------------------------------------
		public bool ShouldSendReport {
			// Reads the checkbox directly, so it reflects the state when the dialog was closed.
			get { return cbSendReport.Checked; }
		}

		public string Message {
			get { return lbErrorMessage.Text; }
			set { lbErrorMessage.Text = value; }
		}

		public string Details {
			get { return tbErrorDetails.Text; }
			// Splits on '\n' only and assigns Lines, so the getter returns the text as the box
			// rejoins it: "a\nb" comes back as "a\r\nb" on Windows. A null value throws.
			set { tbErrorDetails.Lines = value.Split("\n".ToCharArray()); }
		}

		public string Description {
			get { return tbDescription.Text; }
		}

		public string Email {
			get { return tbEmail.Text; }
			set { tbEmail.Text = value; }
		}

	}
	//---------------------------------------------------------------------------
}
