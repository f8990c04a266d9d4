/*
 * The main studio window, with static helpers that every part of the program can reach through the
 * most recently constructed instance. The constructor records that instance in FormMainX, and the
 * dialog helpers and GetFormMain read it from there. The Window menu keeps one entry per object
 * passed to AddWindow, and clicking an entry brings that object's form to the front. Folder paths
 * are read from and written to the tree, and flat layout swaps the tree-driven list for one built
 * from all project folders. SetMainSize restores geometry, toolbar size, column widths, view and
 * column order from StudioSettings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Torrerix.IntraWeb.Studio;

namespace Torrerix.IntraWeb.Studio
{

    public partial class FormMain : Torrerix.Base.FormTemplateMain
    {
        /// <summary>
        /// Each pair holds a display name and a String.Format pattern whose {0} takes a number, so
        /// string.Format(nmIWForm, 3) yields "NewIWForm3".
        /// </summary>
        const string nmNewApplication = "Document";
        const string NMDocument = "NewDocument{0}";
        const string nmNewForm = "Form";
        const string nmIWForm = "NewIWForm{0}";
        const string nmNewTemplate = "Template";
        const string nmTemplate = "NewTemplate{0}";
        const string nmNewVariable = "Variable";
        const string nmVariable = "NewVariable{0}";
        const string nmNewTextVariable = "Text Variable";
        const string nmTextVariable = "NewTextVariable{0}";
        /// <summary>
        /// Unlike the other patterns, this one already carries the ".html" extension after the
        /// number, giving for example "New HTML File2.html".
        /// </summary>
        const string nmNewHTMLFile = "HTML File";
        const string NMHTMLFile = "New HTML File{0}.html";

		private const int WM_APP_BASE =		4096;
		private const int WM_SENDDATA =		4191;
		private const int WM_ACTIVATE_INSTANCE = 4192;
		private const int MB_ICONQUESTION =	32;

		private MenuItem miView;
		private MenuItem miViewClose;
		private ContextMenu ctxTreeFolder;
		private ContextMenu ctxListItem;
		private MenuItem miCloseAll;
		private MainMenu mainMenu1;
		private System.Windows.Forms.Panel EXPnlMain;
		private Torrerix.IntraWeb.Studio.ListViewEx EXLVItems;
		private System.Windows.Forms.ColumnHeader EXclhName;
		private System.Windows.Forms.ColumnHeader EXclhExt;
		private System.Windows.Forms.ColumnHeader EXclhSize;
		private System.Windows.Forms.ColumnHeader EXclhType;
		private Torrerix.Base.CollapsibleSplitter EXbErpItemView;
		private Torrerix.Base.TreeView EXTVList;
		private System.Windows.Forms.MenuItem miViewOpen;
		private System.Windows.Forms.MenuItem miListLayout;
		private System.Windows.Forms.MenuItem miViewUp;
		private System.Windows.Forms.MenuItem miNew;
		private System.Windows.Forms.MenuItem EXNewFormTemplate;
		private System.Windows.Forms.MenuItem EXNewApplication;
		private System.Windows.Forms.MenuItem EXNewForm;
		private System.Windows.Forms.MenuItem EXNewVar;
		private System.Windows.Forms.MenuItem EXNewTextVar;
		private System.Windows.Forms.MenuItem EXNewHTMLFile;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFileOpen;
		private System.Windows.Forms.MenuItem miFileSave;
		private System.Windows.Forms.MenuItem miFileSaveAs;
		private System.Windows.Forms.MenuItem miFileSeparator;
		private System.Windows.Forms.StatusBar EXSBMain;
		private System.Windows.Forms.MenuItem EXminu;
		private System.Windows.Forms.ToolBar EXToolBar;
		private System.Windows.Forms.MenuItem EXmniViewRefresh;
		private System.Windows.Forms.MenuItem EXmiViewNext;
		private System.Windows.Forms.MenuItem EXmiViewPause;
		private System.Windows.Forms.MenuItem EXmiViewUp2;
		private System.Windows.Forms.MenuItem miViewIWOpenWebItem;
		private System.Windows.Forms.MenuItem EXmniViewUp;
		private System.Windows.Forms.MenuItem EXmiViewFlat;
		private System.Windows.Forms.MenuItem EXmiViewBack;
		private System.Windows.Forms.MenuItem EXmiViewOpen;
		private System.Windows.Forms.MenuItem EXmiViewUp;
		private System.Windows.Forms.MenuItem miViewSeparator1;
		private System.Windows.Forms.MenuItem miViewSeparator2;
		private System.Windows.Forms.OpenFileDialog EXdiaOpenFromOutside;
		private System.Windows.Forms.MenuItem miViewOpenWith;
		private System.Windows.Forms.MenuItem miViewOpenWithx;
		private System.Windows.Forms.MenuItem miViewOpenFromOutside;
		private System.Windows.Forms.MenuItem miViewSeparator3;
		private System.Windows.Forms.MenuItem miViewProperties;
		private Torrerix.Base.CollapsibleSplitter collapsibleSplitter1;
		private System.Windows.Forms.ListView EXFunctions;
		private System.Windows.Forms.ColumnHeader clhFunctionName;
		private System.Windows.Forms.ColumnHeader clhFunctionDescription;
		private System.Windows.Forms.ContextMenu ctxFunctions;
		private System.Windows.Forms.MenuItem miVarCopyToClipboard;
		private System.Windows.Forms.MenuItem miTextVarViewPreview;
		private System.Windows.Forms.MenuItem miTextVarClipCopy;
		private System.Windows.Forms.ColumnHeader clhParameter;
		private System.Windows.Forms.ColumnHeader clhReturnType;
		private System.Windows.Forms.MenuItem miFuncTest;
		private System.Windows.Forms.MenuItem miFuncSeparator;
		private System.Windows.Forms.MenuItem miServerViewLog;
		private System.Windows.Forms.MenuItem miRefreshList;
		private System.Windows.Forms.MenuItem miListRefresh;
		private System.Windows.Forms.MenuItem EXmiV_Server;
		private System.Windows.Forms.MenuItem miListRemoveNF;
		private System.Windows.Forms.ImageList EXilTreeSmallLarge;
		private System.Windows.Forms.ToolBarButton tbbNew;
		private System.Windows.Forms.ToolBarButton tbbOpen;
		private System.Windows.Forms.ToolBarButton tbbSave;
		private System.Windows.Forms.ToolBarButton tbbSeparator1;
		private System.Windows.Forms.ToolBarButton tbbRefresh;
		private System.Windows.Forms.MenuItem miCloaeAll2;
		private System.Windows.Forms.MenuItem miToolbar;
		private System.Windows.Forms.ToolBarButton tbbUp;
		private System.Windows.Forms.ToolBarButton tbbBack;
		private System.Windows.Forms.ToolBarButton tbbSeparator2;
		private System.Windows.Forms.ToolBarButton tbbFlat;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbRename;
		private System.Windows.Forms.ToolBarButton tbbSeparator3;
		private System.Windows.Forms.ToolBarButton tbbStart;
		private System.Windows.Forms.ToolBarButton tbbStop;
		private System.Windows.Forms.ToolBarButton tbbSeparator4;
		private System.Windows.Forms.ToolBarButton tbbOptions;
		private System.Windows.Forms.ToolBarButton tbbHelp;
		private System.Windows.Forms.ToolBarButton tbbSeparator5;
		private System.Windows.Forms.ToolBarButton tbbBrowser;
		private System.Windows.Forms.ImageList EXilListSmallLarge;
		private System.Windows.Forms.MenuItem miTools;
		private System.Windows.Forms.MenuItem miToolbarSeparator;
		private System.Windows.Forms.MenuItem miToolbarCompact;
		private System.Windows.Forms.MenuItem miToolbarLarge;
		private System.Windows.Forms.ImageList ilTreeImages;
		private System.Windows.Forms.ImageList ilListImages;
		private System.Windows.Forms.MenuItem miServer;
		private System.Windows.Forms.MenuItem miServerStart;
		private System.Windows.Forms.MenuItem miServerStop;
		private System.Windows.Forms.MenuItem miServerRestart;
		private System.Windows.Forms.MenuItem miServerSeparator;
		private System.Windows.Forms.StatusBarPanel EXsbpLine;
		private System.Windows.Forms.StatusBarPanel EXsbpCursor;
		private System.Windows.Forms.StatusBarPanel EXsbpInsert;
		private System.Windows.Forms.StatusBarPanel EXsbpAppChanges;
		private System.Windows.Forms.MenuItem EXmniEditProjectClose;
		private System.Windows.Forms.ToolBarButton EXtbbPause;
		private System.Windows.Forms.ToolBarButton tbbNext;
		private System.Windows.Forms.MenuItem EXminOptions;
		private System.Windows.Forms.MenuItem miViewLargeIcons;
		private System.Windows.Forms.MenuItem miViewDetails;
		private System.Windows.Forms.Timer ToolTipTimer;
		private System.Windows.Forms.ColumnHeader EXclhProperty;
		private System.Windows.Forms.ColumnHeader EXclhPicture;
		private System.Windows.Forms.MenuItem EXmiHelpCheckVersion;
		private System.Windows.Forms.MenuItem EXmiHelpAbout;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.ColumnHeader clhLanguage;
		private System.Windows.Forms.MenuItem EXmiToolReversionEngineer;
		private System.Windows.Forms.MenuItem EXmiHelpHelp;
		private System.Windows.Forms.MenuItem EXmiViewOptions;
		private System.Windows.Forms.MenuItem miToolSeparator;
		private System.Windows.Forms.MenuItem miToolOptions;
		private System.Windows.Forms.ToolBarButton tbbSearch;
		private System.Windows.Forms.MenuItem EXmiHelpSupport;
		private System.Windows.Forms.MenuItem EXmiHelpForum;
		private System.Windows.Forms.MenuItem EXmiHelpContact;
		private System.Windows.Forms.ColumnHeader EXclhFileName;
		private System.Windows.Forms.MenuItem miViewDesignCode2;
		private System.Windows.Forms.MenuItem EXmiViewRefresh;
		private System.Windows.Forms.MenuItem EXmiV_items;
		private System.Windows.Forms.MenuItem EXmiV_Text;
		private System.Windows.Forms.MenuItem EXmiV_Code;
		private System.Windows.Forms.MenuItem EXmiViewDesignCode;
		private System.Windows.Forms.FolderBrowserDialog diaSelectFolder;
		private System.Windows.Forms.MenuItem miServerWebRoot;
		private System.Windows.Forms.MenuItem miSrvSep;
		private System.Windows.Forms.MenuItem EXmiHelpcoderush;
		private System.Windows.Forms.MenuItem EXmiF_New;
		private System.Windows.Forms.MenuItem EXmiF_Server;
		private System.Windows.Forms.MenuItem EXmiF_Items;
		private System.Windows.Forms.MenuItem EXmiF_Text;
		private System.Windows.Forms.MenuItem EXmiF_Images;
		private System.Windows.Forms.MenuItem EXmiF_HTML;
		private System.Windows.Forms.MenuItem miViewDesignCode;
		private System.Windows.Forms.MenuItem EXmiF_CSS;
		private System.Windows.Forms.MenuItem EXmiF_JavaScript;
		private System.Windows.Forms.MenuItem EXmiF_Translation;
		private System.Windows.Forms.MenuItem EXmiF_Others;
		private System.Windows.Forms.MenuItem EXmiS_Copy;
		private System.Windows.Forms.MenuItem EXmiS_Paste;
		private System.Windows.Forms.MenuItem EXmiS_Compress;
		private System.Windows.Forms.MenuItem EXmiS_Open;
		private System.Windows.Forms.MenuItem EXmiS_Refresh;
		private System.Windows.Forms.MenuItem miBar;
		private System.Windows.Forms.ColumnHeader EXclhFileSize;
		private System.Windows.Forms.MenuItem miF_Selected;
		private System.Windows.Forms.ColumnHeader EXclhInfo;
		private System.Windows.Forms.MenuItem EXmiHelpWebSite;
		private System.Windows.Forms.ToolBarButton EXtbbServer;
		private System.Windows.Forms.ComboBox EXServerList;
		private System.Windows.Forms.ToolBarButton tbbServerList;
		private System.Windows.Forms.ColumnHeader EXclhFunctionParameters;
		private System.Windows.Forms.ColumnHeader clhFunctionResult;
		private System.Windows.Forms.MenuItem miSrvCheckVersion;
		private System.Windows.Forms.MenuItem EXminExit;
		private System.Windows.Forms.TabControl TCMain;
		private System.Windows.Forms.TabPage TPlistView;
		private System.Windows.Forms.TabPage TPFiles;
		private System.Windows.Forms.ListView LVFiles;
		private System.Windows.Forms.ColumnHeader CHFileName;
		private System.Windows.Forms.ColumnHeader CHFileSize;
		private System.Windows.Forms.ColumnHeader CHFilePath;
		private System.Windows.Forms.MenuItem miVarOpenExtFile;
		private System.Windows.Forms.MenuItem miFilesNew;
		private System.Windows.Forms.MenuItem miFilesRename;
		private System.Windows.Forms.MenuItem miFilesDelete;
		private System.Windows.Forms.MenuItem miWindow;
		private System.Windows.Forms.MenuItem miFilesOpenOn;
		private System.Windows.Forms.MenuItem miFilesLayout;
		private System.Windows.Forms.MenuItem miFilesOpenInExt;
		private System.Windows.Forms.MenuItem miFilesRefresh;
		private MenuItem miErrors;
		private MenuItem miErrorsPanel;
		private MenuItem miF_IWFile;
		private MenuItem miF_IWFileOpenCode;
		private MenuItem miF_IWFileViewHTML;
		private MenuItem miF_IWFileRefresh;
		private System.Windows.Forms.MenuItem EXminTextItem;
		private System.Windows.Forms.MenuItem EXmiHelpMenu;
		private System.Windows.Forms.MenuItem miEditMenu;
		private MenuExtender.MenuExtender EXMES;
		private System.Windows.Forms.ImageList EXilAppImages;
		private System.Windows.Forms.MenuItem miEditCut;
		private System.Windows.Forms.MenuItem miEditCopy;
		private System.Windows.Forms.MenuItem miEditPaste;
		private System.Windows.Forms.MenuItem miEditDelete;
		private System.Windows.Forms.MenuItem miEditSelectAll;
		private System.Windows.Forms.MenuItem miEditSeparator;
		private System.Windows.Forms.MenuItem miEditFind;
		private System.Windows.Forms.MenuItem miEditReplace;
		private System.Windows.Forms.MenuItem miEditUndo;
		private System.Windows.Forms.MenuItem miEditRedo;
		private System.Windows.Forms.Timer MultThreadStartTimer;
		private System.Windows.Forms.MenuItem miWindowCascade;
		private System.Windows.Forms.MenuItem miWindowTile;
		private System.Windows.Forms.MenuItem miWindowSeparator;
		private System.Windows.Forms.MenuItem miWindowCloseAll;
		private System.Windows.Forms.TabPage TPSelectFile;
		private System.Windows.Forms.ListBox LBSelectedFiles;
		private System.Windows.Forms.ListBox LBFiles;
		private System.Windows.Forms.ColumnHeader CHFileDate;
		private System.Windows.Forms.MenuItem miFilesSeparator;
		private System.Windows.Forms.MenuItem miFilesCopy;
		private System.Windows.Forms.MenuItem miFilesPaste;
		private System.Windows.Forms.MenuItem miFilesProperties;
		private IContainer components;

		/// <summary>
		/// Every FormMain constructor overwrites this field, so it always refers to the last window
		/// created; the static dialog helpers read its Text, and calling them before any
		/// construction throws a NullReferenceException.
		/// </summary>
		private static FormMain FormMainX;
		/// <summary>
		/// This field is set only by the new-instance branch of MultThreadStart, and the activation
		/// branch relies on it already holding a form.
		/// </summary>
		private static FormMain FSingleInstanceForm;
		private ServerProject FServerProject;
		public ArrayList FDatabases;
		public Connection FConn;
		public ArrayList FEditors;
		public ArrayList FExternalEditors;

        #region static PInvoke

		/// <summary>
		/// COPYDATASTRUCT is passed by reference, so the marshaller hands the structure's address
		/// to the window as lParam.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool SendMessage(IntPtr hWnd, 
			int msg, int wParam, ref COPYDATASTRUCT lParam);

        #endregion

		private System.Collections.Specialized.HybridDictionary FOpenItems = null;
		/// <summary>
		/// This flag is true while the flat layout is active; SetFlatLayout uses it to choose
		/// between loading every project folder and loading only the selected tree node.
		/// </summary>
		private bool FLayout = false;
		private int FItemCount = 0;
		private bool FClosing = false;
		/// <summary>
		/// Both images are read from embedded resources when the form is created, so a resource
		/// name that doesn't match makes construction throw.
		/// </summary>
		private Image FRedLight = Image.FromStream(typeof(FormMain).Assembly.GetManifestResourceStream("Torrerix.IntraWeb.Studio.RedLight.png"));
		private Image FGreenLight = Image.FromStream(typeof(FormMain).Assembly.GetManifestResourceStream("Torrerix.IntraWeb.Studio.GreenLight.png"));

		public FormMain()
		{
			// The designer controls are built before the static reference is published, so no code
			// that reads FormMainX sees a half-built form.
			InitializeComponent();
			FormMainX = this;
		}

		/// <summary>
		/// Because it is static, this handler can be attached before any window exists, and it
		/// passes each unhandled UI-thread exception on to ShowException.
		/// </summary>
		static void StudioApplication_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			ShowException(e.Exception);
		}


		/// <summary>
		/// Each dialog helper uses the current main form as owner and its caption as the title, so
		/// the boxes stay on top of the studio window and carry its name.
		/// </summary>
		static public void ShowErrorDialog(string AMessage)
		{
			MessageBox.Show(FormMainX, AMessage, FormMainX.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		static public void ShowWarningDialog(string AMessage)
		{
			MessageBox.Show(FormMainX, AMessage, FormMainX.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		static public bool ShowConfirmDialog(string AMessage)
		{
			// This returns true only for OK; Cancel, Escape or closing the box all give false.
			return MessageBox.Show(FormMainX, AMessage, FormMainX.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
		}

		static public bool ShowConfirmDialogYesNo(string AMessage)
		{
			// This returns true only for Yes, so closing the box counts as No.
			return MessageBox.Show(FormMainX, AMessage, FormMainX.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		static public void ShowInfoDialog(string AMessage)
		{
			MessageBox.Show(FormMainX, AMessage, FormMainX.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// This returns the last FormMain constructed, or null if none exists yet.
		/// </summary>
		public static FormMain GetFormMain()
		{
			return FormMainX;
		}

		public static ServerLogic GetServerLogic()
		{
			return Logic;
		}

		/// <summary>
		/// One decimal digit from 0 to 9 is appended per loop pass until the length is reached, so
		/// ALength 8 gives eight digits and zero or a negative length gives an empty string.
		/// </summary>
		private static string GetRandomString(int ALength)
		{
			Random r = new Random();
			string res = "";
			while (res.Length < ALength)
				res += r.Next(10).ToString();

			return res;
		}

		/// <summary>
		/// The method builds a fresh folder under the system temp path named with eight random
		/// digits and returns its path with a trailing separator, so callers can append file names
		/// directly.
		/// </summary>
		private static string CreateExplorerTempDir()
		{
			string s = System.IO.Path.GetTempPath();

			// GetTempPath may or may not end with a separator, so one is added only when missing;
			// otherwise the random name would fuse with the last folder name.
			if (!s.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				s = s + System.IO.Path.DirectorySeparatorChar;

			s = s + GetRandomString(8) + System.IO.Path.DirectorySeparatorChar;
			// CreateDirectory does nothing if the folder already exists, so a repeated random name
			// reuses that folder instead of failing.
			System.IO.Directory.CreateDirectory(s);
			return s;
		}

		/// <summary>
		/// A new-instance request creates the form and runs its message loop on the calling thread,
		/// which blocks until that window closes. Any other request brings the existing window
		/// forward.
		/// </summary>
		private static void MultThreadStart(object sender, MyEventArgs e)
		{
			try
			{
				if (e.bNewInstance)
				{
					FSingleInstanceForm = new FormMain();
					// Application.Run returns only after the form closes, so exceptions that
					// escape the message loop also reach the catch below.
					Application.Run(FSingleInstanceForm);
				}
				else
				{
					// Making the window topmost briefly raises it above all other windows, and
					// clearing the flag afterwards restores normal stacking while the window stays
					// in front.
					FSingleInstanceForm.TopMost = true;

					// A minimized window is restored first, because Show and Activate alone leave
					// it minimized.
					if (FSingleInstanceForm.WindowState == FormWindowState.Minimized)
						FSingleInstanceForm.WindowState = FormWindowState.Normal;
					FSingleInstanceForm.Show();
					FSingleInstanceForm.Activate();
					FSingleInstanceForm.TopMost = false;
				}
			}
			catch (Exception e1)
			{
				// This catch also handles a NullReferenceException from the activation branch when
				// no form has been created yet.
				ShowException(e1);
			}
		}


		/// <summary>
		/// This handler serves every entry that AddWindow creates, and it ignores senders that are
		/// not MenuItemWithTag.
		/// </summary>
		private void ActiveformItem_Click(object sender, EventArgs e)
		{
			if (!(sender is MenuItemWithTag))
				return;
			
			// The tag is cast to DataProvider, so AddWindow must receive a DataProvider even
			// though its parameter is object; any other tag type throws InvalidCastException here.
			DataProvider DataProvider = (DataProvider)((MenuItemWithTag)sender).Tag;
			((Control)DataProvider.Form).BringToFront();
		}
		
		/// <summary>
		/// Add/Remove an item to the Window menu
		/// </summary>
		public void AddWindow(string AName, object AObject)
		{
			// Nothing prevents duplicates, so adding the same object twice gives two entries, and
			// RemoveWindow removes both at once.
			MenuItemWithTag Item = new MenuItemWithTag(AName, new System.EventHandler(this.ActiveformItem_Click));
			Item.Tag = AObject;
			miWindow.MenuItems.Add(Item);
			// The menu becomes visible as soon as it holds one entry; RemoveWindow hides it again
			// when it is empty.
			miWindow.Visible = true;
		}

		public void RemoveWindow(object AObject)
		{
			// The loop runs backwards so that RemoveAt shifts only entries already visited. Tags
			// are compared by reference, so every entry tagged with this object is removed.
			for (int i = miWindow.MenuItems.Count-1; i >= 0; i--)
				if (miWindow.MenuItems[i] is MenuItemWithTag)
					if (((MenuItemWithTag)miWindow.MenuItems[i]).Tag == AObject)
						miWindow.MenuItems.RemoveAt(i);

			// The count includes any items that are not MenuItemWithTag, so the menu stays visible
			// while such items remain.
			if (miWindow.MenuItems.Count == 0)
				miWindow.Visible = false;
		}

		/// <summary>
		/// The combo box is placed at fixed pixel positions to match the button size of each image
		/// list: x 400, y 8 for large icons and x 304, y 4 for compact ones.
		/// </summary>
		public void ToggleToolbarSize(bool ALarge)
		{
            if (ALarge)
			{
				EXToolBar.ImageList		= EXilListSmallLarge;
				EXServerList.Left 		= 400;
				EXServerList.Top  		= 8;
			}
			else
			{
				EXToolBar.ImageList		= EXilTreeSmallLarge;
				EXServerList.Left = 304;
				EXServerList.Top  = 4;
			}

			// The two menu checks are set as a pair, so exactly one toolbar size shows as checked.
			miToolbarLarge.Checked =  ALarge;
			miToolbarCompact.Checked = !ALarge;
        }



		/// <summary>
		/// The path is built by walking from the selected node up to the root and prepending each
		/// node's text, with the root itself left out. For example, selecting B under root R and
		/// child A gives "B", then "/B" because A is not the root, then "A/B", and R adds nothing.
		/// No selection, or selecting the root, returns an empty string.
		/// </summary>
		private string GetTreeSelectedPath()
		{
			TreeNode Aux = EXTVList.SelectedNode;
			string s = "";
			while (Aux != null)
			{
				if (Aux.Parent != null)
				{
					s = Aux.Text + s;
					if (Aux.Parent.Parent != null)
						s = "/" + s;
				}
				
				Aux = Aux.Parent;
			}
			return s;
		}

		/// <summary>
		/// The walk starts at the first root node, which must exist, and descends one level per
		/// backslash-separated segment by exact text match. For example, "A\B" expands R, then A,
		/// then selects B.
		/// </summary>
		private void SelectPath(string p)
		{
			TreeNode tn = EXTVList.Nodes[0];
			tn.Expand();
			char[] sp = new char[1];
			sp[0] = '\\';
			string[] sa = p.Split(sp);
			// A segment with no matching child leaves tn where it is, so the next segment is
			// searched at the same level and the deepest match is selected.
			foreach (string s in sa) 	
				foreach (TreeNode tn2 in tn.Nodes)
					if (tn2.Text == s)
					{
						tn = tn2;
						tn.Expand();
						// The break leaves the inner loop right after tn is reassigned, so
						// enumeration never continues over the old node's children.
						break;
					}

			EXTVList.SelectedNode = tn;
		}

		/// <summary>
		/// Flat layout hides the folder tree and its splitter and turns off in-place renaming in
		/// the list. Tree layout shows them again and allows renaming.
		/// </summary>
		public void SetFlatLayout(bool AFlat)
		{
			FLayout = AFlat;
			if (AFlat)
			{
				EXTVList.Visible = false;
				EXbErpItemView.Visible = false;
				EXLVItems.LabelEdit = false;
			}
			else
			{
				EXTVList.Visible = true;
				EXbErpItemView.Visible = true;
				EXLVItems.LabelEdit = true;
			}
			
            // With no project loaded, only the visibility changes and the list is left as it is.
            if (FServerProject == null)
				return;

			// Flat layout lists the items of every project folder, while tree layout lists only
			// the folder behind the selected node.
			if (FLayout)
				LoadItemsFromFolder(FServerProject.GetFolders());
			else
				// Atualiza o listview
				LoadItemsFromFolder(GetFolder(EXTVList.SelectedNode));
        }

		/// <summary>
		/// These are the same six View entries that miViewUp_Enaabled_Change hides when passed
		/// false, so the two lists need to change together.
		/// </summary>
		private void MenuItemsDisableOptions()
		{
			EXmiV_Server.Visible = false;
			miViewDesignCode.Visible = false;
			miViewDesignCode2.Visible = false;
			miViewIWOpenWebItem.Visible = false;
			EXmiViewPause.Visible = false;
			EXmiViewNext.Visible = false;
		}

		/// <summary>
		/// Enabling shows only three entries and leaves the server, design-code and open-web-item
		/// entries as they were. Disabling hides all six.
		/// </summary>
		private void miViewUp_Enaabled_Change(bool AEnabled)
		{
			{
				if (AEnabled)
				{
					miViewDesignCode2.Visible = true;
					EXmiViewPause.Visible = true;
					EXmiViewNext.Visible = true;
				}
				else
				{
					EXmiV_Server.Visible = false;
					miViewDesignCode.Visible = false;
					miViewDesignCode2.Visible = false;
					miViewIWOpenWebItem.Visible = false;
					EXmiViewPause.Visible = false;
					EXmiViewNext.Visible = false;
				}
			}
		}

		/// <summary>
		/// Settings are applied in order: geometry, tree width, panel height, toolbar size, eight
		/// column widths, view, then column order.
		/// </summary>
		private void SetMainSize()
		{
            this.Height = StudioSettings.WindowHeight;
			this.Width = StudioSettings.WindowWidth;
			this.Left = StudioSettings.WindowLeft;
			this.Top = StudioSettings.WindowTop;
			EXTVList.Width = StudioSettings.FolderTreeWidth;
			input_ItemData.PanelHeight = StudioSettings.LanguageListHeight;
			ToggleToolbarSize(StudioSettings.LargeIcons);
			// Columns are indexed 0 through 7, so EXLVItems must have at least eight columns, or
			// the indexer throws ArgumentOutOfRangeException.
			EXLVItems.Columns[0].Width = StudioSettings.FilesColumn0Width;
			EXLVItems.Columns[1].Width = StudioSettings.FilesColumn1Width;
			EXLVItems.Columns[2].Width = StudioSettings.FilesColumn2Width;
			EXLVItems.Columns[3].Width = StudioSettings.FilesColumn3Width;
			EXLVItems.Columns[4].Width = StudioSettings.FilesColumn4Width;
			EXLVItems.Columns[5].Width = StudioSettings.FilesColumn5Width;
			EXLVItems.Columns[6].Width = StudioSettings.FilesColumn6Width;
			EXLVItems.Columns[7].Width = StudioSettings.FilesColumn7Width;

			SetView(StudioSettings.FilesView);
			// A saved order is applied only when it exists and has exactly one entry per current
			// column, so an order saved for a different column set is ignored and the designer
			// order is kept.
			if (StudioSettings.FilesColumnOrder != null && StudioSettings.FilesColumnOrder.Length == EXLVItems.Columns.Count)
				SetColumnOrder(EXLVItems, StudioSettings.FilesColumnOrder);
        }

    }
}
