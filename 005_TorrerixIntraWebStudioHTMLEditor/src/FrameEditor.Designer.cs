using System;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
  public partial class FrameEditor
  {
    private void InitializeComponent()
    {
      this.tvFrameStructure = new System.Windows.Forms.TreeView();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabContent = new System.Windows.Forms.TabPage();
      this.tabAttributes = new System.Windows.Forms.TabPage();
      this.tabSource = new System.Windows.Forms.TabPage();
      this.lblSrcContent = new System.Windows.Forms.Label();
      this.lsbSrcContent = new System.Windows.Forms.ListBox();
      this.btnSrcRemove = new System.Windows.Forms.Button();
      this.lblAttributes = new System.Windows.Forms.Label();
      this.lblSource = new System.Windows.Forms.Label();
      this.txtSource = new System.Windows.Forms.TextBox();
      this.btnBrowseSource = new System.Windows.Forms.Button();
      this.lblCaption = new System.Windows.Forms.Label();
      this.txtCaption = new System.Windows.Forms.TextBox();
      this.btnRemove = new System.Windows.Forms.Button();
      this.lblSrcTag = new System.Windows.Forms.Label();
      this.lblSrcAttribs = new System.Windows.Forms.Label();
      this.txtSrcSource = new System.Windows.Forms.TextBox();
      this.ofd1 = new System.Windows.Forms.OpenFileDialog();
      this.groupBox1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tvFrameStructure
      // 
      this.tvFrameStructure.HideSelection = false;
      this.tvFrameStructure.Location = new System.Drawing.Point(8, 8);
      this.tvFrameStructure.Name = "tvFrameStructure";
      this.tvFrameStructure.Size = new System.Drawing.Size(240, 264);
      this.tvFrameStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.onTvFrameStructureSelect);
      this.tvFrameStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFrameStructure_AfterSelect);
      // 
      // tabContent: the children of a frameset
      // 
      this.lblSrcContent.Location = new System.Drawing.Point(8, 8);
      this.lblSrcContent.Size = new System.Drawing.Size(200, 16);
      this.lblSrcContent.Text = "Frames of this frameset:";
      this.lsbSrcContent.Location = new System.Drawing.Point(8, 28);
      this.lsbSrcContent.Name = "lsbSrcContent";
      this.lsbSrcContent.Size = new System.Drawing.Size(200, 120);
      this.btnSrcRemove.Location = new System.Drawing.Point(8, 156);
      this.btnSrcRemove.Name = "btnSrcRemove";
      this.btnSrcRemove.Text = "Remove";
      this.btnSrcRemove.Click += new System.EventHandler(this.onBtnRemoveClick);
      this.tabContent.Controls.AddRange(new Control[] { this.lblSrcContent, this.lsbSrcContent, this.btnSrcRemove });
      this.tabContent.Text = "Content";
      // 
      // tabAttributes: source and name of a frame
      // 
      this.lblAttributes.Location = new System.Drawing.Point(8, 8);
      this.lblAttributes.Size = new System.Drawing.Size(200, 16);
      this.lblAttributes.Text = "Frame attributes:";
      this.lblSource.Location = new System.Drawing.Point(8, 36);
      this.lblSource.Size = new System.Drawing.Size(56, 16);
      this.lblSource.Text = "Source:";
      this.txtSource.Location = new System.Drawing.Point(64, 32);
      this.txtSource.Name = "txtSource";
      this.txtSource.Size = new System.Drawing.Size(112, 20);
      this.txtSource.TextChanged += new System.EventHandler(this.tbAttribsTextChanged);
      this.btnBrowseSource.Location = new System.Drawing.Point(180, 31);
      this.btnBrowseSource.Name = "btnBrowseSource";
      this.btnBrowseSource.Size = new System.Drawing.Size(28, 22);
      this.btnBrowseSource.Text = "...";
      this.btnBrowseSource.Click += new System.EventHandler(this.onBtnBrowseClick);
      this.lblCaption.Location = new System.Drawing.Point(8, 64);
      this.lblCaption.Size = new System.Drawing.Size(56, 16);
      this.lblCaption.Text = "Name:";
      this.txtCaption.Location = new System.Drawing.Point(64, 60);
      this.txtCaption.Name = "txtCaption";
      this.txtCaption.Size = new System.Drawing.Size(144, 20);
      this.txtCaption.TextChanged += new System.EventHandler(this.rtfAttribsTextChanged);
      this.btnRemove.Location = new System.Drawing.Point(8, 92);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Text = "Remove";
      this.btnRemove.Click += new System.EventHandler(this.onBtnRemoveClick);
      this.tabAttributes.Controls.AddRange(new Control[] { this.lblAttributes, this.lblSource, this.txtSource, this.btnBrowseSource,
        this.lblCaption, this.txtCaption, this.btnRemove });
      this.tabAttributes.Text = "Attributes";
      // 
      // tabSource: the text shown where frames are not supported
      // 
      this.lblSrcTag.Location = new System.Drawing.Point(8, 8);
      this.lblSrcTag.Size = new System.Drawing.Size(200, 16);
      this.lblSrcTag.Text = "<noframes>";
      this.lblSrcAttribs.Location = new System.Drawing.Point(8, 28);
      this.lblSrcAttribs.Size = new System.Drawing.Size(200, 16);
      this.lblSrcAttribs.Text = "Content:";
      this.txtSrcSource.Location = new System.Drawing.Point(8, 48);
      this.txtSrcSource.Multiline = true;
      this.txtSrcSource.Name = "txtSrcSource";
      this.txtSrcSource.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtSrcSource.Size = new System.Drawing.Size(200, 130);
      this.txtSrcSource.TextChanged += new System.EventHandler(this.tbSrcAttribsTextChanged);
      this.tabSource.Controls.AddRange(new Control[] { this.lblSrcTag, this.lblSrcAttribs, this.txtSrcSource });
      this.tabSource.Text = "No frames";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.AddRange(new Control[] { this.tabContent, this.tabAttributes, this.tabSource });
      this.tabControl1.Location = new System.Drawing.Point(8, 16);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.Size = new System.Drawing.Size(224, 224);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.tabControl1);
      this.groupBox1.Location = new System.Drawing.Point(256, 8);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(240, 248);
      this.groupBox1.Text = "Selected element";
      // 
      // btnOK, btnCancel
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(336, 264);
      this.btnOK.Name = "btnOK";
      this.btnOK.Text = "&OK";
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(420, 264);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Text = "&Cancel";
      this.ofd1.Filter = "HTML files (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
      // 
      // FrameEditor
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(504, 296);
      this.Controls.AddRange(new Control[] { this.tvFrameStructure, this.groupBox1, this.btnOK, this.btnCancel });
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrameEditor";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Frameset";
      this.groupBox1.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
