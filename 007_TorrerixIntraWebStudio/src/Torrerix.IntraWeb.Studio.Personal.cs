/*
 * Shows a modal dialog that lets the user pick a placeholder variable on one of four tabs and
 * returns it as a string through Value. The constructor fills the System and RSS lists from the
 * given document's built-in and page variables. The Document tab yields a value only after Search
 * has picked a document. Value reads whichever tab is selected at the moment it is queried, so
 * callers should read it once the dialog has closed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Net.Sockets;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Collections.Generic;



   namespace Torrerix.IntraWeb.Studio{
   
    public class HTTPVariableWizard:Torrerix.Base.FormTemplateDialog {
       private System.Windows.Forms.Button btnOK;
       private System.Windows.Forms.Button btnCancel;
       private System.Windows.Forms.TabControl tabControl;
       private System.Windows.Forms.TabPage tpSystem;
       private System.Windows.Forms.ComboBox cbSystem;
       private System.Windows.Forms.Label lblSystem;
       private System.Windows.Forms.TabPage tpRSS;
       private System.Windows.Forms.ComboBox cbPage;
       private System.Windows.Forms.Label lblProject;
       private ServerProject FProject;
       private ServerFolder FFolder;
       private System.Windows.Forms.TabPage tpDoc;
       private System.Windows.Forms.Label lblDocument;
       private System.Windows.Forms.Label lblProperty;
       private System.Windows.Forms.TextBox tbDocument;
       private System.Windows.Forms.ComboBox cbDocProperty;
       private System.Windows.Forms.Button btnSearch;
       private System.Windows.Forms.TabPage tpIterator;
       private System.Windows.Forms.ComboBox cbIterator;
       private System.Windows.Forms.Label lblIterator;
       private ServerDoc FDoc;

       private System.ComponentModel.Container components = null;
       /// <summary>
       /// Stays null until Search picks a document, and returns to null if a later pick comes back
       /// empty.
       /// </summary>
       private ServerDoc FPickedDoc = null;
	
       public HTTPVariableWizard(ServerProject AProject, ServerFolder AFolder, ServerDoc ADoc) : base(){
                   InitializeComponent();

            // Clearing and re-adding the pages sets their display order to RSS, System, Document,
            // Iterator.
            tabControl.TabPages.Clear();
            tabControl.TabPages.Add(tpRSS);
            tabControl.TabPages.Add(tpSystem);
            tabControl.TabPages.Add(tpDoc);
            tabControl.TabPages.Add(tpIterator);

            FProject = AProject;
            FFolder = AFolder;
            FDoc = ADoc;

            // FDoc is dereferenced here, so the constructor needs a non-null document. Each entry
            // shows its key, and its value is stored wrapped in braces, so a value V becomes
            // "{V}".
            IWSStringDictionary LVars = FDoc.GetBuildInVariables();
            foreach (DictionaryEntry de in LVars) {
                cbSystem.Items.Add(new NameValue(de.Key.ToString(),"{" + de.Value.ToString() + "}"));
            }

            LVars = FDoc.GetPageVariables();
            foreach (DictionaryEntry de in LVars) {
                cbPage.Items.Add(new NameValue(de.Key.ToString(),"{" + de.Value.ToString() + "}"));
            }
       }

       protected override void Dispose(bool disposing){
        if (disposing){
          if(components != null) {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
       }

       private void InitializeComponent(){
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Torrerix.IntraWeb.Studio.HTTPVariableWizard));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpRSS = new System.Windows.Forms.TabPage();
            this.lblProject = new System.Windows.Forms.Label();
            this.cbPage = new System.Windows.Forms.ComboBox();
            this.tpDoc = new System.Windows.Forms.TabPage();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cbDocProperty = new System.Windows.Forms.ComboBox();
            this.lblDocument = new System.Windows.Forms.Label();
            this.tbDocument = new System.Windows.Forms.TextBox();
            this.lblProperty = new System.Windows.Forms.Label();
            this.tpIterator = new System.Windows.Forms.TabPage();
            this.cbIterator = new System.Windows.Forms.ComboBox();
            this.lblIterator = new System.Windows.Forms.Label();
            this.tpSystem = new System.Windows.Forms.TabPage();
            this.cbSystem = new System.Windows.Forms.ComboBox();
            this.lblSystem = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tpRSS.SuspendLayout();
            this.tpDoc.SuspendLayout();
            this.tpIterator.SuspendLayout();
            this.tpSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(176, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(256, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpRSS);
            this.tabControl.Controls.Add(this.tpSystem);
            this.tabControl.Controls.Add(this.tpDoc);
            this.tabControl.Controls.Add(this.tpIterator);
            this.tabControl.HotTrack = true;
            this.tabControl.ItemSize = new System.Drawing.Size(105, 21);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(320, 104);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl.TabIndex = 18;
            // 
            // tpRSS
            // 
            this.tpRSS.Controls.Add(this.lblProject);
            this.tpRSS.Controls.Add(this.cbPage);
            this.tpRSS.Location = new System.Drawing.Point(4, 25);
            this.tpRSS.Name = "tpRSS";
            this.tpRSS.Size = new System.Drawing.Size(312, 75);
            this.tpRSS.TabIndex = 4;
            this.tpRSS.Text = "RSS";
            // 
            // lblProject
            // 
            this.lblProject.Location = new System.Drawing.Point(8, 8);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(152, 16);
            this.lblProject.TabIndex = 1;
            this.lblProject.Text = "Project variable:";
            // 
            // cbPage
            // 
            this.cbPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPage.Location = new System.Drawing.Point(8, 24);
            this.cbPage.Name = "comboBox2";
            this.cbPage.Size = new System.Drawing.Size(296, 21);
            this.cbPage.Sorted = true;
            this.cbPage.TabIndex = 0;
            // 
            // tpDoc
            // 
            this.tpDoc.Controls.Add(this.btnSearch);
            this.tpDoc.Controls.Add(this.cbDocProperty);
            this.tpDoc.Controls.Add(this.tbDocument);
            this.tpDoc.Controls.Add(this.lblProperty);
            this.tpDoc.Controls.Add(this.lblDocument);
            this.tpDoc.Location = new System.Drawing.Point(4, 25);
            this.tpDoc.Name = "tpDoc";
            this.tpDoc.Size = new System.Drawing.Size(312, 75);
            this.tpDoc.TabIndex = 5;
            this.tpDoc.Text = "Document";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(96, 48);
            this.btnSearch.Name = "button1";
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "Search...";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cbDocProperty
            // 
            this.cbDocProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDocProperty.Items.AddRange(new object[] {
                    "CONTENT",
                    "DESCRIPTION",
                    "ENTRY",
                    "NAME",
                    "TITLE"});
            this.cbDocProperty.Location = new System.Drawing.Point(176, 24);
            this.cbDocProperty.Name = "comboBox3";
            this.cbDocProperty.Size = new System.Drawing.Size(121, 21);
            this.cbDocProperty.Sorted = true;
            this.cbDocProperty.TabIndex = 3;
            // 
            // lblDocument
            // 
            this.lblDocument.Location = new System.Drawing.Point(8, 8);
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Size = new System.Drawing.Size(100, 16);
            this.lblDocument.TabIndex = 0;
            this.lblDocument.Text = "Document:";
            // 
            // tbDocument
            // 
            this.tbDocument.Location = new System.Drawing.Point(8, 24);
            this.tbDocument.Name = "textBox1";
            this.tbDocument.ReadOnly = true;
            this.tbDocument.Size = new System.Drawing.Size(160, 20);
            this.tbDocument.TabIndex = 2;
            this.tbDocument.Text = "";
            // 
            // lblProperty
            // 
            this.lblProperty.Location = new System.Drawing.Point(176, 8);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Size = new System.Drawing.Size(100, 16);
            this.lblProperty.TabIndex = 1;
            this.lblProperty.Text = "Property:";
            // 
            // tpIterator
            // 
            this.tpIterator.Controls.Add(this.cbIterator);
            this.tpIterator.Controls.Add(this.lblIterator);
            this.tpIterator.Location = new System.Drawing.Point(4, 25);
            this.tpIterator.Name = "tpIterator";
            this.tpIterator.Size = new System.Drawing.Size(312, 75);
            this.tpIterator.TabIndex = 6;
            this.tpIterator.Text = "Iterator";
            // 
            // cbIterator
            // 
            this.cbIterator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIterator.Items.AddRange(new object[] {
                    "CONTENT",
                    "DESCRIPTION",
                    "ENTRY",
                    "NAME",
                    "TITLE"});
            this.cbIterator.Location = new System.Drawing.Point(8, 24);
            this.cbIterator.Name = "comboBox4";
            this.cbIterator.Size = new System.Drawing.Size(296, 21);
            this.cbIterator.Sorted = true;
            this.cbIterator.TabIndex = 5;
            // 
            // lblIterator
            // 
            this.lblIterator.Location = new System.Drawing.Point(8, 8);
            this.lblIterator.Name = "lblIterator";
            this.lblIterator.Size = new System.Drawing.Size(100, 16);
            this.lblIterator.TabIndex = 4;
            this.lblIterator.Text = "Property:";
            // 
            // tpSystem
            // 
            this.tpSystem.Controls.Add(this.lblSystem);
            this.tpSystem.Controls.Add(this.cbSystem);
            this.tpSystem.Location = new System.Drawing.Point(4, 25);
            this.tpSystem.Name = "tpSystem";
            this.tpSystem.Size = new System.Drawing.Size(312, 75);
            this.tpSystem.TabIndex = 3;
            this.tpSystem.Text = "System";
            // 
            // cbSystem
            // 
            this.cbSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSystem.Location = new System.Drawing.Point(8, 24);
            this.cbSystem.Name = "cbSystem";
            this.cbSystem.Size = new System.Drawing.Size(296, 21);
            this.cbSystem.Sorted = true;
            this.cbSystem.TabIndex = 0;
            // 
            // lblSystem
            // 
            this.lblSystem.Location = new System.Drawing.Point(8, 8);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(296, 16);
            this.lblSystem.TabIndex = 1;
            this.lblSystem.Text = "System variable:";
            // 
            // HTTPVariableWizard
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(338, 152);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTTPVariableWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a variable";
            this.tabControl.ResumeLayout(false);
            this.tpRSS.ResumeLayout(false);
            this.tpDoc.ResumeLayout(false);
            this.tpIterator.ResumeLayout(false);
            this.tpSystem.ResumeLayout(false);
            this.ResumeLayout(false);

       }

       private void btnSearch_Click(object sender, EventArgs e) {
            ServerDoc LDoc;

            // A null result clears FPickedDoc but leaves the old text in tbDocument, so Value then
            // returns "" for the Document tab.
            LDoc = ProjectFilePicker.PickFile(this, FProject, PickFileDocumentType.All);
            FPickedDoc = LDoc;

            if (FPickedDoc != null) {
                tbDocument.Text = FPickedDoc.GetHTTPRef();
            }
       }

       public string Value {
        get {
            // For example, a document whose FPK is 42 with TITLE chosen gives "{%DOC.42.TITLE%}".
            if (tabControl.SelectedTab == tpDoc)
                return (FPickedDoc == null || cbDocProperty.Text == "") ? "" : "{%DOC." + FPickedDoc.FPK + "." + cbDocProperty.Text + "%}";
            if (tabControl.SelectedTab == tpIterator)
                return cbIterator.Text == "" ? "" : "{%" + cbIterator.Text + "%}";
            // Any tab other than System, Document and Iterator falls back to cbPage, which sits on
            // the RSS tab.
            ComboBox cb = tabControl.SelectedTab == tpSystem ? cbSystem : cbPage;
            return cb.SelectedItem == null ? "" : ((NameValue) cb.SelectedItem).Value;
        }
        set {
        }
       }
    }
    
}
