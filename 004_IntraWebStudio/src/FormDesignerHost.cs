/*
 * Builds the main designer window: the constructor creates a DesignerHost, registers the toolbox,
 * selection and UI services on it, binds menu items and toolbar buttons to standard command IDs
 * through the host's MenuCommandService, and creates the RootDesignerLoader that holds the
 * document. Later calls go through that loader: Load hands it to the host, Flush and
 * GenerateAssembly are forwarded to it, and the document's name, content and dirty state are read
 * from or written to it. Commands are bound only after LoadMenuCommands has run.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.CSharp;
using System.Resources;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace IntraWebStudio
{
    public partial class FormDesignerHost : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// IDesignerHost
        /// </summary>
        private DesignerHost m_primDocHost;
        /// <summary>
        /// The document we are working with...
        /// </summary>
        private RootDesignerLoader m_rootDocument;
        /// <summary>
        /// Property grid we host on here...
        /// </summary>
        private PropertyGrid propertyGrid;
        /// <summary>
        /// Manin Menu
        /// </summary>
        private MainMenu mainMenu;
        /// <summary>
        /// The menu items below are bound to StandardCommands IDs in the constructor;
        /// menuItemDelete is also hidden and disabled when controls are locked.
        /// </summary>
        private MenuItem menuItemFile;
        private MenuItem menuItemTools;
        private MenuItem menuItemEdit;
        private MenuItem menuItemDelete;
        private MenuItem menuItemCut;
        private MenuItem menuItemCopy;
        private MenuItem menuItemPaste;
        /// <summary>
        /// This box is handed to UIService in the constructor, which also sets its docking, height
        /// and multiline layout in code.
        /// </summary>
        private TextBox textBoxResultCSSource;
        private TabPage tabPageDesigner;
        private TabPage tabPageSource;
        private TabControl tabControl;
        /// <summary>
        /// SourceEditor shows the loader's ResultCSCode, refreshed only when the source tab is
        /// selected.
        /// </summary>
        private TextBox SourceEditor;
        private MenuItem menuItemAssemble;
        /// <summary>
        /// Made visible in Main; its click handler disables the designer commands.
        /// </summary>
        private MenuItem miLockControls;
        /// <summary>
        /// Main panel...
        /// </summary>
        private Panel mainPanel;
        private Panel toolboxHost;
        private Splitter splitterToolbox;
        private Panel pnlPropertyGrid;
        private Splitter splitterProgrid;
        private Panel pnlDesigner;
        private ToolBar toolbar;
        private ImageList imageListIcon;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;
        private ToolBarButton toolBarButton5;
        private ToolBarButton toolBarButton6;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton8;
        /// <summary>
        /// Created in the constructor from the host; its ToolboxService is registered on the host
        /// as IToolboxService.
        /// </summary>
        private Toolbox2 toolbox2;

        /// <summary>
        /// InitializeComponent must run first, since the steps below set properties on controls it
        /// creates, such as textBoxResultCSSource, and parent views into tabPageDesigner,
        /// toolboxHost and pnlPropertyGrid.
        /// </summary>
        public FormDesignerHost()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This sets up the host for the app domain that cares about
            // how our designer behaves
            m_primDocHost = new DesignerHost();
            // The host is used through its IServiceContainer interface so the toolbox, selection
            // and UI services can be registered on it.
            IServiceContainer sc = m_primDocHost;

            // Setup our toolbox...
            toolbox2 = new Toolbox2(m_primDocHost);
            // The toolbox service is registered before the view is placed; the view is parented to
            // toolboxHost near the end of the constructor.
            sc.AddService(typeof(System.Drawing.Design.IToolboxService), toolbox2.ToolboxService);
           
            // Setup our propertygrid to edit on the host thingy...

            toolbox2.View.Width = 180;
            // With Dock set to Fill, the parent panel sets the size, so the width of 180 does not
            // last.
            toolbox2.View.Dock = DockStyle.Fill;

            // The grid must exist before SelectionService is created, because that service
            // receives it.
            propertyGrid = new PropertyGrid();
            propertyGrid.CommandsVisibleIfAvailable = true;
            propertyGrid.Width = 250;
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Site = new PropertyGridSite(null, propertyGrid, m_primDocHost);

            // SelectionService gets both the grid and tabControl; tabControl comes from
            // InitializeComponent.
            SelectionService selSrv = new SelectionService(propertyGrid, tabControl);

            // addd that selectionservice to the designerhost
            sc.AddService(typeof(ISelectionService), selSrv);
            
            // configure the text area...
            textBoxResultCSSource.Dock = DockStyle.Bottom;
            textBoxResultCSSource.Name = "RICHE ARSCHLOCH";
            textBoxResultCSSource.TabIndex = 0;
            textBoxResultCSSource.Height = 200;
            textBoxResultCSSource.AutoSize = false;
            textBoxResultCSSource.Multiline = true;
            textBoxResultCSSource.ScrollBars = ScrollBars.Vertical;

            // create the uiservice
            UIService uiSrv = new UIService(textBoxResultCSSource, this);
            // add it to the container
            sc.AddService(typeof(System.Windows.Forms.Design.IUIService), uiSrv);

            // create the standard menus for the editors...
            m_primDocHost.LoadMenuCommands();

            // Services property is now in order, so everything should be kosher... at
            // least thats what the standardcommandsservice expects...
            MenuCommandService mcs = (MenuCommandService) m_primDocHost.GetService(typeof(IMenuCommandService));

            //IMenuCommandService >>must<< be instantiated *before* any verbs are added!!!
            mcs.AddMenuCommand(
                menuItemDelete, // command to add
                StandardCommands.Delete); // command ID...

            // Now we need to simulate command bindings...
            mcs.AddMenuCommand(
                menuItemCut,
                StandardCommands.Cut);
            // The Copy and Paste menu items are bound the same way as Delete and Cut, each to its
            // StandardCommands ID.
            mcs.AddMenuCommand(
                menuItemCopy,
                StandardCommands.Copy);
            mcs.AddMenuCommand(
                menuItemPaste,
                StandardCommands.Paste);

            // Called once for the toolbar itself; each button is then mapped to a command ID.
            mcs.AddToolBarClick(toolbar);

			
            // Buttons 1 to 4 share the Cut, Copy, Paste and Delete IDs with the menu items bound
            // above.
            mcs.AddToolBarItemCommand(
                toolBarButton1,
                StandardCommands.Cut);
            mcs.AddToolBarItemCommand(
                toolBarButton2,
                StandardCommands.Copy);
            mcs.AddToolBarItemCommand(
                toolBarButton3,
                StandardCommands.Paste);
            mcs.AddToolBarItemCommand(
                toolBarButton4,
                StandardCommands.Delete);

            // Ordering services
            mcs.AddToolBarItemCommand(toolBarButton6, StandardCommands.BringToFront);
            // Buttons 6 and 7 carry the ordering commands; buttons 5 and 8 get no command here.
            mcs.AddToolBarItemCommand(toolBarButton7, StandardCommands.SendToBack);

            // Ok, lets create a loader for our root...
            m_rootDocument = new RootDesignerLoader(this);
            // The host's NewWin fills the designer tab once it is parented into tabPageDesigner.
            m_primDocHost.NewWin.Dock = DockStyle.Fill;
            
            // to the tab page...
            m_primDocHost.NewWin.Parent = this.tabPageDesigner;

            // The views are attached to their panels last, after every service is registered and
            // every command is bound.
            toolbox2.View.Parent = this.toolboxHost;
            this.propertyGrid.Parent = pnlPropertyGrid;

            // Forces a layout pass so the newly parented, docked views are sized at once.
            this.PerformLayout();
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is non-null only when InitializeComponent created it; base.Dispose still
            // runs and disposes the child controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The properties are set after construction because they write into m_rootDocument,
            // which exists only once the constructor has run.
            FormDesignerHost fdh = new FormDesignerHost();
            fdh.InitialDocumentContent = "";
            fdh.DocumentName = "IWPageTemplate";
            // Makes the lock menu item visible whatever InitializeComponent set.
            fdh.miLockControls.Visible = true;

            // Runs the message loop until the form closes.
            Application.Run(fdh);
        }

        // button to just exit the form, returning a dialog result...
        private void button2_Click(object sender, System.EventArgs e)
        {
            // ok, we are done editing, deinit our service and return
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Writes to the fixed name MyPageTemplate.dll, while the public GenerateAssembly takes a
        /// path.
        /// </summary>
        private void MenuItemAssemble_Click_1(object sender, System.EventArgs e)
        {
            // I am just creating an assembly of itself...
            m_rootDocument.GenerateAssembly("MyPageTemplate.dll");
        }

        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Source text is pulled from the loader only when the source tab becomes selected, so
            // it reflects the state at that moment, not later edits.
            if (this.tabControl.SelectedTab == tabPageSource)
            {
                this.SourceEditor.Text = m_rootDocument.ResultCSCode;
            }
        }

        /// <summary>
        /// myFlush does nothing but raise DocumentChanged through onDocumentChanged.
        /// </summary>
        internal void myFlush()
        {
            onDocumentChanged();
        }

        internal void onDocumentChanged()
        {
            // The null check prevents a NullReferenceException when no handler has subscribed.
            if (DocumentChanged != null)
            {
                DocumentChanged(this, EventArgs.Empty);
            }
        }

        private void miFlush_Click(object sender, EventArgs e)
        {
            // Flush goes to the loader, while miLoad_Click passes the loader to the host's Load.
            m_rootDocument.Flush();
        }

        private void miLoad_Click(object sender, EventArgs e)
        {
            m_primDocHost.Load(m_rootDocument);
        }

        public string InitialDocumentContent
        {
            // Write-only; the value goes to the loader's InitalSoapCodeDom, and the result is read
            // back through a different loader property, ResultDocumentContent.
            set { this.m_rootDocument.InitalSoapCodeDom = value; }
        }

        public string ResultDocumentContent
        {
            get { return m_rootDocument.ResultDocumentContent; }
        }

        /// <summary>
        /// Both accessors pass straight through to the loader; the form keeps no copy of the name.
        /// </summary>
        public string DocumentName
        {
            get
            {
                return m_rootDocument.DocumentName;
            }
            set
            {
                m_rootDocument.DocumentName = value;
            }
        }

        /// <summary>
        /// The dirty state lives in the loader; the form keeps no flag of its own.
        /// </summary>
        public bool IsDocumentDirty
        {
            get
            {
                return m_rootDocument.IsDirty;
            }
        }

        /// <summary>
        /// Instance counterpart of MenuItemAssemble_Click_1 that lets the caller choose the output
        /// path.
        /// </summary>
        public void GenerateAssembly(string pathToResultAssembly)
        {
            m_rootDocument.GenerateAssembly(pathToResultAssembly);
        }

        private void miLockControls_Click(object sender, EventArgs e)
        {
            // The cast to the concrete MenuCommandService is needed to call
            // DisableDesignerCommands, and it throws InvalidCastException if a different
            // IMenuCommandService is registered.
            MenuCommandService mcs = (MenuCommandService) m_primDocHost.GetService(
                typeof (IMenuCommandService));

            mcs.DisableDesignerCommands();
            // The Delete menu item is disabled and hidden as well; miUnlockControls_Click reverses
            // both.
            menuItemDelete.Enabled = false;
            menuItemDelete.Visible = false;
        }

        private void miUnlockControls_Click(object sender, EventArgs e)
        {
            MenuCommandService mcs = (MenuCommandService) m_primDocHost.GetService(
                typeof (IMenuCommandService));

            mcs.EnableDesignerCommands();
            menuItemDelete.Enabled = true;
            menuItemDelete.Visible = true;
        }

        private void miUpdateCommands_Click(object sender, EventArgs e)
        {
            MenuCommandService mcs = (MenuCommandService) m_primDocHost.GetService(
                typeof (IMenuCommandService));

            // Uses the same concrete cast as the lock handlers, here to call UpdateToolbarStatus
            // on demand from the menu.
            mcs.UpdateToolbarStatus();
        }

        /// <summary>
        /// Raised by onDocumentChanged, which myFlush calls.
        /// </summary>
        public event EventHandler DocumentChanged;
        /// <summary>
        /// Static, so it needs no form or host: it forwards the content, license path and output
        /// path to RootDesignerLoader.GenerateLicensedAssembly.
        /// </summary>
        public static void GenerateAssembly(string initialDocumentContent, string pathToLicense, string pathToResultAssembly)
        {
            RootDesignerLoader.GenerateLicensedAssembly(initialDocumentContent, pathToLicense, pathToResultAssembly);
        }
    }
}
