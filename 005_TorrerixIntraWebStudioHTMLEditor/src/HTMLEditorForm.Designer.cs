using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing.Documents;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using NetSpell.SpellChecker.Dictionary;
using QWhale.Editor;

namespace Torrerix.IntraWeb.Studio.HTMLEditor
{
	/// <summary>
	/// The designer half of the editor window: its controls, the constructor and the few members
	/// the other pieces call.
	/// </summary>
	public partial class HTMLEditorForm : Torrerix.Base.FormTemplateMain
	{
		#region State

		private DataProviderBase Provider;
		/// <summary>Loaded word lists by language, shared by all editor windows.</summary>
		private static Hashtable wordListCache = new Hashtable();
		private WordDictionary wordDictionary;
		private string dictionaryName;
		private bool documentChanged;
		private bool designChanged;
		private bool eo;
		private bool summaryCheckRunning;
		private bool loading;
		private bool PropertyGridChanged;
		private int lastTabIndex = -1;
		private int selectedFramesCount;
		private IElement currentElement;
		private TableElement currentTable;
		private ElementCollection parentHierarchy;
		private ElementCollection childHierarchy;
		private HtmlFrameSet frameSet;
		private HatchBehavior oa = new HatchBehavior();
		private Hashtable ob = new Hashtable();
		private SearchReplace searchReplaceDialog;
		private HtmlEntityTable entityTable;

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;
		private Comzept.Genesis.NetRix.HtmlEditor htmlEditor;
		private QWhale.Editor.SyntaxEdit txtSource;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabDesign;
		private System.Windows.Forms.TabPage tabSource;
		private System.Windows.Forms.TabPage tabSummary;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.RichTextBox txtSummary;

		private System.Windows.Forms.Panel pnlElement;
		private System.Windows.Forms.Splitter splElement;
		private System.Windows.Forms.Label lblElement;
		private System.Windows.Forms.ComboBox cbElements;
		private System.Windows.Forms.ComboBox cbInspector;
		private System.Windows.Forms.Panel pnlInspector;
		private System.Windows.Forms.Splitter splInspector;
		private System.Windows.Forms.PropertyGrid propertyGrid;

		private System.Windows.Forms.Panel pnlFormat;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.ComboBox cboFontName;
		private System.Windows.Forms.ComboBox cboFontSize;

		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel sbpChanged;
		private System.Windows.Forms.StatusBarPanel sbpTag;
		private System.Windows.Forms.StatusBarPanel sbpPath;

		private System.Windows.Forms.ToolBar tbrMain;
		private System.Windows.Forms.ToolBar tbrEdit;
		private System.Windows.Forms.ToolBar tbrDocument;
		private System.Windows.Forms.ToolBarButton tbSaveAndClose;
		private System.Windows.Forms.ToolBarButton tbProp;
		private System.Windows.Forms.ToolBarButton tbPropertiesForm;
		private System.Windows.Forms.ToolBar tbrFormat;
		private System.Windows.Forms.ToolBarButton tbBold;
		private System.Windows.Forms.ToolBarButton tbItalic;
		private System.Windows.Forms.ToolBarButton tbUnderline;
		private System.Windows.Forms.ToolBarButton tbSuperscript;
		private System.Windows.Forms.ToolBarButton tbSubscript;
		private System.Windows.Forms.ToolBarButton tbAlignLeft;
		private System.Windows.Forms.ToolBarButton tbAlignCenter;
		private System.Windows.Forms.ToolBarButton tbAlignRight;
		private System.Windows.Forms.ToolBarButton tbNumberedList;
		private System.Windows.Forms.ToolBarButton tbBulletedList;
		private System.Windows.Forms.ToolBarButton tbIndent;
		private System.Windows.Forms.ToolBarButton tbOutdent;
		private System.Windows.Forms.ToolBarButton tbInsertTable;
		private System.Windows.Forms.ToolBar b44c7c15d45d98f2;
		private System.Windows.Forms.ToolBarButton c0424b3bb12df3ba;
		private System.Windows.Forms.ToolBarButton lf;
		private System.Windows.Forms.ToolBarButton kz;
		private System.Windows.Forms.ToolBarButton ky;
		private System.Windows.Forms.ToolBarButton tbTable;
		private System.Windows.Forms.ToolBar fe783acbca2dade6;
		private System.Windows.Forms.ToolBarButton ca729f4647a9324e;
		private System.Windows.Forms.ToolBarButton lm;
		private System.Windows.Forms.ToolBarButton d4235cdb3a086465;
		private System.Windows.Forms.ToolBarButton lj;
		private System.Windows.Forms.ToolBarButton lk;
		private System.Windows.Forms.ToolBarButton ll;
		private System.Windows.Forms.ToolBarButton bc7e5c690e342b80;
		private System.Windows.Forms.ToolBarButton d9f15674c486c60b;
		private System.Windows.Forms.ToolBarButton lh;
		private System.Windows.Forms.ToolBar hd;
		private System.Windows.Forms.ToolBar c31e743f13375d55;

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mv;
		private System.Windows.Forms.MenuItem nf;
		private System.Windows.Forms.MenuItem jt;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem bcbc05afe2adbbd9;
		private System.Windows.Forms.MenuItem ip;
		private System.Windows.Forms.MenuItem gb;
		private System.Windows.Forms.MenuItem gc;
		private System.Windows.Forms.MenuItem gd;
		private System.Windows.Forms.MenuItem ge;
		private System.Windows.Forms.MenuItem cf52b649c51ea091;
		private System.Windows.Forms.MenuItem da6713eadcaedd7d;
		private System.Windows.Forms.MenuItem fs;
		private System.Windows.Forms.MenuItem hw;
		private System.Windows.Forms.MenuItem hx;
		private System.Windows.Forms.MenuItem io;
		private System.Windows.Forms.MenuItem ks;
		private System.Windows.Forms.MenuItem ni;
		private System.Windows.Forms.MenuItem mnuInspector;
		private System.Windows.Forms.MenuItem mnuFrames;
		private System.Windows.Forms.MenuItem e57e436aef79d418;
		private System.Windows.Forms.MenuItem f8dfffe1b5b8fac5;
		private System.Windows.Forms.MenuItem mnuFormat;
		private System.Windows.Forms.MenuItem a0385a04cc6dd913;
		private System.Windows.Forms.MenuItem bcc51da30bb364de;
		private System.Windows.Forms.MenuItem kd;
		private System.Windows.Forms.MenuItem jq;
		private System.Windows.Forms.MenuItem ccc6571bb87dfd03;
		private System.Windows.Forms.MenuItem c93b6a3e65da537f;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem hn;
		private System.Windows.Forms.MenuItem mw;
		private System.Windows.Forms.MenuItem jm;
		private System.Windows.Forms.MenuItem gp;
		private System.Windows.Forms.MenuItem mnuMergeCells;
		private System.Windows.Forms.MenuItem mnuMergeLeft;
		private System.Windows.Forms.MenuItem mnuMergeRight;
		private System.Windows.Forms.MenuItem mnuMergeUp;
		private System.Windows.Forms.MenuItem mnuMergeDown;
		private System.Windows.Forms.MenuItem mnuSplitHorizontal;
		private System.Windows.Forms.MenuItem mnuSplitVertical;
		private System.Windows.Forms.MenuItem mnuInsertRowAbove;
		private System.Windows.Forms.MenuItem mnuInsertRowBelow;
		private System.Windows.Forms.MenuItem mnuInsertColumnLeft;
		private System.Windows.Forms.MenuItem mnuInsertColumnRight;
		private System.Windows.Forms.MenuItem mnuDeleteRow;
		private System.Windows.Forms.MenuItem mnuDeleteColumn;
		private System.Windows.Forms.MenuItem mnuCellProperties;
		private System.Windows.Forms.MenuItem mnuRowProperties;
		private System.Windows.Forms.MenuItem df02672978c33467;
		private System.Windows.Forms.MenuItem mnuHelp;

		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem e0ccf0b9168b123d;
		private System.Windows.Forms.MenuItem mnuContextSeparator;
		private System.Windows.Forms.MenuItem gi;
		private System.Windows.Forms.MenuItem becfb3539118d797;
		private System.Windows.Forms.MenuItem bb9dcc48f8475347;
		private System.Windows.Forms.MenuItem e9b6a80334ba1e3e;

		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.OpenFileDialog dlgOpenHtml;
		private System.Windows.Forms.OpenFileDialog dlgIFrameSource;
		private System.Windows.Forms.Timer tmrHideChanges;
		private System.Windows.Forms.Timer tmrHTMLShow;
		private System.Windows.Forms.ImageList toolbarImages;

