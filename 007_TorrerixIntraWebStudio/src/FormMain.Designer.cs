using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : Torrerix.Base.FormTemplateMain
	{
		// The panel below the document list; it holds the tab control of the language items and the properties.
		private class ItemDataPanel : Panel
		{
			public int PanelHeight
			{
				get { return Height; }
				set { Height = value; }
			}
		}

		#region Controls used by the pieces under their own names

		private ItemDataPanel input_ItemData;
		private Splitter splItemData;
		private StatusBarPanel sbpInfo;
		private StatusBarPanel sbpProxy;
		private ListView lvDocItems;
		private ListView lvProperties;
		private TabPage tpLanguages;
		private TabPage tpFiles;
		private TabPage tpProperties;
		private ComboBox cboDeploymentLocations;
		private ImageList ilTree;
		private ImageList ilProperties;
		private ImageList ilItemsLarge;
		private ImageList ilItemsSmall;
		private ImageList ilDocItems;
		private ContextMenu ctxFolderTree;
		private ContextMenu ctxDocItems;

		// toolbar buttons that need a project
		private ToolBarButton tbbLocations, tbbProperties, tbbLanguages, tbbFolder, tbbForm, tbbItem, tbbVariable, tbbFile, tbbDeleteDoc, tbbRefreshList, tbbDeploy;

		// main menu
		private MenuItem miNewItem, miImportFiles, miImportFolder, miNewDataFile;
		private MenuItem miEditOpen, miEditRename, miEditDeleteDoc, miEditCopyIWSIdentifier, miEditDocumentProperties, miEditFolderProperties, miEditNewFolder;
		private MenuItem miLargeIcons, miSmallIcons, miList, miDetails, miFolderTree, miFlatList, miShowHiddenItems;
		private MenuItem miProjectProperties, miLanguages, miDeploymentLocations, miDeploy, miOpenStartPage, miReplaceTemplate, miRelink, miCheckConsistency, miFixRepository, miRestartServer;
		private MenuItem miUserSettings, miConvertToManagedDocument, miDeployedCopyInExplorer, miEditedCopyInExplorer;
		private MenuItem miDocumentOpen, miDocumentProperties, miDocumentEditExternally, miDocumentViewExternally, miDocumentLock, miDocumentUpdateContent, miDocumentCancelUpdate;

		// document list menu
		private MenuItem miListOpen, miListView, miListUpdateContent, miListExternalSeparator, miListViewExternally, miListEditExternally, miListNewItem, miListNewFolder, miListNew, miListImportFiles, miListRefreshItems;
		private MenuItem miListDocumentType, miListTypeHTML, miListTypeIWForm, miListTypeBinary, miListTypeOther, miListTypeTemplate, miListTypeVariable, miListTypeManaged, miListTypeTextVariable;
		private MenuItem miListSetTemplate, miListMarkForDeployment, miListLock, miListUnlock, miListForceUnlock, miListLinkFile, miListRename, miListDelete, miListCopyIWSIdentifier, miListProperties;

		// language item menu
		private MenuItem miLangOpen, miLangEditExternally, miLangViewExternally, miLangUpdateContent, miLangCancelUpdate, miAddLanguage, miLangMarkInSync, miLangMarkOutOfSync, miLangLock, miLangForceUnlock, miLangSetAsDefault, miLangShow, miLangDelete;

		// folder tree menu
		private MenuItem miFolderDelete, miFolderLockSeparator, miFolderLock, miFolderUnlock, miFolderForceUnlock, miFolderLocked, miFolderProjectProperties;

		#endregion

		private static MenuItem NewMenuItem(string AText, EventHandler AClick)
		{
			MenuItem item = new MenuItem(AText);
			if (AClick != null)
				item.Click += AClick;
			return item;
		}

		private static MenuItem NewMenuItem(ref MenuItem AField, string AText, EventHandler AClick)
		{
			AField = NewMenuItem(AText, AClick);
			return AField;
		}

		private static ToolBarButton NewToolBarButton(ref ToolBarButton AField, string AText)
		{
			AField = new ToolBarButton(AText);
			return AField;
		}

		// The images of the lists were not in the repository: blank placeholders keep the indexes the code uses
		private static void AddPlaceholderImages(ImageList AList, int ACount)
		{
			for (int i = 0; i < ACount; i++)
				AList.Images.Add(new Bitmap(AList.ImageSize.Width, AList.ImageSize.Height));
		}

		private static ColumnHeader NewColumn(string AText, int AWidth)
		{
			ColumnHeader column = new ColumnHeader();
			column.Text = AText;
			column.Width = AWidth;
			return column;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new MainMenu();
			this.EXToolBar = new ToolBar();
			this.EXServerList = new ComboBox();
			this.cboDeploymentLocations = new ComboBox();
			this.EXSBMain = new StatusBar();
			this.sbpProxy = new StatusBarPanel();
			this.sbpInfo = new StatusBarPanel();
			this.EXTVList = new Torrerix.Base.TreeView();
			this.EXbErpItemView = new Torrerix.Base.CollapsibleSplitter();
			this.EXPnlMain = new Panel();
			this.EXLVItems = new ListViewEx();
			this.splItemData = new Splitter();
			this.input_ItemData = new ItemDataPanel();
			this.TCMain = new TabControl();
			this.tpLanguages = new TabPage();
			this.tpProperties = new TabPage();
			this.tpFiles = new TabPage();
			this.lvDocItems = new ListView();
			this.lvProperties = new ListView();
			this.ilTree = new ImageList(this.components);
			this.ilProperties = new ImageList(this.components);
			this.ilItemsLarge = new ImageList(this.components);
			this.ilItemsSmall = new ImageList(this.components);
			this.ilDocItems = new ImageList(this.components);
			this.EXilTreeSmallLarge = new ImageList(this.components);
			this.EXilListSmallLarge = new ImageList(this.components);
			this.ctxListItem = new ContextMenu();
			this.ctxDocItems = new ContextMenu();
			this.ctxFolderTree = new ContextMenu();
			this.diaSelectFolder = new FolderBrowserDialog();
			this.EXdiaOpenFromOutside = new OpenFileDialog();
			this.EXPnlMain.SuspendLayout();
			this.input_ItemData.SuspendLayout();
			this.TCMain.SuspendLayout();
			this.SuspendLayout();
			//
			// image lists
			//
			this.ilTree.ImageSize = new Size(16, 16);
			this.ilProperties.ImageSize = new Size(16, 16);
			this.ilItemsLarge.ImageSize = new Size(32, 32);
			this.ilItemsSmall.ImageSize = new Size(16, 16);
			this.ilDocItems.ImageSize = new Size(16, 16);
			this.EXilTreeSmallLarge.ImageSize = new Size(16, 16);
			this.EXilListSmallLarge.ImageSize = new Size(24, 24);
			AddPlaceholderImages(this.ilTree, 7);
			AddPlaceholderImages(this.ilItemsLarge, 7);
			AddPlaceholderImages(this.ilItemsSmall, 7);
			//
			// mainMenu1
			//
			this.miFile = NewMenuItem("&File", null);
			this.miFile.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem("&New project...", new EventHandler(this.miNewProject_Click)),
				NewMenuItem("&Open project...", new EventHandler(this.menuItem31_Click)),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miNewItem, "New &item...", new EventHandler(this.menuItemCreateNewFile_Click)),
				NewMenuItem(ref this.miImportFiles, "Import &files...", new EventHandler(this.miAdd_Click)),
				NewMenuItem(ref this.miImportFolder, "Import f&older...", new EventHandler(this.btnFolderImport_Click)),
				NewMenuItem(ref this.miNewDataFile, "New data file", new EventHandler(this.menuFileNewData_Click)),
				NewMenuItem("-", null),
				this.EXminExit = NewMenuItem("E&xit", new EventHandler(this.miExit_Click))});
			this.miFile.Popup += new EventHandler(this.menuFile_Popup);
			this.miEditMenu = NewMenuItem("&Edit", null);
			this.miEditMenu.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miEditOpen, "&Open", new EventHandler(this.miOpen_Click)),
				NewMenuItem(ref this.miEditRename, "&Rename", new EventHandler(this.miRename_Click)),
				NewMenuItem(ref this.miEditDeleteDoc, "&Delete", new EventHandler(this.menuFileDelete_Click)),
				NewMenuItem(ref this.miEditCopyIWSIdentifier, "Copy IWS identifier", new EventHandler(this.miCopyIWS_Click)),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miEditDocumentProperties, "Document properties...", new EventHandler(this.menuFileProperties_Click)),
				NewMenuItem(ref this.miEditFolderProperties, "Folder properties...", new EventHandler(this.menuFolderProperties_Click)),
				NewMenuItem(ref this.miEditNewFolder, "New folder...", new EventHandler(this.NewFolder_Click))});
			this.miEditMenu.Popup += new EventHandler(this.miEditMenu_Popup);
			this.miToolbar = NewMenuItem("&Toolbar", null);
			this.miToolbar.MenuItems.AddRange(new MenuItem[] {
				this.miToolbarCompact = NewMenuItem("&Compact", new EventHandler(this.menuItem52_Click)),
				this.miToolbarLarge = NewMenuItem("&Large", new EventHandler(this.menuItem53_Click))});
			this.miView = NewMenuItem("&View", null);
			this.miView.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miLargeIcons, "Lar&ge icons", new EventHandler(this.miLargeIcons_Click)),
				NewMenuItem(ref this.miSmallIcons, "S&mall icons", new EventHandler(this.miSmallIcons_Click)),
				NewMenuItem(ref this.miList, "&List", new EventHandler(this.miList_Click)),
				NewMenuItem(ref this.miDetails, "&Details", new EventHandler(this.miDetails_Click)),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miFolderTree, "Folder &tree", new EventHandler(this.miFolderTreeOrFlatList_Click)),
				NewMenuItem(ref this.miFlatList, "&Flat list", new EventHandler(this.miFolderTreeOrFlatList_Click)),
				NewMenuItem("F&ilter...", new EventHandler(this.OnFilterMenuClick)),
				NewMenuItem(ref this.miShowHiddenItems, "Show &hidden items", new EventHandler(this.menuItem6_Click)),
				NewMenuItem("-", null),
				NewMenuItem("&Refresh", new EventHandler(this.miRefresch_Click)),
				this.miToolbar});
			this.miLargeIcons.RadioCheck = this.miSmallIcons.RadioCheck = this.miList.RadioCheck = this.miDetails.RadioCheck = true;
			this.miFolderTree.RadioCheck = this.miFlatList.RadioCheck = true;
			this.miServer = NewMenuItem("&Project", null);
			this.miServer.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miProjectProperties, "&Properties...", new EventHandler(this.miProjectProperties_Click)),
				NewMenuItem(ref this.miLanguages, "&Languages...", new EventHandler(this.miLanguages_Click)),
				NewMenuItem(ref this.miDeploymentLocations, "Deployment l&ocations...", new EventHandler(this.miDeploymentLocations_Click)),
				NewMenuItem(ref this.miDeploy, "&Deploy", new EventHandler(this.miDeployFast_Click)),
				NewMenuItem(ref this.miOpenStartPage, "Open &start page", new EventHandler(this.miDeployDefaultFast_Click)),
				NewMenuItem(ref this.miReplaceTemplate, "Replace &template...", new EventHandler(this.menuItemReplaceTemplate_Click)),
				NewMenuItem("&Mark folder for deployment", new EventHandler(this.menuItemMarkForDeployAll_Click)),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miRelink, "Re&link", new EventHandler(this.miRelink_Click)),
				NewMenuItem(ref this.miCheckConsistency, "&Check consistency", new EventHandler(this.OnCheckConsistencyClick)),
				NewMenuItem(ref this.miFixRepository, "&Fix repository", new EventHandler(this.OnFixRepositoryClick)),
				NewMenuItem(ref this.miRestartServer, "&Restart server", new EventHandler(this.btnServerRestart_Click))});
			this.miServer.Popup += new EventHandler(this.miServer_Popup);
			this.miTools = NewMenuItem("&Tools", null);
			this.miTools.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem("&Options...", new EventHandler(this.miOptions_Click)),
				NewMenuItem("&Editors...", new EventHandler(this.miViewEditors_Click)),
				NewMenuItem(ref this.miUserSettings, "&User settings...", new EventHandler(this.miUserSettings_Click)),
				NewMenuItem("-", null),
				NewMenuItem("&New skin...", new EventHandler(this.menuSkinNew_Click)),
				NewMenuItem("E&xport skin...", new EventHandler(this.menuItemExportSkin_Click)),
				NewMenuItem("&Import skin...", new EventHandler(this.menuItemImportSkin_Click)),
				NewMenuItem("&Apply skin", new EventHandler(this.menuToggleSkin_Click)),
				NewMenuItem("-", null),
				NewMenuItem("&Move folder to project...", new EventHandler(this.menuItemMoveToProject_Click)),
				NewMenuItem(ref this.miConvertToManagedDocument, "Convert to managed document", new EventHandler(this.menuFileManagedDocProperties_Click)),
				NewMenuItem(ref this.miDeployedCopyInExplorer, "Deployed copy in explorer", new EventHandler(this.menuItem5_Click)),
				NewMenuItem(ref this.miEditedCopyInExplorer, "Edited copy in explorer", new EventHandler(this.menuItem6_Click_1))});
			this.miTools.Popup += new EventHandler(this.menuFileProperties_Popup);
			MenuItem miDocument = NewMenuItem("&Document", null);
			miDocument.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miDocumentOpen, "&Open", new EventHandler(this.miOpen_Click)),
				NewMenuItem(ref this.miDocumentProperties, "&Properties...", new EventHandler(this.menuFileProperties_Click)),
				NewMenuItem(ref this.miDocumentEditExternally, "&Edit externally", new EventHandler(this.menuEditExternally2_Click)),
				NewMenuItem(ref this.miDocumentViewExternally, "&View externally", new EventHandler(this.menuPreview_Click)),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miDocumentLock, "&Lock", new EventHandler(this.btnLock_Click)),
				NewMenuItem(ref this.miDocumentUpdateContent, "&Update content", new EventHandler(this.menuUpdateContent_Click)),
				NewMenuItem(ref this.miDocumentCancelUpdate, "&Cancel update", new EventHandler(this.btnCancelUpdate_Click)),
				NewMenuItem("&Mark for deployment", new EventHandler(this.menuMarkForDeployment_Click))});
			this.miWindow = NewMenuItem("&Window", null);
			this.miWindow.Visible = false;
			this.miHelp = NewMenuItem("&Help", null);
			this.miHelp.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem("&Documentation", new EventHandler(this.menuItemHelpDocumentation_Click)),
				NewMenuItem("&Tip of the day", new EventHandler(this.miTipOfTheDay_Click)),
				NewMenuItem("&Web site", new EventHandler(this.miWebSite_Click)),
				NewMenuItem("-", null),
				NewMenuItem("&Register...", new EventHandler(this.miRegister_Click)),
				this.EXmiHelpAbout = NewMenuItem("&About...", new EventHandler(this.miAbout_Click))});
			this.mainMenu1.MenuItems.AddRange(new MenuItem[] {
				this.miFile, this.miEditMenu, this.miView, this.miServer, miDocument, this.miTools, this.miWindow, this.miHelp});
			//
			// ctxListItem (document list)
			//
			this.miListNew = NewMenuItem("&New", null);
			this.miListNew.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem("&Folder", new EventHandler(this.miNewFolder_Click)),
				NewMenuItem("F&orm", new EventHandler(this.miAddForm_Click)),
				NewMenuItem("&Variable", new EventHandler(this.miAddVariable_Click)),
				NewMenuItem("&Text variable", new EventHandler(this.menuItemNewTextVariable_Click)),
				NewMenuItem("F&ile", new EventHandler(this.miFileNew_Click))});
			this.miListDocumentType = NewMenuItem("Document &type", null);
			this.miListDocumentType.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miListTypeHTML, "HTML", new EventHandler(this.cmdHTMLEdit_Click)),
				NewMenuItem(ref this.miListTypeIWForm, "IntraWeb form", new EventHandler(this.miListTypeIWForm_Click)),
				NewMenuItem(ref this.miListTypeBinary, "Binary", new EventHandler(this.miListTypeBinary_Click)),
				NewMenuItem(ref this.miListTypeOther, "Other", new EventHandler(this.cmdAddOther_Click)),
				NewMenuItem(ref this.miListTypeTemplate, "Template", new EventHandler(this.miSetTemplate_Click)),
				NewMenuItem(ref this.miListTypeVariable, "Variable", new EventHandler(this.miSetVariable_Click)),
				NewMenuItem(ref this.miListTypeManaged, "Managed document", null),
				NewMenuItem(ref this.miListTypeTextVariable, "Text variable", null)});
			foreach (MenuItem item in this.miListDocumentType.MenuItems)
				item.RadioCheck = true;
			this.ctxListItem.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miListOpen, "&Open", new EventHandler(this.miOpen_Click)),
				NewMenuItem(ref this.miListView, "&View", new EventHandler(this.miShowDefaultItem_Click)),
				NewMenuItem(ref this.miListUpdateContent, "&Update content", new EventHandler(this.menuUpdateContent_Click)),
				NewMenuItem(ref this.miListExternalSeparator, "-", null),
				NewMenuItem(ref this.miListViewExternally, "View e&xternally", new EventHandler(this.menuPreview_Click)),
				NewMenuItem(ref this.miListEditExternally, "&Edit externally", new EventHandler(this.menuEditExternally2_Click)),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miListNewItem, "New &item...", new EventHandler(this.menuItemCreateNewFile_Click)),
				NewMenuItem(ref this.miListNewFolder, "New &folder...", new EventHandler(this.NewFolder_Click)),
				this.miListNew,
				NewMenuItem(ref this.miListImportFiles, "&Import files...", new EventHandler(this.miAdd_Click)),
				NewMenuItem(ref this.miListRefreshItems, "&Refresh", new EventHandler(this.miListRefreshItems_Click)),
				this.miListDocumentType,
				NewMenuItem(ref this.miListSetTemplate, "Set &template...", new EventHandler(this.btnCheckTemplate_Click)),
				NewMenuItem(ref this.miListMarkForDeployment, "&Mark for deployment", new EventHandler(this.menuMarkForDeployment_Click)),
				NewMenuItem(ref this.miListLock, "&Lock", new EventHandler(this.btnLock_Click)),
				NewMenuItem(ref this.miListUnlock, "U&nlock", new EventHandler(this.btnCancelUpdate_Click)),
				NewMenuItem(ref this.miListForceUnlock, "&Force unlock", new EventHandler(this.menuReleaseLock_Click)),
				NewMenuItem(ref this.miListLinkFile, "Lin&k file", new EventHandler(this.mnuLinkFile_Click)),
				NewMenuItem(ref this.miListRename, "Rena&me", new EventHandler(this.miRename_Click)),
				NewMenuItem(ref this.miListDelete, "&Delete", new EventHandler(this.menuFileDelete_Click)),
				NewMenuItem(ref this.miListCopyIWSIdentifier, "&Copy IWS identifier", new EventHandler(this.miCopyIWS_Click)),
				NewMenuItem(ref this.miListProperties, "&Properties...", new EventHandler(this.menuFileProperties_Click))});
			this.ctxListItem.Popup += new EventHandler(this.ctxListItem_Popup);
			//
			// ctxDocItems (language items)
			//
			this.miAddLanguage = NewMenuItem("&Add language", null);
			this.miAddLanguage.Popup += new EventHandler(this.OnCustomTypeMenuPopup);
			this.ctxDocItems.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem(ref this.miLangOpen, "&Open", new EventHandler(this.miOpen_Click)),
				NewMenuItem(ref this.miLangEditExternally, "&Edit externally", new EventHandler(this.menuEditExternally_Click)),
				NewMenuItem(ref this.miLangViewExternally, "View e&xternally", new EventHandler(this.menuPreview2_Click)),
				NewMenuItem(ref this.miLangUpdateContent, "&Update content", new EventHandler(this.menuUpdateContent2_Click)),
				NewMenuItem(ref this.miLangCancelUpdate, "&Cancel update", new EventHandler(this.btnCancelUpdate2_Click)),
				this.miAddLanguage,
				NewMenuItem(ref this.miLangMarkInSync, "Mark &in sync", new EventHandler(this.miSetInSync_Click)),
				NewMenuItem(ref this.miLangMarkOutOfSync, "Mark o&ut of sync", new EventHandler(this.miSetOutSync_Click)),
				NewMenuItem(ref this.miLangLock, "&Lock", new EventHandler(this.btnLock2_Click)),
				NewMenuItem(ref this.miLangForceUnlock, "&Force unlock", new EventHandler(this.btnReleaseLock2_Click)),
				NewMenuItem(ref this.miLangSetAsDefault, "&Set as default", new EventHandler(this.miSetDefal_Click)),
				NewMenuItem(ref this.miLangShow, "S&how", new EventHandler(this.miShowItem_Click)),
				NewMenuItem(ref this.miLangDelete, "&Delete", new EventHandler(this.miDelete_Click)),
				NewMenuItem("&Properties...", new EventHandler(this.miProperties_Click))});
			this.ctxDocItems.Popup += new EventHandler(this.mnu1Edit_Popup);
			//
			// ctxFolderTree (folder tree)
			//
			this.ctxFolderTree.MenuItems.AddRange(new MenuItem[] {
				NewMenuItem("&New folder...", new EventHandler(this.NewFolder_Click)),
				NewMenuItem("&Rename", new EventHandler(this.miFolderRename_Click)),
				NewMenuItem(ref this.miFolderDelete, "&Delete", new EventHandler(this.miFolderDelete_Click)),
				NewMenuItem("-", null),
				NewMenuItem("Re&order...", new EventHandler(this.btnFolderReorder_Click)),
				NewMenuItem("&Import folder...", new EventHandler(this.btnFolderImport_Click)),
				NewMenuItem("&Mark for deployment", new EventHandler(this.menuItemMarkForDeployAll_Click)),
				NewMenuItem("New &skin...", new EventHandler(this.menuTreeNewSkin_Click)),
				NewMenuItem("&Publish skin", new EventHandler(this.menuPublicNowSkin_Click)),
				NewMenuItem(ref this.miFolderLockSeparator, "-", null),
				NewMenuItem(ref this.miFolderLock, "Lock folder", null),
				NewMenuItem(ref this.miFolderUnlock, "Unlock folder", null),
				NewMenuItem(ref this.miFolderForceUnlock, "Force unlock folder", null),
				NewMenuItem(ref this.miFolderLocked, "Locked folder", null),
				NewMenuItem("-", null),
				NewMenuItem(ref this.miFolderProjectProperties, "Pro&ject properties...", new EventHandler(this.miProjectProperties_Click)),
				NewMenuItem("&Properties...", new EventHandler(this.menuFolderProperties_Click))});
			this.ctxFolderTree.Popup += new EventHandler(this.menuToggleLock_Popup);
			//
			// EXToolBar (the click handler works by button index)
			//
			ToolBarButton reserved = new ToolBarButton("Reserved");
			reserved.Visible = false;
			this.tbbSeparator1 = new ToolBarButton();
			this.tbbSeparator2 = new ToolBarButton();
			this.tbbSeparator3 = new ToolBarButton();
			this.tbbSeparator4 = new ToolBarButton();
			this.tbbSeparator5 = new ToolBarButton();
			ToolBarButton separator6 = new ToolBarButton();
			this.tbbSeparator1.Style = this.tbbSeparator2.Style = this.tbbSeparator3.Style = this.tbbSeparator4.Style = this.tbbSeparator5.Style = separator6.Style = ToolBarButtonStyle.Separator;
			this.EXToolBar.Buttons.AddRange(new ToolBarButton[] {
				this.tbbNew = new ToolBarButton("New project"),
				new ToolBarButton("Relink"),
				new ToolBarButton("User"),
				this.tbbOptions = new ToolBarButton("Options"),
				reserved,
				this.tbbSeparator1,
				this.tbbOpen = new ToolBarButton("Open project"),
				NewToolBarButton(ref this.tbbLocations, "Locations"),
				NewToolBarButton(ref this.tbbProperties, "Properties"),
				NewToolBarButton(ref this.tbbLanguages, "Languages"),
				this.tbbSeparator2,
				this.tbbSeparator3,
				this.tbbSeparator4,
				NewToolBarButton(ref this.tbbFolder, "Folder"),
				NewToolBarButton(ref this.tbbForm, "Form"),
				NewToolBarButton(ref this.tbbItem, "Item"),
				NewToolBarButton(ref this.tbbVariable, "Variable"),
				NewToolBarButton(ref this.tbbFile, "File"),
				NewToolBarButton(ref this.tbbDeleteDoc, "Delete"),
				this.tbbSeparator5,
				NewToolBarButton(ref this.tbbRefreshList, "Refresh"),
				separator6,
				NewToolBarButton(ref this.tbbDeploy, "Deploy")});
			this.EXToolBar.Appearance = ToolBarAppearance.Flat;
			this.EXToolBar.TextAlign = ToolBarTextAlign.Right;
			this.EXToolBar.Dock = DockStyle.Top;
			this.EXToolBar.DropDownArrows = true;
			this.EXToolBar.ShowToolTips = true;
			this.EXToolBar.Wrappable = false;
			this.EXToolBar.Name = "EXToolBar";
			this.EXToolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			this.EXToolBar.Controls.Add(this.EXServerList);
			this.EXToolBar.Controls.Add(this.cboDeploymentLocations);
			this.EXServerList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.EXServerList.Size = new Size(160, 21);
			this.EXServerList.Name = "EXServerList";
			this.cboDeploymentLocations.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboDeploymentLocations.Enabled = false;
			this.cboDeploymentLocations.Visible = false;
			this.cboDeploymentLocations.Size = new Size(160, 21);
			this.cboDeploymentLocations.Name = "cboDeploymentLocations";
			this.cboDeploymentLocations.SelectedIndexChanged += new EventHandler(this.cboDeploymentLocations_SelectedIndexChanged);
			//
			// EXSBMain
			//
			this.sbpProxy.Style = StatusBarPanelStyle.OwnerDraw;
			this.sbpProxy.Width = 24;
			this.sbpInfo.AutoSize = StatusBarPanelAutoSize.Spring;
			this.EXSBMain.Panels.AddRange(new StatusBarPanel[] { this.sbpProxy, this.sbpInfo });
			this.EXSBMain.ShowPanels = true;
			this.EXSBMain.Dock = DockStyle.Bottom;
			this.EXSBMain.Name = "EXSBMain";
			this.EXSBMain.DrawItem += new StatusBarDrawItemEventHandler(this.statusBar_DrawItem);
			this.EXSBMain.PanelClick += new StatusBarPanelClickEventHandler(this.statusBarPanel2_Click);
			//
			// EXTVList (folder tree)
			//
			this.EXTVList.Dock = DockStyle.Left;
			this.EXTVList.Width = 220;
			this.EXTVList.HideSelection = false;
			this.EXTVList.LabelEdit = true;
			this.EXTVList.AllowDrop = true;
			this.EXTVList.ImageList = this.ilTree;
			this.EXTVList.Name = "EXTVList";
			this.EXTVList.BeforeExpand += new TreeViewCancelEventHandler(this.EXTVList_BeforeExpand);
			this.EXTVList.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
			this.EXTVList.MouseUp += new MouseEventHandler(this.EXTVList_MouseUp);
			this.EXTVList.KeyDown += new KeyEventHandler(this.EXTVList_KeyDown);
			this.EXTVList.BeforeLabelEdit += new NodeLabelEditEventHandler(this.treeProject_BeforeLabelEdit);
			this.EXTVList.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.EXTVList.ItemDrag += new ItemDragEventHandler(this.lvItems_ItemDrag);
			this.EXTVList.DragEnter += new DragEventHandler(this.itemView_DragEnter);
			this.EXTVList.DragDrop += new DragEventHandler(this.itemView_DragDrop);
			//
			// EXbErpItemView
			//
			this.EXbErpItemView.Dock = DockStyle.Left;
			this.EXbErpItemView.Name = "EXbErpItemView";
			//
			// EXLVItems (document list)
			//
			this.EXLVItems.Columns.AddRange(new ColumnHeader[] {
				NewColumn("Name", 160), NewColumn("Title", 160), NewColumn("Type", 90), NewColumn("Index", 50),
				NewColumn("Size", 70), NewColumn("Locked by", 90), NewColumn("Template", 140), NewColumn("Summary", 160),
				NewColumn("Modified", 120), NewColumn("RSS", 50), NewColumn("Deploy", 50)});
			this.EXLVItems.Dock = DockStyle.Fill;
			this.EXLVItems.View = View.Details;
			this.EXLVItems.FullRowSelect = true;
			this.EXLVItems.HideSelection = false;
			this.EXLVItems.LabelEdit = true;
			this.EXLVItems.AllowColumnReorder = true;
			this.EXLVItems.AllowDrop = true;
			this.EXLVItems.LargeImageList = this.ilItemsLarge;
			this.EXLVItems.SmallImageList = this.ilItemsSmall;
			this.EXLVItems.ContextMenu = this.ctxListItem;
			this.EXLVItems.Name = "EXLVItems";
			this.EXLVItems.SelectedIndexChanged += new EventHandler(this.EXLVItems_SelectedIndexChanged);
			this.EXLVItems.ColumnClick += new ColumnClickEventHandler(this.EXLVItems_ColumnClick);
			this.EXLVItems.KeyDown += new KeyEventHandler(this.EXLVItems_KeyDown);
			this.EXLVItems.BeforeLabelEdit += new LabelEditEventHandler(this.list_Items_LabelEdit);
			this.EXLVItems.AfterLabelEdit += new LabelEditEventHandler(this.lvItems_AfterLabelEdit);
			this.EXLVItems.DoubleClick += new EventHandler(this.miOpen_Click);
			this.EXLVItems.ItemDrag += new ItemDragEventHandler(this.itemView_ItemDrag);
			this.EXLVItems.DragEnter += new DragEventHandler(this.treeView_DragEnter);
			this.EXLVItems.DragDrop += new DragEventHandler(this.treeView_DragDrop);
			//
			// splItemData (splitter above the item data)
			//
			this.splItemData.Dock = DockStyle.Bottom;
			this.splItemData.Height = 4;
			this.splItemData.Name = "splitter1";
			this.splItemData.SplitterMoved += new SplitterEventHandler(this.splitter1_SplitterMoved);
			//
			// lvDocItems (language items of the document)
			//
			this.lvDocItems.Columns.AddRange(new ColumnHeader[] {
				NewColumn("Language", 140), NewColumn("Size", 70), NewColumn("In sync", 60), NewColumn("Modified", 120), NewColumn("Locked by", 90)});
			this.lvDocItems.Dock = DockStyle.Fill;
			this.lvDocItems.View = View.Details;
			this.lvDocItems.FullRowSelect = true;
			this.lvDocItems.HideSelection = false;
			this.lvDocItems.SmallImageList = this.ilDocItems;
			this.lvDocItems.ContextMenu = this.ctxDocItems;
			this.lvDocItems.Name = "lvDocItems";
			this.lvDocItems.ColumnClick += new ColumnClickEventHandler(this.list_Items_ColumnClick);
			this.lvDocItems.DoubleClick += new EventHandler(this.miOpen_Click);
			//
			// lvProperties (properties)
			//
			this.lvProperties.Columns.AddRange(new ColumnHeader[] { NewColumn("Property", 160), NewColumn("Value", 400) });
			this.lvProperties.Dock = DockStyle.Fill;
			this.lvProperties.View = View.Details;
			this.lvProperties.FullRowSelect = true;
			this.lvProperties.SmallImageList = this.ilProperties;
			this.lvProperties.Name = "lvProperties";
			//
			// TCMain
			//
			this.tpLanguages.Text = "Languages";
			this.tpLanguages.Controls.Add(this.lvDocItems);
			this.tpProperties.Text = "Properties";
			this.tpProperties.Controls.Add(this.lvProperties);
			this.tpFiles.Text = "Files";
			this.TCMain.TabPages.AddRange(new TabPage[] { this.tpLanguages, this.tpProperties, this.tpFiles });
			this.TCMain.Dock = DockStyle.Fill;
			this.TCMain.Name = "TCMain";
			//
			// input_ItemData
			//
			this.input_ItemData.Controls.Add(this.TCMain);
			this.input_ItemData.Dock = DockStyle.Bottom;
			this.input_ItemData.Height = 160;
			this.input_ItemData.Name = "input_ItemData";
			this.input_ItemData.DragOver += new DragEventHandler(this.input_ItemData_DragOver);
			//
			// EXPnlMain
			//
			this.EXPnlMain.Controls.Add(this.EXLVItems);
			this.EXPnlMain.Controls.Add(this.splItemData);
			this.EXPnlMain.Controls.Add(this.input_ItemData);
			this.EXPnlMain.Dock = DockStyle.Fill;
			this.EXPnlMain.Name = "EXPnlMain";
			//
			// dialogs
			//
			this.EXdiaOpenFromOutside.Multiselect = true;
			this.EXdiaOpenFromOutside.Title = "Import files";
			//
			// FormMain
			//
			this.ClientSize = new Size(900, 600);
			this.Controls.Add(this.EXPnlMain);
			this.Controls.Add(this.EXbErpItemView);
			this.Controls.Add(this.EXTVList);
			this.Controls.Add(this.EXSBMain);
			this.Controls.Add(this.EXToolBar);
			this.Menu = this.mainMenu1;
			this.Name = "FormMain";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "IntraWeb Studio";
			this.Load += new EventHandler(this.FormMain_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainFormTemplate_Closing);
			this.Closed += new EventHandler(this.FormMain_Closing);
			this.Resize += new EventHandler(this.form_main_Resize);
			this.TCMain.ResumeLayout(false);
			this.input_ItemData.ResumeLayout(false);
			this.EXPnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
