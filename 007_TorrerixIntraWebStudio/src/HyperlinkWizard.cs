/*
 * Provides a modal "Insert Link" dialog that lets the user build a hyperlink target in one of five
 * ways: a project document, a typed URL, an anchor in the current document, an RSS feed of a
 * project folder, or a system placeholder. The constructor fills the System and RSS Feeds lists
 * with display-name/placeholder pairs. Fill then reads an existing link and selects the matching
 * tab and value. Url and InNewWindow read and write whichever tab is selected, so Tab must be set
 * before either is used. The Browse handler opens the project file picker and puts the chosen
 * document's path, relative to the folder, into the document box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio
{
	public class HyperlinkWizard : FormTemplateDialog
	{
		/// <summary>
		/// Tab identifiers used by Tab, Url and InNewWindow; the Tab getter maps them from the
		/// selected page by reference, and their 0–4 values follow the page order the constructor
		/// sets up.
		/// </summary>
		private const int TAB_DOCUMENT = 0;
		private const int TAB_TEXT_URL = 1;
		private const int TAB_DOCUMENT_REF = 2;
		private const int TAB_RSS_FEEDS = 3;
		private const int TAB_SYSTEM = 4;

		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox checkBoxDocumentNewWindow;
		/// <summary>
		/// Project, folder and edited document given to the constructor; folder is the base for
		/// relative document paths in Browse, Fill and Url.
		/// </summary>
		private ServerProject project;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textBoxDocument;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageDocument;
		private System.Windows.Forms.TabPage tabPageUrl;
		private System.Windows.Forms.TabPage tabPageAnchor;
		private System.Windows.Forms.CheckBox checkBoxUrlNewWindow;
		private ServerFolder folder;
		private ServerDoc doc;
		private System.Windows.Forms.TabPage tabPageSystem;
		private System.Windows.Forms.ComboBox comboBoxSystem;
		private System.Windows.Forms.Label labelSystem;
		private System.Windows.Forms.TabPage tabPageRSS;
		private System.Windows.Forms.ComboBox comboBoxRSS;
		private System.Windows.Forms.Label labelRSS;
		private System.Windows.Forms.ComboBox comboBoxAnchor;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Pages are cleared and re-added after InitControls so the visible order is Document, Url,
		/// Anchor, RSS, System, which differs from the designer order.
		/// </summary>
		public HyperlinkWizard(ServerProject AProject, ServerFolder AFolder, ServerDoc ADoc)
		{
  		InitControls();

      tabControl.TabPages.Clear();
      tabControl.TabPages.Add(tabPageDocument);
      tabControl.TabPages.Add(tabPageUrl);
      tabControl.TabPages.Add(tabPageAnchor);
      tabControl.TabPages.Add(tabPageRSS);
      tabControl.TabPages.Add(tabPageSystem);

      project = AProject;
      folder = AFolder;
      doc = ADoc;

			// The "RSS Feed" system entry exists only for folders with a feed. Fill given
			// "{%URL.RSS%}" for a folder without one finds no System match and ends on the
			// text-URL tab.
			if (folder.GetHasRSSFeed())
      {
				comboBoxSystem.Items.Add(new NameValue("RSS Feed", "{%URL.RSS%}"));
      }

      comboBoxSystem.Items.Add(new NameValue("Previous", "{%URL.PREVIOUS%}"));
      comboBoxSystem.Items.Add(new NameValue("Next", "{%URL.NEXT%}"));
		  comboBoxSystem.Items.Add(new NameValue("Current document in iterator", "{%URL%}"));
      // Each language key is turned into an int with Int32.Parse, so a non-numeric key throws here
      // and the dialog is not built.
      foreach (DictionaryEntry DE in project.GetLanguageList())
			{
				Torrerix.IntraWeb.Studio.WebService.LanguageInfo language = 
					ServerLogic.GetLanguage(Int32.Parse(DE.Key.ToString()));
				comboBoxSystem.Items.Add(new NameValue(
					"Language: " + language.EnglishName, 
					"{%URL.LANG." + language.ISOCode + Base.Consts.IW_LINK_POSTFIX));
			}

      // Each RSS-enabled folder becomes one entry whose value embeds its FolderID; this is the
      // exact string Fill compares against.
      ProjectTreeDS.FolderRow[] list = project.GetFoldersWithRSS();
			for (int i = 0; i < list.Length; i++)
			{
				ProjectTreeDS.FolderRow row = list[i];
        string title = row.Title;
        // Label fallback: the row's Title, then the folder's HTTP path, then "<<Root>>" when both
        // are empty.
        if (title == "")
        {
          title = ServerLogic.GetServerFolder(row.FolderID).GetHTTPRef();
          if (title == "")
            title =  "<<Root>>";
        }
        comboBoxRSS.Items.Add(new NameValue(
          title, "{%URL.RSS." + row.FolderID + Base.Consts.IW_LINK_POSTFIX));
			}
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitControls()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HyperlinkWizard));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxDocumentNewWindow = new System.Windows.Forms.CheckBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textBoxDocument = new System.Windows.Forms.TextBox();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageDocument = new System.Windows.Forms.TabPage();
			this.tabPageUrl = new System.Windows.Forms.TabPage();
			this.checkBoxUrlNewWindow = new System.Windows.Forms.CheckBox();
			this.tabPageRSS = new System.Windows.Forms.TabPage();
			this.labelRSS = new System.Windows.Forms.Label();
			this.comboBoxRSS = new System.Windows.Forms.ComboBox();
			this.tabPageSystem = new System.Windows.Forms.TabPage();
			this.labelSystem = new System.Windows.Forms.Label();
			this.comboBoxSystem = new System.Windows.Forms.ComboBox();
			this.tabPageAnchor = new System.Windows.Forms.TabPage();
			this.comboBoxAnchor = new System.Windows.Forms.ComboBox();
			// Layout is suspended while controls are configured and resumed at the end of this
			// method so the form is laid out once.
			this.tabControl.SuspendLayout();
			this.tabPageDocument.SuspendLayout();
			this.tabPageUrl.SuspendLayout();
			this.tabPageRSS.SuspendLayout();
			this.tabPageSystem.SuspendLayout();
			this.tabPageAnchor.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOk.Location = new System.Drawing.Point(176, 120);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 9;
			this.buttonOk.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCancel.Location = new System.Drawing.Point(256, 120);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			// 
			// checkBox4
			// 
			this.checkBoxDocumentNewWindow.Location = new System.Drawing.Point(8, 48);
			this.checkBoxDocumentNewWindow.Name = "checkBox4";
			this.checkBoxDocumentNewWindow.Size = new System.Drawing.Size(144, 24);
			this.checkBoxDocumentNewWindow.TabIndex = 17;
			this.checkBoxDocumentNewWindow.Text = "Open in new window";
			// 
			// button3
			// 
			this.buttonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonBrowse.Location = new System.Drawing.Point(232, 16);
			this.buttonBrowse.Name = "button3";
			this.buttonBrowse.TabIndex = 16;
			this.buttonBrowse.Text = "  Browse";
			this.buttonBrowse.Click += new System.EventHandler(this.Button3Click);
			// 
			// textBox2
			// 
			this.textBoxDocument.Location = new System.Drawing.Point(8, 16);
			this.textBoxDocument.Name = "textBox2";
			this.textBoxDocument.ReadOnly = true;
			this.textBoxDocument.Size = new System.Drawing.Size(216, 20);
			this.textBoxDocument.TabIndex = 15;
			this.textBoxDocument.Text = "";
			// 
			// textBox1
			// 
			this.textBoxUrl.Location = new System.Drawing.Point(8, 16);
			this.textBoxUrl.Name = "textBox1";
			this.textBoxUrl.Size = new System.Drawing.Size(296, 20);
			this.textBoxUrl.TabIndex = 14;
			this.textBoxUrl.Text = "";
			// 
			// tabControl1
			// 
			this.tabControl.Controls.Add(this.tabPageDocument);
			this.tabControl.Controls.Add(this.tabPageUrl);
			this.tabControl.Controls.Add(this.tabPageRSS);
			this.tabControl.Controls.Add(this.tabPageSystem);
			this.tabControl.Controls.Add(this.tabPageAnchor);
			this.tabControl.HotTrack = true;
			this.tabControl.ItemSize = new System.Drawing.Size(105, 21);
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl1";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(320, 104);
			this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabControl.TabIndex = 18;
			// 
			// tabPage1
			// 
			this.tabPageDocument.Controls.Add(this.textBoxDocument);
			this.tabPageDocument.Controls.Add(this.buttonBrowse);
			this.tabPageDocument.Controls.Add(this.checkBoxDocumentNewWindow);
			this.tabPageDocument.Location = new System.Drawing.Point(4, 25);
			this.tabPageDocument.Name = "tabPage1";
			this.tabPageDocument.Size = new System.Drawing.Size(312, 75);
			this.tabPageDocument.TabIndex = 0;
			this.tabPageDocument.Text = "URL";
			this.tabPageDocument.ToolTipText = "Type in the URL of the document you want to link to";
			// 
			// tabPage3
			// 
			this.tabPageUrl.Controls.Add(this.checkBoxUrlNewWindow);
			this.tabPageUrl.Controls.Add(this.textBoxUrl);
			this.tabPageUrl.Location = new System.Drawing.Point(4, 25);
			this.tabPageUrl.Name = "tabPage3";
			this.tabPageUrl.Size = new System.Drawing.Size(312, 75);
			this.tabPageUrl.TabIndex = 1;
			this.tabPageUrl.Text = "Pop Up";
			this.tabPageUrl.ToolTipText = "Specify if you want to open the link in a new window";
			// 
			// checkBox1
			// 
			this.checkBoxUrlNewWindow.Location = new System.Drawing.Point(8, 48);
			this.checkBoxUrlNewWindow.Name = "checkBox1";
			this.checkBoxUrlNewWindow.Size = new System.Drawing.Size(144, 24);
			this.checkBoxUrlNewWindow.TabIndex = 18;
			this.checkBoxUrlNewWindow.Text = "Open in new window";
			// 
			// tpRSS
			// 
			this.tabPageRSS.Controls.Add(this.labelRSS);
			this.tabPageRSS.Controls.Add(this.comboBoxRSS);
			this.tabPageRSS.Location = new System.Drawing.Point(4, 25);
			this.tabPageRSS.Name = "tpRSS";
			this.tabPageRSS.Size = new System.Drawing.Size(312, 75);
			this.tabPageRSS.TabIndex = 4;
			this.tabPageRSS.Text = "RSS Feeds";
			// 
			// label2
			// 
			this.labelRSS.Location = new System.Drawing.Point(8, 8);
			this.labelRSS.Name = "label2";
			this.labelRSS.Size = new System.Drawing.Size(152, 16);
			this.labelRSS.TabIndex = 1;
			this.labelRSS.Text = "RSS Feed:";
			// 
			// comboBox2
			// 
			this.comboBoxRSS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRSS.Location = new System.Drawing.Point(8, 24);
			this.comboBoxRSS.Name = "comboBox2";
			this.comboBoxRSS.Size = new System.Drawing.Size(296, 21);
			this.comboBoxRSS.TabIndex = 0;
			// 
			// tpSystem
			// 
			this.tabPageSystem.Controls.Add(this.labelSystem);
			this.tabPageSystem.Controls.Add(this.comboBoxSystem);
			this.tabPageSystem.Location = new System.Drawing.Point(4, 25);
			this.tabPageSystem.Name = "tpSystem";
			this.tabPageSystem.Size = new System.Drawing.Size(312, 75);
			this.tabPageSystem.TabIndex = 3;
			this.tabPageSystem.Text = "System";
			// 
			// label1
			// 
			this.labelSystem.Location = new System.Drawing.Point(8, 8);
			this.labelSystem.Name = "label1";
			this.labelSystem.Size = new System.Drawing.Size(296, 16);
			this.labelSystem.TabIndex = 1;
			this.labelSystem.Text = "System variable:";
			// 
			// comboBox1
			// 
			this.comboBoxSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSystem.Location = new System.Drawing.Point(8, 24);
			this.comboBoxSystem.Name = "comboBox1";
			this.comboBoxSystem.Size = new System.Drawing.Size(296, 21);
			this.comboBoxSystem.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPageAnchor.Controls.Add(this.comboBoxAnchor);
			this.tabPageAnchor.Location = new System.Drawing.Point(4, 25);
			this.tabPageAnchor.Name = "tabPage2";
			this.tabPageAnchor.Size = new System.Drawing.Size(312, 75);
			this.tabPageAnchor.TabIndex = 2;
			this.tabPageAnchor.Text = "Anchor";
			this.tabPageAnchor.ToolTipText = "Select an anchor in the current document";
			// 
			// comboBox3
			// 
			this.comboBoxAnchor.Location = new System.Drawing.Point(8, 16);
			this.comboBoxAnchor.Name = "comboBox3";
			this.comboBoxAnchor.Size = new System.Drawing.Size(296, 21);
			this.comboBoxAnchor.TabIndex = 0;
			// 
			// HyperlinkWizard
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(338, 152);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HyperlinkWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Link";
			this.tabControl.ResumeLayout(false);
			this.tabPageDocument.ResumeLayout(false);
			this.tabPageUrl.ResumeLayout(false);
			this.tabPageRSS.ResumeLayout(false);
			this.tabPageSystem.ResumeLayout(false);
			this.tabPageAnchor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Picks the picker's starting location from the document currently named in the box, else
		/// the document being edited, else an empty string. A chosen document is written back as a
		/// path relative to folder, which is the form the Url getter resolves again.
		/// </summary>
		private void Button3Click(object Sender, EventArgs E)
		{
			string AFileFolder = "";

			ServerDoc vDoc = folder.GetDocFromUrl(textBoxDocument.Text);
			if (vDoc != null)
				AFileFolder = vDoc.GetHTTPRef();
			else if (doc != null)
			  AFileFolder = doc.GetHTTPRef();

			ServerDoc ADoc = ProjectFilePicker.PickFile(this, project, PickFileDocumentType.File, AFileFolder);
			if (ADoc != null)
        textBoxDocument.Text = ADoc.GetHTTPRef(folder);
		}

    /// <summary>
    /// Chooses the tab and value for an existing link by testing, in this order: empty, anchor,
    /// ten-character placeholder, "{%URL.DOC." placeholder, a document path in folder, a System
    /// entry, an RSS entry, and last a plain URL. Tab is always set before Url or InNewWindow
    /// because both act on the selected tab.
    /// </summary>
    public void Fill(string AUrl, string ATarget)
		{
			if (AUrl == "")
			{
				Tab = TAB_DOCUMENT;
				IDataObject data = Clipboard.GetDataObject();
				// Mono gives no data object for an empty clipboard
				if (data != null && data.GetDataPresent(DataFormats.Text))
				{
					string text = (string) data.GetData(DataFormats.Text);
					if ((text.IndexOf("#") > 0) || (text.ToLower().IndexOf("www.") > 0))
					{
						Tab = TAB_TEXT_URL;
						Url = text;
					}
				}
				return;
			} 
			else if (AUrl.StartsWith("#"))
			{
				// Anchor links lose their leading "#"; the Url getter adds it back.
				Tab = TAB_DOCUMENT_REF;
				comboBoxAnchor.Text = AUrl.TrimStart('#');
				return;
			} 
			else
			{
        // A placeholder of exactly ten characters is resolved by string through GetServerDoc and
        // shown as a path relative to folder.
        if (AUrl.StartsWith("{%") &&
            AUrl.EndsWith(Base.Consts.IW_LINK_POSTFIX) &&
            (AUrl.Length == 10))
        {
          Tab = TAB_DOCUMENT;
          Url = ServerLogic.GetServerDoc(AUrl).GetHTTPRef(folder);
          InNewWindow = (ATarget == "_blank");
          return;
        }

        // The document id is the text after "{%URL.DOC." with the final two characters dropped. A
        // parse failure or any error from the lookup is caught, and the raw link is kept on the
        // text-URL tab.
        if (AUrl.StartsWith("{%URL.DOC.") &&
            (AUrl.EndsWith(Base.Consts.IW_LINK_POSTFIX)))
        {
          try
          {
            Tab = TAB_DOCUMENT;
            string id = AUrl;
            id = id.Substring("{%URL.DOC.".Length);
            id = id.Substring(0, id.Length - 2);
            Url = ServerLogic.GetServerDoc(Int32.Parse(id)).GetHTTPRef(folder);
            InNewWindow = (ATarget == "_blank");
          }
          catch
          {
            Tab = TAB_TEXT_URL;
            Url = AUrl;
            InNewWindow = (ATarget == "_blank");
          }
          return;
        }

				// A path that resolves to a document in folder is kept as typed on the document
				// tab.
				if (folder.GetDocFromUrl(AUrl) != null)
        {
          Tab = TAB_DOCUMENT;
          Url = AUrl;
          InNewWindow = (ATarget == "_blank");
          return;
        }

				// An exact match on an entry value selects it. SelectedItem is set directly
				// because the Url setter handles only the document, URL and anchor tabs.
				foreach (NameValue NV in comboBoxSystem.Items)
				{
					if (AUrl == NV.Value)
					{
						Tab = TAB_SYSTEM;
    				comboBoxSystem.SelectedItem = NV;

            InNewWindow = (ATarget == "_blank");
						return;
					}
				}

        foreach(NameValue NV in comboBoxRSS.Items)
        {
					if (AUrl == NV.Value)
					{
						Tab = TAB_RSS_FEEDS;
						comboBoxRSS.SelectedItem = NV;

            InNewWindow = (ATarget == "_blank");
						return;
					}
        }

				// Any link not matched above is kept verbatim as a typed URL.
				Tab = TAB_TEXT_URL;
				Url = AUrl;
        InNewWindow = (ATarget == "_blank");
			}
		}

    /// <summary>
    /// Each of the document and URL tabs has its own checkbox. The other tabs always read false,
    /// and setting the value there has no effect.
    /// </summary>
    public bool InNewWindow
    {
      get
      {
        switch (Tab)
        {
          case TAB_DOCUMENT:
            return checkBoxDocumentNewWindow.Checked;

          case TAB_TEXT_URL:
            return checkBoxUrlNewWindow.Checked;
        }
        return false;
      }
      set
      {
        switch (Tab)
        {
          case TAB_DOCUMENT:
            checkBoxDocumentNewWindow.Checked = value;
            break;
          case TAB_TEXT_URL:
            checkBoxUrlNewWindow.Checked = value;
            break;
        }
      }
    }

    /// <summary>
    /// Returns -1 when no known page is selected; the setter ignores values outside the five
    /// constants.
    /// </summary>
    public int Tab
		{
			get
			{
        if (tabControl.SelectedTab == tabPageDocument) 
         return TAB_DOCUMENT;

        if (tabControl.SelectedTab == tabPageUrl) 
          return TAB_TEXT_URL;

        if (tabControl.SelectedTab == tabPageAnchor) 
          return TAB_DOCUMENT_REF;

       	if (tabControl.SelectedTab == tabPageRSS) 
       		return TAB_RSS_FEEDS;

        if (tabControl.SelectedTab == tabPageSystem) 
        	return TAB_SYSTEM;

        return -1;
			}
			set 
			{
				switch(value)
				{
					case TAB_DOCUMENT:
						tabControl.SelectedTab = tabPageDocument;
						break;
					case TAB_TEXT_URL:
						tabControl.SelectedTab = tabPageUrl;
						break;
					case TAB_DOCUMENT_REF:
						tabControl.SelectedTab = tabPageAnchor;
						break;
          case TAB_RSS_FEEDS:
						tabControl.SelectedTab = tabPageRSS;
						break;
					case TAB_SYSTEM:
						tabControl.SelectedTab = tabPageSystem;
						break;
				}
			}
		}

		/// <summary>
		/// For the document tab the relative path in the box is resolved in folder and returned as
		/// the document's IWS identifier. A path that matches no document, or an empty RSS/System
		/// selection, throws inside the try and yields "".
		/// </summary>
		public string Url
    {
      get
      {
      	try
      	{
					switch(Tab)
					{
						case TAB_DOCUMENT:
							return folder.GetDocFromUrl(textBoxDocument.Text).GetIWSIdentifier();
						case TAB_TEXT_URL:
							return textBoxUrl.Text;
						case TAB_DOCUMENT_REF:
							return "#" + comboBoxAnchor.Text;
						case TAB_RSS_FEEDS:
							return ((NameValue) comboBoxRSS.SelectedItem).Value;
						case TAB_SYSTEM:
							return ((NameValue) comboBoxSystem.SelectedItem).Value;
						default:
							return "";
					}
      	}
      	catch
      	{
      		return "";
      	}
      }
      // Only the document, URL and anchor tabs have a free-text value to set; on the other tabs
      // the value is ignored.
      set
      {
        switch(Tab)
        {
          case TAB_DOCUMENT:
            textBoxDocument.Text = value;
            break;
          case TAB_TEXT_URL:
            textBoxUrl.Text = value;
            break;
          case TAB_DOCUMENT_REF:
            // Strips any leading "#" so that "#top" and "top" both show "top", matching what the
            // getter turns back into "#top".
            comboBoxAnchor.Text = value.TrimStart('#');
            break;
        }
      }
    }

    /// <summary>
    /// Adds the given items to the anchor list; items already present are kept, so each call
    /// appends.
    /// </summary>
    internal object[] Anchors
    {
      set
      {
        comboBoxAnchor.Items.AddRange(value);
      }
    }
	}
}