		#endregion

		/// <summary>
		/// Opens the editor on a document of the host: AFile is the document's file (or, when it does
		/// not exist, ASource its HTML); ARoot the folder its links are relative to.
		/// </summary>
		public HTMLEditorForm(DataProviderBase AProvider, string AFile, string ASource, string ARoot)
		{
			InitializeComponent();

			Provider = AProvider;
			Provider.EditorOpening(this);
			Text = Provider.GetCaption();
			ApplyConfig(Provider.GetConfig());

			if (Provider.ShouldShowSummaryPage())
			{
				txtTitle.Text = Provider.GetTitle();
				txtSummary.Text = Provider.GetSummary();
			}
			else
				tabControl.TabPages.Remove(tabSummary);
			df02672978c33467.Visible = Provider.ShouldShowVars();

			SetCurrentLanguageFile(Provider.GetDocumentLanguage());
			InitInsertModeAttributes();

			string html = ASource ?? "";
			if (!string.IsNullOrEmpty(AFile) && File.Exists(AFile))
				html = File.ReadAllText(AFile);
			htmlEditor.LoadHtml(ToDesignObject(html), !string.IsNullOrEmpty(AFile) ? AFile : ARoot);
			documentChanged = false;
			lastTabIndex = 0;
		}

		/// <summary>Window place and size and the spelling setting, as the closing code stores them.</summary>
		private void ApplyConfig(IDictionary AConfig)
		{
			if (AConfig == null)
				return;
			int value;
			if (AConfig["Left"] != null && AConfig["Top"] != null)
			{
				StartPosition = FormStartPosition.Manual;
				if (int.TryParse(AConfig["Left"].ToString(), out value))
					Left = value;
				if (int.TryParse(AConfig["Top"].ToString(), out value))
					Top = value;
			}
			if (AConfig["Width"] != null && int.TryParse(AConfig["Width"].ToString(), out value) && value > 0)
				Width = value;
			if (AConfig["Height"] != null && int.TryParse(AConfig["Height"].ToString(), out value) && value > 0)
				Height = value;
			if (AConfig["Maximized"] != null && AConfig["Maximized"].ToString().ToLower() == "true")
				WindowState = FormWindowState.Maximized;
			if (AConfig["BackgroundSpellingCheckerEnabled"] != null && AConfig["BackgroundSpellingCheckerEnabled"].ToString().ToLower() == "true")
			{
				nf.Checked = true;
				jt.Enabled = false;
			}
		}

		#region Members the other pieces call

		/// <summary>Replaces the document by a frameset (the HTML of a frame structure), or by a blank page.</summary>
		private void InsertFrames(string AStructure, string ABaseUrl)
		{
			if (AStructure == "")
				AStructure = "<html><head><title></title></head><body></body></html>";
			htmlEditor.LoadHtml(AStructure, ABaseUrl);
			documentChanged = true;
		}

		/// <summary>Whether an element is one of the template's own insert-mode placeholders.</summary>
		private bool IsMember(IElement AElement)
		{
			object type = AElement.GetAttribute("iwstype");
			return type != null && ob.ContainsValue(type);
		}

		/// <summary>
		/// The HTML to store: Word's own markup taken out and the template placeholders written
		/// back as template markup.
		/// </summary>
		private string cleanWordSpecificTags(string AHtml)
		{
			string s = Regex.Replace(AHtml, @"<!--\[if[\s\S]*?<!\[endif\]-->", "", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"</?(o|w|v|st1):[^>]*>", "", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"\s+class=(""?)Mso\w*\1", "", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"mso-[\w-]+:[^;""]*;?\s*", "", RegexOptions.IgnoreCase);
			return ToSerializedObject(s);
		}

		private void menuItemActivateHelpLine_Click(object sender, EventArgs e)
		{
			Comzept.Genesis.NetRix.WebEditing.Behaviors.HelpLine.HelpLine helpLine = htmlEditor.HelpLine;
			helpLine.SnapElements = true;
			helpLine.SnapEnabled = true;
			htmlEditor.ActivateHelpLine();
		}

		/// <summary>Shows the element under the caret in the property inspector.</summary>
		private void mProp_Click(object sender, EventArgs e)
		{
			IElement element = htmlEditor.Selection.Element;
			if (element != null)
				SetPropertyGrid(element);
			mShowInspector_Click(sender, e);
		}

