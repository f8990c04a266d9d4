using System.Windows.Forms;

namespace IntraWebStudio
{
    public partial class FormDesignerHost
    {
        private MenuItem miLoad;
        private MenuItem miFlush;
        private MenuItem miUnlockControls;
        private MenuItem miUpdateCommands;
        private Button button2;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new MainMenu();
            this.menuItemFile = new MenuItem();
            this.miLoad = new MenuItem();
            this.miFlush = new MenuItem();
            this.menuItemEdit = new MenuItem();
            this.menuItemDelete = new MenuItem();
            this.menuItemCut = new MenuItem();
            this.menuItemCopy = new MenuItem();
            this.menuItemPaste = new MenuItem();
            this.menuItemTools = new MenuItem();
            this.menuItemAssemble = new MenuItem();
            this.miLockControls = new MenuItem();
            this.miUnlockControls = new MenuItem();
            this.miUpdateCommands = new MenuItem();
            this.textBoxResultCSSource = new TextBox();
            this.tabControl = new TabControl();
            this.tabPageDesigner = new TabPage();
            this.tabPageSource = new TabPage();
            this.SourceEditor = new TextBox();
            this.mainPanel = new Panel();
            this.toolboxHost = new Panel();
            this.splitterToolbox = new Splitter();
            this.pnlPropertyGrid = new Panel();
            this.splitterProgrid = new Splitter();
            this.pnlDesigner = new Panel();
            this.toolbar = new ToolBar();
            this.imageListIcon = new ImageList(this.components);
            this.toolBarButton1 = new ToolBarButton();
            this.toolBarButton2 = new ToolBarButton();
            this.toolBarButton3 = new ToolBarButton();
            this.toolBarButton4 = new ToolBarButton();
            this.toolBarButton5 = new ToolBarButton();
            this.toolBarButton6 = new ToolBarButton();
            this.toolBarButton7 = new ToolBarButton();
            this.toolBarButton8 = new ToolBarButton();
            this.button2 = new Button();
            this.tabControl.SuspendLayout();
            this.tabPageSource.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.pnlDesigner.SuspendLayout();
            this.SuspendLayout();
            //
            // mainMenu
            //
            this.mainMenu.MenuItems.AddRange(new MenuItem[] { this.menuItemFile, this.menuItemEdit, this.menuItemTools });
            this.menuItemFile.Text = "&File";
            this.menuItemFile.MenuItems.AddRange(new MenuItem[] { this.miLoad, this.miFlush });
            this.miLoad.Text = "&Load";
            this.miLoad.Click += new System.EventHandler(this.miLoad_Click);
            this.miFlush.Text = "&Flush";
            this.miFlush.Click += new System.EventHandler(this.miFlush_Click);
            this.menuItemEdit.Text = "&Edit";
            this.menuItemEdit.MenuItems.AddRange(new MenuItem[] { this.menuItemCut, this.menuItemCopy, this.menuItemPaste, this.menuItemDelete });
            this.menuItemCut.Text = "Cu&t";
            this.menuItemCopy.Text = "&Copy";
            this.menuItemPaste.Text = "&Paste";
            this.menuItemDelete.Text = "&Delete";
            this.menuItemTools.Text = "&Tools";
            this.menuItemTools.MenuItems.AddRange(new MenuItem[] { this.menuItemAssemble, this.miLockControls, this.miUnlockControls, this.miUpdateCommands });
            this.menuItemAssemble.Text = "&Assemble";
            this.menuItemAssemble.Click += new System.EventHandler(this.MenuItemAssemble_Click_1);
            this.miLockControls.Text = "&Lock Controls";
            this.miLockControls.Visible = false;
            this.miLockControls.Click += new System.EventHandler(this.miLockControls_Click);
            this.miUnlockControls.Text = "&Unlock Controls";
            this.miUnlockControls.Click += new System.EventHandler(this.miUnlockControls_Click);
            this.miUpdateCommands.Text = "Update &Commands";
            this.miUpdateCommands.Click += new System.EventHandler(this.miUpdateCommands_Click);
            //
            // toolbar
            //
            this.toolBarButton1.Text = "Cut";
            this.toolBarButton2.Text = "Copy";
            this.toolBarButton3.Text = "Paste";
            this.toolBarButton4.Text = "Delete";
            this.toolBarButton5.Style = ToolBarButtonStyle.Separator;
            this.toolBarButton6.Text = "Bring to Front";
            this.toolBarButton7.Text = "Send to Back";
            this.toolBarButton8.Style = ToolBarButtonStyle.Separator;
            this.toolbar.Buttons.AddRange(new ToolBarButton[] { this.toolBarButton1, this.toolBarButton2, this.toolBarButton3, this.toolBarButton4,
                this.toolBarButton5, this.toolBarButton6, this.toolBarButton7, this.toolBarButton8 });
            this.toolbar.ImageList = this.imageListIcon;
            this.toolbar.Appearance = ToolBarAppearance.Flat;
            this.toolbar.ShowToolTips = true;
            this.toolbar.Dock = DockStyle.Top;
            //
            // tabControl
            //
            this.tabPageDesigner.Text = "Designer";
            this.tabPageSource.Text = "Source";
            this.SourceEditor.Multiline = true;
            this.SourceEditor.ReadOnly = true;
            this.SourceEditor.ScrollBars = ScrollBars.Both;
            this.SourceEditor.WordWrap = false;
            this.SourceEditor.Dock = DockStyle.Fill;
            this.tabPageSource.Controls.Add(this.SourceEditor);
            this.tabControl.Controls.Add(this.tabPageDesigner);
            this.tabControl.Controls.Add(this.tabPageSource);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            //
            // panels
            //
            this.toolboxHost.Width = 180;
            this.toolboxHost.Dock = DockStyle.Left;
            this.splitterToolbox.Dock = DockStyle.Left;
            this.pnlPropertyGrid.Width = 250;
            this.pnlPropertyGrid.Dock = DockStyle.Right;
            this.splitterProgrid.Dock = DockStyle.Right;
            this.pnlDesigner.Dock = DockStyle.Fill;
            this.pnlDesigner.Controls.Add(this.tabControl);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Controls.Add(this.pnlDesigner);
            this.mainPanel.Controls.Add(this.splitterProgrid);
            this.mainPanel.Controls.Add(this.pnlPropertyGrid);
            this.mainPanel.Controls.Add(this.splitterToolbox);
            this.mainPanel.Controls.Add(this.toolboxHost);
            //
            // button2
            //
            this.button2.Text = "OK";
            this.button2.Dock = DockStyle.Bottom;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // FormDesignerHost
            //
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.textBoxResultCSSource);
            this.Controls.Add(this.button2);
            this.Menu = this.mainMenu;
            this.Text = "Form Designer";
            this.tabControl.ResumeLayout(false);
            this.tabPageSource.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.pnlDesigner.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
