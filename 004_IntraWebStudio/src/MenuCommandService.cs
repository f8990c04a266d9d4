using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace IntraWebStudio
{
	/// <summary>
	/// Summary description for MenuCommandService.
	/// </summary>
	public class MenuCommandService : IMenuCommandService
	{
		#region "MenuService.cs"

		#region Member data
		private DesignerHost designerHost;
		private DesignerVerbCollection verbs = new DesignerVerbCollection();
		private Hashtable verbandmenumap = new Hashtable();
		private ContextMenu contextMenu = new ContextMenu();
		private MenuItem contextMenuDeleteItem = new MenuItem();
		private MenuItem contextMenuCutItem = new MenuItem();
		private MenuItem contextMenuCopyItem = new MenuItem();
		private MenuItem contextMenuPasteItem = new MenuItem();
		private MenuItem contextMenuBringToFrontItem = new MenuItem();
		private MenuItem contextMenuSendToBackItem = new MenuItem();
		// Store all of our CommandIDs in a hash table so
		// we can look them up when an event fires, these
		// commands we know what a menu command is.
		private readonly Hashtable knownMenuCommands = new Hashtable();
		// Some of our objects require us to allow standard editing commands
		// an example of this is a toolbar button.  We allow this by registering
		// for events of various controls so that when an event is fired we can
		// do some action. (EDITING FUNCTION).
		private readonly Hashtable knownMenuCommandsMenus = new Hashtable();
		// store a collection of MenuCommands
		private readonly Hashtable menuCommandList = new Hashtable();
		private Boolean disableDesignerCommands = false;
		#endregion //Member data

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuCommandService"/> class.
		/// </summary>
		/// <param name="designerHost">The form designer.</param>
		public MenuCommandService(DesignerHost designerHost)
		{
			this.designerHost = designerHost;
			contextMenuDeleteItem.Text = "Delete";
			AddMenuCommand(contextMenuDeleteItem, StandardCommands.Delete);
			contextMenuCutItem.Text = "Cu&t";
			AddMenuCommand(contextMenuCutItem, StandardCommands.Cut);
			contextMenuCopyItem.Text = "&Copy";
			AddMenuCommand(contextMenuCopyItem, StandardCommands.Copy);
			contextMenuPasteItem.Text = "&Paste";
			AddMenuCommand(contextMenuPasteItem, StandardCommands.Paste);
			contextMenuBringToFrontItem.Text = "Bring to Front";
			AddMenuCommand(contextMenuBringToFrontItem, StandardCommands.BringToFront);
			contextMenuSendToBackItem.Text = "Send To Back";
			AddMenuCommand(contextMenuSendToBackItem, StandardCommands.SendToBack);

			contextMenu.MenuItems.Add(contextMenuCutItem);
			contextMenu.MenuItems.Add(contextMenuCopyItem);
			contextMenu.MenuItems.Add(contextMenuPasteItem);
			contextMenu.MenuItems.Add(contextMenuDeleteItem);
			contextMenu.MenuItems.Add(new MenuItem("-"));
			contextMenu.MenuItems.Add(contextMenuBringToFrontItem);
			contextMenu.MenuItems.Add(contextMenuSendToBackItem);
			contextMenu.MenuItems.Add(new MenuItem("-"));
			contextMenu.Popup += new EventHandler(this.OnMenuPopup);
			ISelectionService selectionService = (SelectionService)this.designerHost.GetService(typeof(ISelectionService));
			selectionService.SelectionChanged += new EventHandler(this.OnSelectionChange);
		}
		#endregion //Construction
		#region Public methods
		/// <summary>
		/// This set is used to give the right click menu the correct
		/// designer menu commands, this allows us to give it specific
		/// functionality based on the control being right clicked
		/// </summary>
		/// <param name="item">The menu item to register.</param>
		/// <param name="command">The command being registered.</param>
		internal void AddMenuCommand(MenuItem item, CommandID command)
		{
			item.Click += new EventHandler(this.OnMenuItemClick);
			knownMenuCommands.Add(item, command);
		}

		/// <summary>
		/// Register an ODF toolbar button with a menu command
		/// the reason for this, is that OLE menu command always
		/// pass events to the parent control and the only
		/// way we can get these events is to register a click
		/// event with the Toolbar Button.
		/// </summary>
		internal void AddToolBarClick(ToolBar item)
		{
			item.ButtonClick += new ToolBarButtonClickEventHandler(this.OnToolClick);
		}

		internal void AddToolBarItemCommand(ToolBarButton item, CommandID command)
		{
			knownMenuCommandsMenus.Add(item, command);
		}

		/// <summary>
		/// This is called by the onEvent for the toolbar, if the event
		/// if fire with a registered toolbar button we can pass the
		/// correct commandID to parent controls
		/// </summary>
		internal void UpdateToolbarStatus()
		{
			ICollection menucommands = knownMenuCommandsMenus.Keys;
			foreach (ToolBarButton item in menucommands)
			{
				CommandID commandID = (CommandID)knownMenuCommandsMenus[item];
				MenuCommand command = (MenuCommand)menuCommandList[commandID];
				if ((command != null))
				{
					int status = command.OleStatus;
					item.Enabled = command.Enabled;
				}
			}
		}

		/// <summary>
		/// This is called each time the user right clicks so we can update
		/// the behaviour of the context menu based on the status of the
		/// controls that are currently selected and there relationship to
		/// control bizarity
		/// </summary>
		internal void UpdateContextMenuState()
		{
			if ((this.disableDesignerCommands))
			{
				return;
			}
			// Iterate through the commands that we know of and update
			// their state (EDITING FUNCTION)
			ICollection knowncommands = this.knownMenuCommands.Keys;
			foreach (MenuItem item in knowncommands)
			{
				CommandID commandID = (CommandID)knownMenuCommands[item];
				MenuCommand command = (MenuCommand)this.menuCommandList[commandID];
				if ((command != null))
				{
					int status = command.OleStatus;
					item.Enabled = command.Enabled;
				}
			}
			// iterate through the verbs we have, so we can update their status
			// on right click
			foreach (MenuItem item in this.verbandmenumap.Keys)
			{
				DesignerVerb verb = (DesignerVerb)verbandmenumap[item];
				int status = verb.OleStatus;
				item.Enabled = verb.Enabled;
			}
		}
		#endregion //Public methods
		#region MenuCommandService Members

		/// <summary>
		/// Removes the given verb from the menu service.
		/// </summary>
		/// <param name="verb">The <see cref="System.ComponentModel.Design.DesignerVerb"/> to remove from the menu service.</param>
		public void RemoveVerb(System.ComponentModel.Design.DesignerVerb verb)
		{
			this.verbs.Remove(verb);
		}

		/// <summary>
		/// Adds the given menu command to the menu service.
		/// </summary>
		/// <param name="command">The <see cref="System.ComponentModel.Design.MenuCommand"/> to add.</param>
		public void AddCommand(System.ComponentModel.Design.MenuCommand command)
		{
			menuCommandList.Add(command.CommandID, command);
			this.UpdateToolbarStatus();
		}

		/// <summary>
		/// Removes the given menu command from the menu service.
		/// </summary>
		/// <param name="command">The <see cref="System.ComponentModel.Design.MenuCommand"/> to remove from the menu service.</param>
		public void RemoveCommand(System.ComponentModel.Design.MenuCommand command)
		{
			menuCommandList.Remove(command.CommandID);
		}

		/// <summary>
		/// Finds the given command in the menu service.
		/// </summary>
		/// <param name="commandID">The unique command ID of the <see cref="System.ComponentModel.Design.MenuCommand"/> to find.</param>
		public System.ComponentModel.Design.MenuCommand FindCommand(System.ComponentModel.Design.CommandID commandID)
		{
			return (System.ComponentModel.Design.MenuCommand)menuCommandList[commandID];
		}

		/// <summary>
		/// Global commands are not handled by this service.
		/// </summary>
		/// <param name="commandID">The <see cref="System.ComponentModel.Design.CommandID"/> to find and invoke.</param>
		public bool GlobalInvoke(System.ComponentModel.Design.CommandID commandID )
		{
			return false;
		}

		/// <summary>
		/// Shows the context menu with the specified command id at the 
		/// specified location.
		/// </summary>
		/// <param name="menuID">The unique <see cref="System.ComponentModel.Design.CommandID"/> for this menu.</param>
		/// <param name="x">The horizontal location at which to display the menu, in screen coordinates.</param>
		/// <param name="y">The vertical location at which to display the menu, in screen coordinates.</param>
		public void ShowContextMenu(System.ComponentModel.Design.CommandID menuID, int x, int y)
		{
			if (menuID == System.Windows.Forms.Design.MenuCommands.SelectionMenu)
			{
				UpdateContextMenuState();
				Control ctrl = designerHost.NewWin;
				Point pt = ctrl.PointToClient(new Point(x, y));
				this.contextMenu.Show(ctrl, pt);
			}
			else
			{
				// All other menu commands are not currently implemented
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Adds the given verb to the menu service.
		/// </summary>
		/// <param name="verb">The <see cref="System.ComponentModel.Design.DesignerVerb"/> to add.</param>
		public void AddVerb(System.ComponentModel.Design.DesignerVerb verb)
		{
			if (!this.verbs.Contains(verb))
			{
				MenuItem menuitem = new MenuItem();
				menuitem.Text = verb.Text;
				menuitem.Click += new EventHandler(this.OnMenuItemClick);
				this.verbandmenumap.Add(menuitem, verb);
				this.contextMenu.MenuItems.Add(menuitem);
				this.verbs.Add(verb);
			}
		}

		/// <summary>
		/// Gets the set of global verbs.
		/// </summary>
		public DesignerVerbCollection Verbs
		{
			get
			{
				return this.verbs;
			}
		}
		#endregion
		#region Private methods
		/// <summary>Called by a MenuItem if this service needs to respond to its Click event.</summary>
		private void OnMenuItemClick(Object sender, EventArgs e)
		{
			if (this.disableDesignerCommands)
			{
				return;
			}
			// Get the CommandID for this item
			// by looking at the ODF menu commmands first
			// if its not here, look for the standard menus
			if (verbandmenumap.ContainsKey(sender))
			{
				DesignerVerb verb = (DesignerVerb)this.verbandmenumap[sender];
				verb.Invoke();
				return;
			}

			CommandID theCommand = (CommandID)knownMenuCommands[sender];
			if ((theCommand == null))
			{
				return;
			}
			// Get the MenuCommand from our list of menus,
			// and invoke if from this hash table
			Object cmd = menuCommandList[theCommand];
			MenuCommand localCommand = (MenuCommand)cmd;
			try
			{
				localCommand.Invoke();
			}
			catch
			{
			}
		}

		/// <summary>Called by a ToolBarButton if this service needs to respond to its Click event (For ODF Editing)</summary>
		private void OnToolClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (this.disableDesignerCommands)
			{
				return;
			}
			// Get the CommandID for this item
			// by looking at the ODF menu commmands first
			// if its not here, look for the standard menus
			CommandID theCommand = (CommandID)knownMenuCommandsMenus[e.Button];
			// Get the MenuCommand from our list of menus,
			// and invoke if from this hash table
			MenuCommand localCommand = (MenuCommand)menuCommandList[theCommand];
			if ((localCommand != null))
			{
				try
				{
					localCommand.Invoke();
				}
				catch
				{
				}
				// Override status since our menucommands can't do it themselves.
				UpdateToolbarStatus();
			}
		}

		/// <summary>
		/// Updates the state of the context menu commands.
		/// </summary>
		private void OnMenuPopup(object sender, EventArgs e)
		{
			UpdateContextMenuState();
		}

		/// <summary>
		/// Called when the current selection changes.
		/// </summary>
		private void OnSelectionChange(object sender, EventArgs e)
		{
			UpdateToolbarStatus();
		}

		public void DisableDesignerCommands()
		{
			this.disableDesignerCommands = true;
		}

		public void EnableDesignerCommands()
		{
			this.disableDesignerCommands = false;
		}

		#endregion //Private methods

		#endregion
	}
}