		private void mShowInspector_Click(object sender, EventArgs e)
		{
			pnlInspector.Visible = splInspector.Visible = true;
			mnuInspector.Checked = true;
		}

		private void mHideInspector_Click(object sender, EventArgs e)
		{
			pnlInspector.Visible = splInspector.Visible = false;
			mnuInspector.Checked = false;
		}

		#endregion

		#region Designer helpers

		private MenuItem Item(Menu AParent, string AText, EventHandler AClick)
		{
			return Item(AParent, new MenuItem(), AText, AClick);
		}

		private MenuItem Item(Menu AParent, MenuItem AItem, string AText, EventHandler AClick)
		{
			AItem.Text = AText;
			if (AClick != null)
				AItem.Click += AClick;
			AParent.MenuItems.Add(AItem);
			return AItem;
		}

		private ToolBar NewToolBar(ToolBarButtonClickEventHandler AClick)
		{
			ToolBar bar = new ToolBar();
			bar.Appearance = ToolBarAppearance.Flat;
			bar.TextAlign = ToolBarTextAlign.Right;
			bar.ButtonSize = new Size(24, 22);
			bar.Wrappable = true;
			bar.ImageList = toolbarImages;
			bar.ButtonClick += AClick;
			return bar;
		}

		private ToolBarButton Button(ToolBar ABar, ToolBarButton AButton, string AText, object ATag, bool AToggle)
		{
			AButton.Text = AText;
			AButton.Tag = ATag;
			if (AToggle)
				AButton.Style = ToolBarButtonStyle.ToggleButton;
			ABar.Buttons.Add(AButton);
			return AButton;
		}

		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolbarImages = new System.Windows.Forms.ImageList(this.components);
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.dlgOpenHtml = new System.Windows.Forms.OpenFileDialog();
			this.dlgIFrameSource = new System.Windows.Forms.OpenFileDialog();
			this.tmrHideChanges = new System.Windows.Forms.Timer(this.components);
			this.tmrHTMLShow = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();

			this.dlgOpenHtml.Filter = "HTML files (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
			this.dlgIFrameSource.Filter = "HTML files (*.htm;*.html)|*.htm;*.html|All files (*.*)|*.*";
			this.tmrHideChanges.Interval = 500;
			this.tmrHideChanges.Tick += new System.EventHandler(this.tmrHideChanges_Tick);
			this.tmrHTMLShow.Interval = 1500;
			this.tmrHTMLShow.Tick += new System.EventHandler(this.tmrHTMLShow_Tick);

			// 
			// htmlEditor: the document
			// 
			this.htmlEditor = new Comzept.Genesis.NetRix.HtmlEditor();
			this.htmlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.htmlEditor.Name = "lo";
			this.htmlEditor.SelectionChanged += new SelectionChangedEventHandler(this.OnSelectionChangedHandler);
			this.htmlEditor.HtmlElementChanged += new HtmlElementChangedEventHandler(this.OnHtmlElementChangedHandler);
			this.htmlEditor.ShowContextMenu += new ShowContextMenuEventHandler(this.OnShowContextMenu);
			this.htmlEditor.HtmlMouse += new HtmlMouseEventHandler(this.OnMouseDetectedHandler);
			this.htmlEditor.HtmlKey += new HtmlKeyEventHandler(this.OnKeyDetectedHandler);
			this.htmlEditor.ReadyStateChanged += new ReadyStateChangedEventHandler(this.OnQStateChange);
			this.htmlEditor.DocumentChanged += new System.EventHandler(this.HtmlEditor_DocumentChanged);
			this.htmlEditor.DocumentChanged += new System.EventHandler(this.HtmlEditor_DocumentChanged_1);
			this.htmlEditor.Loaded += new LoadEventHandler(this.htmlEditor_Loaded);
			this.htmlEditor.TableFormatter.TableLoaded += new TableEventHandler(this.TableFormatter_TableLoaded);
			this.htmlEditor.TableFormatter.TableUnloaded += new TableEventHandler(this.TableFormatter_TableUnloaded);
			this.htmlEditor.TableFormatter.CellSelectionChanged += new TableCellSelectionEventHandler(this.TableFormatter_CellSelectionChanged);
			this.htmlEditor.TableFormatter.CellsMerged += new TableCellSelectionEventHandler(this.TableFormatter_CellsMerged);
			this.txtSource = new QWhale.Editor.SyntaxEdit();
			this.txtSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSource.Name = "txtSource";
			this.txtSource.WordSpell += new WordSpellEvent(this.theHtmlEditor_WordSpellCheck);

			// 
			// tabControl: design, source and summary pages
			// 
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabDesign = new System.Windows.Forms.TabPage("Design");
			this.tabSource = new System.Windows.Forms.TabPage("HTML");
			this.tabSummary = new System.Windows.Forms.TabPage("Title and summary");
			this.tabDesign.Controls.Add(this.htmlEditor);
			this.tabSource.Controls.Add(this.txtSource);
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblTitle.SetBounds(8, 12, 64, 16);
			this.lblTitle.Text = "Title:";
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtTitle.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.txtTitle.SetBounds(80, 8, 400, 20);
			this.txtTitle.Name = "txtTitle";
			this.lblSummary = new System.Windows.Forms.Label();
			this.lblSummary.SetBounds(8, 40, 64, 16);
			this.lblSummary.Text = "Summary:";
			this.txtSummary = new System.Windows.Forms.RichTextBox();
			this.txtSummary.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			this.txtSummary.SetBounds(80, 36, 400, 200);
			this.txtSummary.Name = "txtSummary";
			this.tabSummary.Controls.AddRange(new Control[] { this.lblTitle, this.txtTitle, this.lblSummary, this.txtSummary });
			this.tabControl.Controls.AddRange(new Control[] { this.tabDesign, this.tabSource, this.tabSummary });
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Name = "ey";
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectionChanged);

