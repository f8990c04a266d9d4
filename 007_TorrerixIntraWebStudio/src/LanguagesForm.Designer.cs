using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
  public partial class LanguagesForm
  {
    private System.Windows.Forms.Button buttonAdd;
    private System.Windows.Forms.Button buttonEdit;

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.listBoxLanguages = new System.Windows.Forms.ListBox();
      this.buttonAdd = new System.Windows.Forms.Button();
      this.buttonEdit = new System.Windows.Forms.Button();
      this.buttonRefresh = new System.Windows.Forms.Button();
      this.buttonOk = new System.Windows.Forms.Button();
      this.buttonApply = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // listBoxLanguages
      // 
      this.listBoxLanguages.Location = new System.Drawing.Point(8, 8);
      this.listBoxLanguages.Name = "listBoxLanguages";
      this.listBoxLanguages.Size = new System.Drawing.Size(256, 225);
      this.listBoxLanguages.TabIndex = 0;
      this.listBoxLanguages.DoubleClick += new System.EventHandler(this.buttonEdit_Click);
      // 
      // buttonAdd
      // 
      this.buttonAdd.Location = new System.Drawing.Point(272, 8);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new System.Drawing.Size(80, 23);
      this.buttonAdd.TabIndex = 1;
      this.buttonAdd.Text = "&Add...";
      this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
      // 
      // buttonEdit
      // 
      this.buttonEdit.Location = new System.Drawing.Point(272, 40);
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Size = new System.Drawing.Size(80, 23);
      this.buttonEdit.TabIndex = 2;
      this.buttonEdit.Text = "&Edit...";
      this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
      // 
      // buttonRefresh
      // 
      this.buttonRefresh.Location = new System.Drawing.Point(272, 72);
      this.buttonRefresh.Name = "buttonRefresh";
      this.buttonRefresh.Size = new System.Drawing.Size(80, 23);
      this.buttonRefresh.TabIndex = 3;
      this.buttonRefresh.Text = "&Refresh";
      this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
      // 
      // buttonOk
      // 
      this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOk.Location = new System.Drawing.Point(104, 242);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(80, 23);
      this.buttonOk.TabIndex = 4;
      this.buttonOk.Text = "OK";
      // 
      // buttonApply
      // 
      this.buttonApply.Location = new System.Drawing.Point(188, 242);
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.Size = new System.Drawing.Size(80, 23);
      this.buttonApply.TabIndex = 5;
      this.buttonApply.Text = "Apply";
      this.buttonApply.Visible = false;
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(272, 242);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(80, 23);
      this.buttonCancel.TabIndex = 6;
      this.buttonCancel.Text = "Cancel";
      // 
      // LanguagesForm
      // 
      this.AcceptButton = this.buttonOk;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(360, 274);
      this.Controls.Add(this.listBoxLanguages);
      this.Controls.Add(this.buttonAdd);
      this.Controls.Add(this.buttonEdit);
      this.Controls.Add(this.buttonRefresh);
      this.Controls.Add(this.buttonOk);
      this.Controls.Add(this.buttonApply);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LanguagesForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Languages";
      this.Load += new System.EventHandler(this.buttonRefresh_Click);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