			// 
			// pnlElement: element bar (the element, its parents, its children)
			// 
			this.pnlElement = new System.Windows.Forms.Panel();
			this.splElement = new System.Windows.Forms.Splitter();
			this.lblElement = new System.Windows.Forms.Label();
			this.cbElements = new System.Windows.Forms.ComboBox();
			this.cbInspector = new System.Windows.Forms.ComboBox();
			this.lblElement.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblElement.Width = 200;
			this.lblElement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblElement.Name = "lblElement";
			this.cbElements.Dock = System.Windows.Forms.DockStyle.Left;
			this.cbElements.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbElements.Width = 160;
			this.cbElements.Name = "cbElements";
			this.cbElements.SelectedIndexChanged += new System.EventHandler(this.cbElement_SelectedIndexChanged);
			this.cbInspector.Dock = System.Windows.Forms.DockStyle.Left;
			this.cbInspector.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbInspector.Width = 160;
			this.cbInspector.Name = "cbInspector";
			this.cbInspector.SelectedIndexChanged += new System.EventHandler(this.cbInspector_SelectedIndexChanged);
			this.pnlElement.Controls.AddRange(new Control[] { this.cbInspector, this.cbElements, this.lblElement });
			this.pnlElement.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlElement.Height = 24;
			this.pnlElement.Name = "pnlElement";
			this.splElement.Dock = System.Windows.Forms.DockStyle.Bottom;

			// 
			// pnlInspector: the property inspector
			// 
			this.pnlInspector = new System.Windows.Forms.Panel();
			this.splInspector = new System.Windows.Forms.Splitter();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Name = "propertyGrid1";
			this.pnlInspector.Controls.Add(this.propertyGrid);
			this.pnlInspector.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlInspector.Width = 240;
			this.pnlInspector.Visible = false;
			this.splInspector.Dock = System.Windows.Forms.DockStyle.Right;
			this.splInspector.Visible = false;

			// 
			// pnlFormat: block format, font name and font size
			// 
			this.pnlFormat = new System.Windows.Forms.Panel();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.cboFontName = new System.Windows.Forms.ComboBox();
			this.cboFontSize = new System.Windows.Forms.ComboBox();
			this.cboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFormat.SetBounds(4, 2, 120, 21);
			foreach (HtmlFormat format in Enum.GetValues(typeof(HtmlFormat)))
				this.cboFormat.Items.Add(format);
			this.cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboStyle_SelectedIndexChanged);
			this.cboFontName.SetBounds(128, 2, 160, 21);
			this.cboFontName.Items.AddRange(new object[] { "Arial", "Courier New", "Georgia", "Tahoma", "Times New Roman", "Verdana" });
			this.cboFontName.SelectedIndexChanged += new System.EventHandler(this.cboName_SelectedIndexChanged);
			this.cboFontName.KeyPress += new KeyPressEventHandler(this.cboName_KeyPress);
			this.cboFontSize.SetBounds(292, 2, 90, 21);
			this.cboFontSize.Items.AddRange(new object[] { "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large" });
			this.cboFontSize.SelectedIndexChanged += new System.EventHandler(this.cboSize_SelectedIndexChanged);
			this.cboFontSize.KeyPress += new KeyPressEventHandler(this.cboSize_KeyPress);
			this.pnlFormat.Controls.AddRange(new Control[] { this.cboFormat, this.cboFontName, this.cboFontSize });
			this.pnlFormat.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFormat.Height = 26;

			// 
			// toolbars
			// 
			this.tbrMain = NewToolBar(new ToolBarButtonClickEventHandler(this.MainToolBar_ButtonClick));
			Button(this.tbrMain, new ToolBarButton(), "New", "NEW", false);
			Button(this.tbrMain, new ToolBarButton(), "Open", "FILEOPEN", false);
			Button(this.tbrMain, new ToolBarButton(), "Save", "FILESAVE", false);
			Button(this.tbrMain, new ToolBarButton(), "Print preview", "PRINTPREVIEW", false);
			Button(this.tbrMain, new ToolBarButton(), "HTML", "EDITMODE", true);

			this.tbrEdit = NewToolBar(new ToolBarButtonClickEventHandler(this.ToolBar_ButtonClick));
			Button(this.tbrEdit, new ToolBarButton(), "Cut", "Cut", false);
			Button(this.tbrEdit, new ToolBarButton(), "Copy", "Copy", false);
			Button(this.tbrEdit, new ToolBarButton(), "Undo", "Undo", false);
			Button(this.tbrEdit, new ToolBarButton(), "Redo", "Redo", false);

			this.tbrDocument = NewToolBar(new ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick));
			this.tbSaveAndClose = Button(this.tbrDocument, new ToolBarButton(), "Save and close", null, false);
			this.tbProp = Button(this.tbrDocument, new ToolBarButton(), "Element properties", null, false);
			this.tbPropertiesForm = Button(this.tbrDocument, new ToolBarButton(), "Document properties", null, false);

			this.tbrFormat = NewToolBar(new ToolBarButtonClickEventHandler(this.toolbar_ButtonClick));
			this.tbBold = Button(this.tbrFormat, new ToolBarButton(), "B", "bold", true);
			this.tbItalic = Button(this.tbrFormat, new ToolBarButton(), "I", "italic", true);
			this.tbUnderline = Button(this.tbrFormat, new ToolBarButton(), "U", "underline", true);
			this.tbSuperscript = Button(this.tbrFormat, new ToolBarButton(), "Sup", "superscript", false);
			this.tbSubscript = Button(this.tbrFormat, new ToolBarButton(), "Sub", "subscript", false);
			this.tbAlignLeft = Button(this.tbrFormat, new ToolBarButton(), "Left", "alignleft", false);
			this.tbAlignCenter = Button(this.tbrFormat, new ToolBarButton(), "Center", "aligncenter", false);
			this.tbAlignRight = Button(this.tbrFormat, new ToolBarButton(), "Right", "alignright", false);
			this.tbNumberedList = Button(this.tbrFormat, new ToolBarButton(), "1.", "numberedlist", false);
			this.tbBulletedList = Button(this.tbrFormat, new ToolBarButton(), "*", "bulletedlist", false);
			this.tbIndent = Button(this.tbrFormat, new ToolBarButton(), "Indent", "indent", false);
			this.tbOutdent = Button(this.tbrFormat, new ToolBarButton(), "Outdent", "outdent", false);
			this.tbInsertTable = Button(this.tbrFormat, new ToolBarButton(), "Table", "inserttable", false);
			Button(this.tbrFormat, new ToolBarButton(), "+Row", "insertrow", false);
			Button(this.tbrFormat, new ToolBarButton(), "+Col", "insertcolumn", false);
			Button(this.tbrFormat, new ToolBarButton(), "-Row", "deleterow", false);
			Button(this.tbrFormat, new ToolBarButton(), "-Col", "deletecolumn", false);
			Button(this.tbrFormat, new ToolBarButton(), "Merge", "mergecells", false);
			Button(this.tbrFormat, new ToolBarButton(), "<", "mergeleft", false);
			Button(this.tbrFormat, new ToolBarButton(), ">", "mergeright", false);
			Button(this.tbrFormat, new ToolBarButton(), "^", "mergeup", false);
			Button(this.tbrFormat, new ToolBarButton(), "v", "mergedown", false);
			Button(this.tbrFormat, new ToolBarButton(), "A+", "fontBigger", false);
			Button(this.tbrFormat, new ToolBarButton(), "A-", "fontSmaller", false);

			this.b44c7c15d45d98f2 = NewToolBar(new ToolBarButtonClickEventHandler(this.toolBarRightClick));
			Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Edit", "show_html", true).Pushed = true;
			Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Borders", "show_border", true);
			this.c0424b3bb12df3ba = Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Grid", "show_grid", true);
			this.lf = Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Snap", "snap_grid", true);
			Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Help line", "show_helpline", true);
			Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Element help line", "element_helpline", false);
			this.kz = Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Multi", "element_multisel", true);
			this.ky = Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Abs", "element_abs", true);
			Button(this.b44c7c15d45d98f2, new ToolBarButton(), "CSS", "element_linkcss", true);
			this.tbTable = Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Table designer", "element_table", true);
			Button(this.b44c7c15d45d98f2, new ToolBarButton(), "Auto URL", "element_autourl", true);

			this.fe783acbca2dade6 = NewToolBar(new ToolBarButtonClickEventHandler(this.AlignElementClick));
			this.ca729f4647a9324e = Button(this.fe783acbca2dade6, new ToolBarButton(), "Front", "BringToFront", false);
			this.lm = Button(this.fe783acbca2dade6, new ToolBarButton(), "Back", "SendToBack", false);
			this.d4235cdb3a086465 = Button(this.fe783acbca2dade6, new ToolBarButton(), "|<", "AlignLeft", false);
			this.lj = Button(this.fe783acbca2dade6, new ToolBarButton(), ">|", "AlignRight", false);
			this.lk = Button(this.fe783acbca2dade6, new ToolBarButton(), "-|-", "AlignHorizontalCenter", false);
			this.ll = Button(this.fe783acbca2dade6, new ToolBarButton(), "Top", "AlignTop", false);
			this.bc7e5c690e342b80 = Button(this.fe783acbca2dade6, new ToolBarButton(), "Bottom", "AlignBottom", false);
			this.d9f15674c486c60b = Button(this.fe783acbca2dade6, new ToolBarButton(), "Middle", "AlignVerticalCenter", false);
			this.lh = Button(this.fe783acbca2dade6, new ToolBarButton(), "Positioning", "AbsolutePosition", true);
			foreach (ToolBarButton button in this.fe783acbca2dade6.Buttons)
				button.Enabled = button == this.lh;

			this.hd = NewToolBar(new ToolBarButtonClickEventHandler(this.toolbar_ButtonClick_1));
			Button(this.hd, new ToolBarButton(), "Button", "button", false);
			Button(this.hd, new ToolBarButton(), "Hidden", "hidden", false);
			Button(this.hd, new ToolBarButton(), "Free text", "InsertMode.FreeFormText", false);
			Button(this.hd, new ToolBarButton(), "Module link", "InsertMode.LinkToModule", false);
			Button(this.hd, new ToolBarButton(), "Data module link", "InsertMode.LinkToDataModule", false);

			this.c31e743f13375d55 = NewToolBar(new ToolBarButtonClickEventHandler(this.toolBarLeftClick));
			Button(this.c31e743f13375d55, new ToolBarButton(), "Redo", "Redo", false);
			Button(this.c31e743f13375d55, new ToolBarButton(), "Delete", "Delete", false);
			Button(this.c31e743f13375d55, new ToolBarButton(), "Bookmark", "Bookmark", false);

			// 
			// statusBar: status bar
			// 
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.sbpChanged = new System.Windows.Forms.StatusBarPanel();
			this.sbpTag = new System.Windows.Forms.StatusBarPanel();
			this.sbpPath = new System.Windows.Forms.StatusBarPanel();
			this.sbpChanged.Width = 140;
			this.sbpTag.Width = 200;
			this.sbpPath.AutoSize = StatusBarPanelAutoSize.Spring;
			// sbpPath stays a text panel: sbPanels_DrawItem adds link labels to the status bar while it is
			// painted, and under Mono that repaints the bar at once, so owner-drawing it never ends.
			this.statusBar.Panels.AddRange(new StatusBarPanel[] { this.sbpChanged, this.sbpTag, this.sbpPath });
			this.statusBar.ShowPanels = true;
			this.statusBar.Name = "ft";
			this.statusBar.DrawItem += new StatusBarDrawItemEventHandler(this.sbPanels_DrawItem);
			this.statusBar.PanelClick += new StatusBarPanelClickEventHandler(this.statusBarPanel3_Click);

			// 
			// contextMenu: the editor's context menu (spelling suggestions are put before e0ccf0b9168b123d)
			// 
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.e0ccf0b9168b123d = Item(this.contextMenu, "(no suggestions)", null);
			this.e0ccf0b9168b123d.Enabled = false;
			this.mnuContextSeparator = Item(this.contextMenu, "-", null);
			Item(this.contextMenu, "Cut", new System.EventHandler(this.OnEditCut));
			Item(this.contextMenu, "Copy", new System.EventHandler(this.MenuItem43_Click));
			Item(this.contextMenu, "Paste", new System.EventHandler(this.OnEditPaste));
			Item(this.contextMenu, "-", null);
			this.gi = Item(this.contextMenu, "Absolute position", new System.EventHandler(this.BeAbsoluteMenu_Click));
			this.becfb3539118d797 = Item(this.contextMenu, "Order", null);
			Item(this.becfb3539118d797, "Bring to front", new System.EventHandler(this.bringToFrontMenuItemClick));
			Item(this.becfb3539118d797, "Send to back", new System.EventHandler(this.sendToBackMenuItemClick));
			Item(this.contextMenu, "Properties", new System.EventHandler(this.mProp_Click));
			this.bb9dcc48f8475347 = Item(this.contextMenu, "-", null);
			this.e9b6a80334ba1e3e = Item(this.contextMenu, "Frame", null);
			this.bb9dcc48f8475347.Visible = this.e9b6a80334ba1e3e.Visible = false;
			this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);

			// 
			// mainMenu
			// 
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = Item(this.mainMenu, "&File", null);
			Item(this.mnuFile, "&New", new System.EventHandler(this.MenuItem3_Click_1));
			Item(this.mnuFile, "New, read only", new System.EventHandler(this.MenuItem4_Click));
			Item(this.mnuFile, "&Open...", new System.EventHandler(this.MenuItem8_Click));
			Item(this.mnuFile, "&Save", new System.EventHandler(this.MenuItem2_Click)).Shortcut = Shortcut.CtrlS;
			Item(this.mnuFile, "Save and close", new System.EventHandler(this.SaveAndClose_Click));
			Item(this.mnuFile, "&Revert", new System.EventHandler(this.tbRevert_Click));
			Item(this.mnuFile, "-", null);
			Item(this.mnuFile, "Document properties...", new System.EventHandler(this.toolBarButton2_Click));
			Item(this.mnuFile, "Meta tags...", new System.EventHandler(this.toolBarButton6_Click));
			Item(this.mnuFile, "-", null);
			Item(this.mnuFile, "&Print", new System.EventHandler(this.MenuItem9_Click));
			Item(this.mnuFile, "Print pre&view", new System.EventHandler(this.MenuItem10_Click));
			Item(this.mnuFile, "Print with template...", new System.EventHandler(this.PageSetupAndPrint_Click));
			Item(this.mnuFile, "Page set&up...", new System.EventHandler(this.MenuItem12_Click));
			Item(this.mnuFile, "-", null);
			Item(this.mnuFile, "&Close", new System.EventHandler(this.MenuItem5_Click));

			this.mnuEdit = Item(this.mainMenu, "&Edit", null);
			Item(this.mnuEdit, "&Undo", new System.EventHandler(this.OnEditUndo));
			Item(this.mnuEdit, "&Redo", new System.EventHandler(this.toolBarButton4_Click));
			Item(this.mnuEdit, "-", null);
			Item(this.mnuEdit, "Cu&t", new System.EventHandler(this.OnEditCut));
			Item(this.mnuEdit, "&Copy", new System.EventHandler(this.MenuItem43_Click));
			Item(this.mnuEdit, "&Paste", new System.EventHandler(this.OnEditPaste));
			Item(this.mnuEdit, "Paste HTML", new System.EventHandler(this.MenuItem2_Click_1));
			Item(this.mnuEdit, "&Delete", new System.EventHandler(this.toolBarButton14_Click));
			Item(this.mnuEdit, "Select &all", new System.EventHandler(this.OnEditSelectAll));
			Item(this.mnuEdit, "Clear selection", new System.EventHandler(this.toolBarButton13_Click));
			Item(this.mnuEdit, "-", null);
			Item(this.mnuEdit, "&Find...", new System.EventHandler(this.OnSearch)).Shortcut = Shortcut.CtrlF;
			Item(this.mnuEdit, "Find &next", new System.EventHandler(this.menuItemFind_Click));
			Item(this.mnuEdit, "R&eplace...", new System.EventHandler(this.OnSearchReplace));
			Item(this.mnuEdit, "-", null);
			this.mv = Item(this.mnuEdit, "Edit tag...", new System.EventHandler(this.toolBarButtonAttribEditor_Click));
			this.jt = Item(this.mnuEdit, "Check spelling", new System.EventHandler(this.dictionary_DictionaryLoaded));
			this.nf = Item(this.mnuEdit, "Check spelling as you type", new System.EventHandler(this.mnuSpellContinousCheck_Clicked));

			this.mnuView = Item(this.mainMenu, "&View", null);
			this.mnuInspector = Item(this.mnuView, "Property inspector", new System.EventHandler(this.inspectorToolStripMenuItem_Click));
			this.ni = Item(this.mnuView, "Element bar", new System.EventHandler(this.SwitchChecked));
			this.ni.Click += new System.EventHandler(this.tbrShowHTML_Click);
			this.ni.Checked = true;
			this.bcbc05afe2adbbd9 = Item(this.mnuView, "Glyphs", null);
			this.ip = Item(this.bcbc05afe2adbbd9, "Off", new System.EventHandler(this.miOff_Click));
			this.ip.Checked = true;
			this.gb = Item(this.bcbc05afe2adbbd9, "All tags", new System.EventHandler(this.miAll_Click));
			this.gc = Item(this.bcbc05afe2adbbd9, "Script tags", new System.EventHandler(this.miBlockGlyph_Click));
			this.gd = Item(this.bcbc05afe2adbbd9, "Style tags", new System.EventHandler(this.miInline_Click));
			this.ge = Item(this.bcbc05afe2adbbd9, "Comment tags", new System.EventHandler(this.miTable_Click));
			this.cf52b649c51ea091 = Item(this.bcbc05afe2adbbd9, "Area tags", new System.EventHandler(this.miOverlap_Click));
			this.da6713eadcaedd7d = Item(this.bcbc05afe2adbbd9, "Unknown tags", new System.EventHandler(this.miUnknownGlyph_Click));
			this.fs = Item(this.mnuView, "Table designer", null);
			this.hw = Item(this.fs, "Cell selection", new System.EventHandler(this.SwitchChecked));
			this.hw.Checked = true;
			this.hx = Item(this.fs, "Slider adds", new System.EventHandler(this.SwitchChecked));
			this.io = Item(this.fs, "Slider", new System.EventHandler(this.SwitchChecked));
			this.io.Checked = true;
			this.ks = Item(this.mnuView, "Positioning mode", new System.EventHandler(this.onSnapmenuItemClick));
			Item(this.mnuView, "Help line", new System.EventHandler(this.menuItemActivateHelpLine_Click));
			Item(this.mnuView, "Bring to front", new System.EventHandler(this.BringToFrontMenu_Click));
			Item(this.mnuView, "Send to back", new System.EventHandler(this.SendToBackMenu_Click));
			MenuItem align = Item(this.mnuView, "Align", null);
			Item(align, "Left", new System.EventHandler(this.AlignLeftMenu_Click));
			Item(align, "Right", new System.EventHandler(this.AlignRightMenu_Click));
			Item(align, "Top", new System.EventHandler(this.AlignTopMenu_Click));
			Item(align, "Bottom", new System.EventHandler(this.AlignBottomMenu_Click));
			this.mnuFrames = Item(this.mnuView, "Frames", null);
			this.e57e436aef79d418 = Item(this.mnuFrames, "Activate frames", new System.EventHandler(this.MenuItem1_Click));
			this.f8dfffe1b5b8fac5 = Item(this.mnuFrames, "Active frame's body", new System.EventHandler(this.MenuItem1_Click_1));
			this.f8dfffe1b5b8fac5.Enabled = false;
			Item(this.mnuFrames, "Frames changed", new System.EventHandler(this.MenuItem3_Click));
			Item(this.mnuFrames, "Edit frameset...", new System.EventHandler(this.MenuItem1_Click_2));

			this.mnuFormat = Item(this.mainMenu, "F&ormat", null);
			MenuItem block = Item(this.mnuFormat, "Paragraph", null);
			Item(block, "Normal", new System.EventHandler(this.menuItem34_Click));
			Item(block, "Paragraph", new System.EventHandler(this.miParagraph_Click));
			Item(block, "Preformatted", new System.EventHandler(this.miPre_Click));
			Item(block, "Block quote", new System.EventHandler(this.miPre1_Click));
			Item(block, "Address", new System.EventHandler(this.miPre2_Click));
			Item(block, "Division", new System.EventHandler(this.miPre3_Click));
			Item(block, "Heading 1", new System.EventHandler(this.miHeader1_Click));
			Item(block, "Heading 2", new System.EventHandler(this.miHeader2_Click));
			Item(block, "Heading 3", new System.EventHandler(this.miHeader3_Click));
			Item(block, "Heading 4", new System.EventHandler(this.miHeader4_Click));
			Item(block, "Heading 5", new System.EventHandler(this.miHeader5_Click));
			Item(block, "Heading 6", new System.EventHandler(this.miHeader6_Click));
			Item(block, "List item", new System.EventHandler(this.miListItem_Click));
			MenuItem style = Item(this.mnuFormat, "Font style", null);
			Item(style, "Bold", new System.EventHandler(this.miBold_Click));
			Item(style, "Italic", new System.EventHandler(this.miItalics_Click));
			Item(style, "Underline", new System.EventHandler(this.miUnderline_Click));
			Item(style, "Strikethrough", new System.EventHandler(this.miStike_Click));
			Item(style, "Subscript", new System.EventHandler(this.miSubscript_Click));
			Item(style, "Superscript", new System.EventHandler(this.miSuperscript_Click));
			this.c93b6a3e65da537f = Item(this.mnuFormat, "Font...", new System.EventHandler(this.miFont_Click));
			Item(this.mnuFormat, "Text color...", new System.EventHandler(this.miForeColor_Click));
			Item(this.mnuFormat, "Background color...", new System.EventHandler(this.miBackColor_Click));
			MenuItem alignment = Item(this.mnuFormat, "Alignment", null);
			Item(alignment, "Left", new System.EventHandler(this.miLeft_Click));
			Item(alignment, "Center", new System.EventHandler(this.miCenter_Click));
			Item(alignment, "Right", new System.EventHandler(this.miRight_Click));
			Item(this.mnuFormat, "Indent", new System.EventHandler(this.miIndent_Click));
			Item(this.mnuFormat, "Outdent", new System.EventHandler(this.miUnindent_Click));
			Item(this.mnuFormat, "Numbered list", new System.EventHandler(this.miNewOrderedList_Click));
			Item(this.mnuFormat, "Bulleted list", new System.EventHandler(this.miNewUnorderedList_Click));
			this.a0385a04cc6dd913 = Item(this.mnuFormat, "Wrap in", null);
			Item(this.a0385a04cc6dd913, "Span", new System.EventHandler(this.menuItem20_Click));
			Item(this.a0385a04cc6dd913, "Division", new System.EventHandler(this.menuItem21_Click));
			Item(this.a0385a04cc6dd913, "Block quote", new System.EventHandler(this.menuItem17_Click));
			Item(this.a0385a04cc6dd913, "Link", new System.EventHandler(this.menuItem35_Click));
			Item(this.mnuFormat, "Remove link", new System.EventHandler(this.menuItem37_Click));
			this.bcc51da30bb364de = Item(this.mnuFormat, "Direction", null);
			Item(this.bcc51da30bb364de, "Document left to right", new System.EventHandler(this.menuItem41_Click));
			Item(this.bcc51da30bb364de, "Document right to left", new System.EventHandler(this.menuItem42_Click));
			Item(this.bcc51da30bb364de, "Block left to right", new System.EventHandler(this.menuItem43_Click));
			Item(this.bcc51da30bb364de, "Block right to left", new System.EventHandler(this.menuItem44_Click));
			Item(this.bcc51da30bb364de, "Text left to right", new System.EventHandler(this.menuItem45_Click));
			Item(this.bcc51da30bb364de, "Text right to left", new System.EventHandler(this.menuItem46_Click));
			this.kd = Item(this.mnuFormat, "New line makes", null);
			this.jq = Item(this.kd, "Paragraph", new System.EventHandler(this.menuItem29_Click));
			this.jq.Checked = true;
			this.ccc6571bb87dfd03 = Item(this.kd, "Line break", new System.EventHandler(this.btnBlockDefault_toggleParagraph));

			this.mnuInsert = Item(this.mainMenu, "&Insert", null);
			Item(this.mnuInsert, "Hyperlink...", new System.EventHandler(this.InsertHyperlink_Click));
			Item(this.mnuInsert, "Image...", new System.EventHandler(this.t11_Click));
			Item(this.mnuInsert, "Table...", new System.EventHandler(this.MenuItem27_Click));
			Item(this.mnuInsert, "Horizontal rule", new System.EventHandler(this.MenuItem48_Click));
			Item(this.mnuInsert, "Inline frame...", new System.EventHandler(this.miInsertIFrame_Click));
			Item(this.mnuInsert, "Script...", new System.EventHandler(this.scriptToolStripMenuItem_Click));
			Item(this.mnuInsert, "Bookmark...", new System.EventHandler(this.menuItem36_Click));
			this.jm = Item(this.mnuInsert, "Character entities", new System.EventHandler(this.onEntityTableMenuItemClick));
			MenuItem tags = Item(this.mnuInsert, "Tag", null);
			MenuItemWithTag lineBreak = new MenuItemWithTag();
			lineBreak.Tag = "br";
			Item(tags, lineBreak, "Line break", new System.EventHandler(this.InsertHtml_Click));
			MenuItemWithTag paragraph = new MenuItemWithTag();
			paragraph.Tag = "p";
			Item(tags, paragraph, "Paragraph", new System.EventHandler(this.InsertHtml_Click));
			this.hn = Item(this.mnuInsert, "Form", null);
			Item(this.hn, "Form", new System.EventHandler(this.menuItemInsertForm_Click));
			Item(this.hn, "Button", new System.EventHandler(this.menuItemInsertButton_Click));
			Item(this.hn, "Text box", new System.EventHandler(this.menuItemInsertTextBox_Click));
			Item(this.hn, "Password", new System.EventHandler(this.passwordToolStripMenuItem_Click));
			Item(this.hn, "Text area", new System.EventHandler(this.menuItemInsertTextArea_Click));
			Item(this.hn, "List box", new System.EventHandler(this.inputListBoxToolStripMenuItem_Click));
			Item(this.hn, "Radio button", new System.EventHandler(this.menuItemInputRadioButton_Click));
			Item(this.hn, "Check box", new System.EventHandler(this.menuItemInputCheckbox_Click));
			Item(this.hn, "Hidden field", new System.EventHandler(this.menuItemInsertHidden_Click));
			Item(this.hn, "File upload", new System.EventHandler(this.fileUploadToolStripMenuItem_Click));
			this.mw = Item(this.mnuInsert, "Text", null);
			Item(this.mw, "Preformatted", new System.EventHandler(this.menuItem7_Click));
			Item(this.mw, "Address", new System.EventHandler(this.menuItem18_Click));
			Item(this.mw, "Deleted", new System.EventHandler(this.menuItem19_Click));
			Item(this.mw, "Inserted", new System.EventHandler(this.menuItemInsertIns_Click));
			Item(this.mw, "Keyboard", new System.EventHandler(this.menuItemInsertKeyboard_Click));
			Item(this.mw, "Variable", new System.EventHandler(this.menuItemInsertVariable_Click));
			Item(this.mw, "Teletype", new System.EventHandler(this.menuItemInsertTeletype_Click));
			Item(this.mw, "Right to left", new System.EventHandler(this.menuItemInsertRtlmark_Click));
			Item(this.mw, "Acronym", new System.EventHandler(this.inputTextAreaToolStripMenuItem_Click));

			this.gp = Item(this.mainMenu, "&Table", null);
			this.mnuInsertRowBelow = Item(this.gp, "Insert row", new System.EventHandler(this.miInsertRow_Click));
			this.mnuInsertColumnRight = Item(this.gp, "Insert column", new System.EventHandler(this.miInsertColumn_Click));
			this.mnuInsertRowAbove = Item(this.gp, "Insert cell", new System.EventHandler(this.miInsertCell_Click));
			this.mnuDeleteRow = Item(this.gp, "Delete row", new System.EventHandler(this.miDeleteRow_Click));
			this.mnuDeleteColumn = Item(this.gp, "Delete column", new System.EventHandler(this.miDeleteColumn_Click));
			this.mnuInsertColumnLeft = Item(this.gp, "Delete cell", new System.EventHandler(this.miDeleteCell_Click));
			Item(this.gp, "-", null);
			this.mnuMergeCells = Item(this.gp, "Merge cells", new System.EventHandler(this.miMergeCells_Click));
			this.mnuMergeLeft = Item(this.gp, "Merge left", new System.EventHandler(this.miMergeCellLeft_Click));
			this.mnuMergeRight = Item(this.gp, "Merge right", new System.EventHandler(this.miMergeCellRight_Click));
			this.mnuMergeUp = Item(this.gp, "Merge up", new System.EventHandler(this.miMergeCellUp_Click));
			this.mnuMergeDown = Item(this.gp, "Merge down", new System.EventHandler(this.miMergeCellDown_Click));
			this.mnuSplitHorizontal = Item(this.gp, "Split horizontally", new System.EventHandler(this.miSplitCellsHorizontally_Click));
			this.mnuSplitVertical = Item(this.gp, "Split vertically", new System.EventHandler(this.miSplitCellsVertically_Click));
			Item(this.gp, "-", null);
			Item(this.gp, "Add caption", new System.EventHandler(this.miAddCaption_Click));
			Item(this.gp, "Remove caption", new System.EventHandler(this.miRemoveCaption_Click));
			this.mnuCellProperties = Item(this.gp, "Cell properties", new System.EventHandler(this.mProp_Click));
			this.mnuRowProperties = Item(this.gp, "Cell format", new System.EventHandler(this.TableCellAlignment_Click));
			this.gp.Popup += new System.EventHandler(this.MenuItem75_Popup);

			this.df02672978c33467 = Item(this.mainMenu, "Intra&Web", null);
			MenuItem navigation = Item(this.df02672978c33467, "Navigation", null);
			Item(navigation, "First", new System.EventHandler(this.mnuNavigation_Click));
			Item(navigation, "Previous", new System.EventHandler(this.mnuNavigation_Click));
			Item(navigation, "Next", new System.EventHandler(this.mnuNavigation_Click));
			Item(navigation, "Last", new System.EventHandler(this.mnuNavigation_Click));
			Item(this.df02672978c33467, "Iterator...", new System.EventHandler(this.mnuInsertIterator_Click));
			Item(this.df02672978c33467, "Table of contents", new System.EventHandler(this.tlbInsertTOC_Click));
			Item(this.df02672978c33467, "Variable...", new System.EventHandler(this.mnuInsertVariable_Click));

			this.mnuHelp = Item(this.mainMenu, "&Help", null);
			Item(this.mnuHelp, "Tutorial", new System.EventHandler(this.tutorialMenuItem_Click));
			Item(this.mnuHelp, "About...", new System.EventHandler(this.mnuMainInformationAbout_Click));

			// 
			// HTMLEditorForm
			// 
			this.ClientSize = new System.Drawing.Size(860, 600);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.splInspector);
			this.Controls.Add(this.pnlInspector);
			this.Controls.Add(this.splElement);
			this.Controls.Add(this.pnlElement);
			this.Controls.Add(this.pnlFormat);
			this.Controls.Add(this.tbrFormat);
			this.Controls.Add(this.fe783acbca2dade6);
			this.Controls.Add(this.hd);
			this.Controls.Add(this.c31e743f13375d55);
			this.Controls.Add(this.b44c7c15d45d98f2);
			this.Controls.Add(this.tbrDocument);
			this.Controls.Add(this.tbrEdit);
			this.Controls.Add(this.tbrMain);
			this.Controls.Add(this.statusBar);
			this.Menu = this.mainMenu;
			this.Name = "HTMLEditorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HTML editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.HTMLEditorForm_Closing);
			this.Load += new System.EventHandler(this.ReFillImages);
			this.ResumeLayout(false);
		}
	}
}
