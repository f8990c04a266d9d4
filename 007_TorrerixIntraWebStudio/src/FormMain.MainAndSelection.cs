/*
 * Holds the main window's startup, disposal and settings persistence, along with helpers that read
 * the current selection and fill the list views. Selection flows from the folder tree (EXTVList)
 * to the document list (EXLVItems) and then to the per-language item list (lvDocItems); each list
 * item's Tag carries the server object it shows. SetBusy and SetIdle share the FBusyCount counter,
 * so calls nest and must be paired. SaveConfig stores column widths and order that GetColumnOrder
 * reads and SetColumnOrder can apply again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Torrerix.Base;
using System.Threading;
using Torrerix.IntraWeb.Studio.HTMLEditor;
using System.Security.Principal;
using Torrerix.IntraWeb.Studio.WebService;
using Solbevio.Sockets;
using ICSharpCode.SharpZipLib.Zip;

namespace Torrerix.IntraWeb.Studio
{
	public partial class FormMain : Base.FormTemplateMain
	{
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Copies layout state into StudioSettings. It reads columns 0 to 7 of EXLVItems, so that
		/// list needs at least eight columns. The connection list is rebuilt from FDatabases,
		/// leaving out connections of type WebServiceConnectionFromRegistry.
		/// </summary>
		public void SaveConfig()
		{
			StudioSettings.FolderTreeWidth = EXTVList.Width;
			StudioSettings.FilesColumn4Width = EXLVItems.Columns[4].Width;
			StudioSettings.FilesColumn5Width = EXLVItems.Columns[5].Width;
                 StudioSettings.FilesColumn6Width = EXLVItems.Columns[6].Width;

                 StudioSettings.FilesColumn7Width = EXLVItems.Columns[7].Width;

                 StudioSettings.WebServiceConnections.Clear();

			for ( int i = 0; i < FDatabases.Count; i++ )
			{
				object t = FDatabases[i];
				if ( ( t is WebServiceConnection ) && !( FDatabases[ i ] is WebServiceConnectionFromRegistry ) )
				{
					StudioSettings.WebServiceConnections.Add( FDatabases[ i ] );
				}	
			}

			// Bounds are saved only in the Normal state, so a maximized or minimized window does
			// not overwrite the last restored size and position; the maximized flag is saved on
			// its own.
			if ( this.WindowState == FormWindowState.Normal )
			{
				StudioSettings.WindowWidth = this.Width;
				StudioSettings.LanguageListHeight = TCMain.Height;
				StudioSettings.WindowHeight = this.Height;
				StudioSettings.WindowLeft = this.Left;
				StudioSettings.WindowTop = this.Top;
			}
			StudioSettings.WindowMaximized = ( this.WindowState == FormWindowState.Maximized );

			StudioSettings.FilesView = EXLVItems.View.ToString();
			StudioSettings.LargeIcons = miToolbarLarge.Checked;
			StudioSettings.FilesColumn0Width = EXLVItems.Columns[0].Width;
			StudioSettings.FilesColumn1Width = EXLVItems.Columns[1].Width;
			StudioSettings.FilesColumn2Width = EXLVItems.Columns[2].Width;
			StudioSettings.FilesColumn3Width = EXLVItems.Columns[3].Width;

			StudioSettings.FilesColumnOrder = GetColumnOrder( EXLVItems );
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main( string[] args )
		{
			MainFormClass = typeof( FormMain );
			EnableVisualStyles();					
			// The handler is attached before Run, so it also covers exceptions raised during
			// startup on the UI thread.
			Application.ThreadException += new ThreadExceptionEventHandler( StudioApplication_ThreadException );

			try
			{
                         // MultThreadStart is subscribed before singleInstance.Run, so the event
                         // is wired by the time Run can raise it.
                         singleInstance.MyEvent += new MyEventHandler(MultThreadStart);
                         singleInstance.Run(args);
			}
			catch( Exception ex )
			{
				ShowException( null, ex );
			}
		}

		private static void StoreStrippedText(string text)
		{
			// Removes every copy of the same suffix that FormatSize adds to sizes below 1024, then
			// stores the result in be5e1eb5bf5c633b.
			be5e1eb5bf5c633b = text.Replace( "RPW6padM3WNYmSFqKW06qqIJgTaOByjWF918mSQNOVU=", "" );
		}

		
		private ServerFolder GetFolder( System.Windows.Forms.TreeNode node )
		{
			if ( node == null )
			{
				return null;
			}

			// A null Tag gives null; a Tag of any other type throws InvalidCastException.
			return (ServerFolder)node.Tag;
		}

		private ServerDoc GetDoc( ListViewItem item )
		{
			return (ServerDoc)item.Tag;
		}

		#region Data

		private ServerProject GetProject()
		{
			return FServerProject;
		}

		internal ServerFolder GetSelectedFolder()
		{
			if ( GetProject() == null )
			{
				return null;
			}
			
			return GetFolder( EXTVList.SelectedNode );
		}

		/// <summary>
		/// Returns the Tag of the first selected row when any row is selected, otherwise null.
		/// </summary>
		internal ServerDoc GetSelectedDoc()
		{
			int count = EXLVItems.SelectedIndices.Count;
			for (int i = 0; i < count; i++)
			{
				return (ServerDoc)EXLVItems.SelectedItems[0].Tag;
			}
			return null;
		}

		private bool IsMultiSelect()
		{
			return ( EXLVItems.SelectedIndices.Count > 1 );
		}

		/// <summary>
		/// In a multi-language project, the item is the row selected in lvDocItems, or null if no
		/// row is selected there. Otherwise it is the selected document's default item.
		/// </summary>
		private ServerDocItem GetSelectedDocItem()
		{
			if ( GetProject().GetIsMultiLanguage() )
			{	
				if( GetSelectedDoc() != null )
				{
					if( lvDocItems.SelectedIndices.Count > 0 )
					{
						return (ServerDocItem)lvDocItems.SelectedItems[0].Tag;
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			else
			{
				ServerDoc doc = GetSelectedDoc();

				if( doc != null )
				{
					return doc.GetDefaultDocItem();
				}

				return null;
			}
		}

		#endregion

		#region TreeView

		/// <summary>
		/// Walks up the Parent chain recursively and is true if parent appears anywhere above
		/// child. With a null parent, it is true for any node, because every chain ends at a root
		/// whose Parent is null.
		/// </summary>
		private bool IsDescendant( System.Windows.Forms.TreeNode parent, System.Windows.Forms.TreeNode child )
		{
			if ( child.Parent == parent )
			{
				return true;
			}

			if ( child.Parent != null )
			{
				return IsDescendant( parent, child.Parent );
			}

			return false;
		}

		#endregion

		#region List View

		/// <summary>
		/// Gives each column's DisplayIndex in collection order; for example, with the first two
		/// columns swapped the result starts 1, 0, 2.
		/// </summary>
		private int[] GetColumnOrder( ListView list )
		{
			ArrayList orders = new ArrayList();

			foreach ( ColumnHeader header in list.Columns )
			{
				orders.Add( header.DisplayIndex );
			}

			return (int[])orders.ToArray( typeof( int ) );
		}

		/// <summary>
		/// Applies a saved array from GetColumnOrder; the array must not be longer than the column
		/// count.
		/// </summary>
		private void SetColumnOrder( ListView list, int[] order )
		{
			for ( int i = 0; i < order.Length; i++ )
			{
				list.Columns[ i ].DisplayIndex = order[ i ];
			}
		}

		#endregion

		#region Update UI

		private void CollapseAndReselect()
		{
			// The path is read before collapsing, so the selection can be restored afterwards.
			string selected = GetTreeSelectedPath();

			EXTVList.CollapseAll();
			
			SelectPath( selected );
		}

		/// <summary>
		/// Increments FBusyCount, so nested busy sections keep the wait cursor until the outermost
		/// one ends. DoEvents lets the cursor change paint at once.
		/// </summary>
		public void SetBusy()
		{
			Cursor = Cursors.WaitCursor;
			FBusyCount++;
			Application.DoEvents();
		}

		public void SetIdle()
		{
			// The count never drops below zero, so an extra SetIdle does no harm; the default
			// cursor returns only when the count reaches zero.
			if ( FBusyCount > 0 )
			{
				FBusyCount = FBusyCount - 1;
			}

			if ( FBusyCount == 0 )
			{
				Cursor = Cursors.Default;
			}
			Application.DoEvents();
		}

		private void AddDocItemToSelected( int SelIndex )
		{
			// Busy state is cleared in finally, so an exception in AddDocItem still releases the
			// counter.
			SetBusy();
			try
			{
				ServerDoc doc = GetSelectedDoc();
				if( doc != null )
				{
					doc.AddDocItem( SelIndex );
					ShowDocumentItems( doc );
				}
			}
			finally
			{
				SetIdle();
			}
		}

		private void ShowItemsTab()
		{
			// The check stops the same tab page from being added twice.
			if ( TCMain.TabPages.IndexOf( tpLanguages ) == -1 )
			{
				TCMain.TabPages.Add( tpLanguages );
			}
		}

		private void HideItemsTab()
		{
			TCMain.TabPages.Remove( tpLanguages );
		}

		private void EnableItemList()
		{
			lvDocItems.Enabled = true;
		}

		private void DisableItemList()
		{
			lvDocItems.Enabled = false;
		}

		private void DisableItemButtons()
		{
			miDocumentLock.Enabled = false;
			miDocumentUpdateContent.Enabled = false;
			miDocumentCancelUpdate.Enabled = false;
		}

		private void EnableItemButtons()
		{
			miDocumentLock.Enabled = true;
			miDocumentUpdateContent.Enabled = true;
			miDocumentCancelUpdate.Enabled = true;
		}

		private void DisableDocButtons()
		{
			miDocumentOpen.Enabled = false;
			miDocumentProperties.Enabled = false;
			miDocumentEditExternally.Enabled = false;
			miDocumentViewExternally.Enabled = false;
		}

		private void EnableDocButtons()
		{
			miDocumentOpen.Enabled = true;
			miDocumentProperties.Enabled = true;
			miDocumentEditExternally.Enabled = true;
			miDocumentViewExternally.Enabled = true;
		}

		/// <summary>
		/// Both this method and EnableProjectControls reset the view to the folder tree with the
		/// flat list unchecked. They differ only in whether the controls are enabled.
		/// </summary>
		private void DisableProjectControls()
		{
			tbbLocations.Enabled = false;
			tbbProperties.Enabled = false;
			tbbLanguages.Enabled = false;
			tbbFolder.Enabled = false;
			tbbItem.Enabled = false;
			tbbForm.Enabled = false;
			tbbVariable.Enabled = false;
			tbbFile.Enabled = false;
			tbbDeleteDoc.Enabled = false;
			tbbRefreshList.Enabled = false;
			tbbDeploy.Enabled = false;

			miFlatList.Enabled = false;
			miFlatList.Checked = false;

			miFolderTree.Checked = true;

			miFolderTree.Enabled = false;

			SetFlatLayout( false );
		}

		private void EnableProjectControls()
		{
			tbbLocations.Enabled = true;
			tbbProperties.Enabled = true;
			tbbLanguages.Enabled = true;
			tbbFolder.Enabled = true;
			tbbItem.Enabled = true;
			tbbForm.Enabled = true;
			tbbVariable.Enabled = true;
			tbbFile.Enabled = true;
			tbbDeleteDoc.Enabled = true;
			tbbRefreshList.Enabled = true;
			tbbDeploy.Enabled = true;

			miFlatList.Enabled = true;
			miFlatList.Checked = false;

			miFolderTree.Checked = true;

			miFolderTree.Enabled = true;

			SetFlatLayout( false );
		}

		#endregion

		/// <summary>
		/// Uses integer division, so results truncate. For example, 3000 becomes 2 with the second
		/// suffix, and 5,000,000 becomes 4 with the fourth suffix. From 1024 on the middle level,
		/// size is divided a third time and gets the third suffix.
		/// </summary>
		private static string FormatSize( int size )
		{
			if ( size < 1024 )
			{
				return size.ToString() + "RPW6padM3WNYmSFqKW06qqIJgTaOByjWF918mSQNOVU=";
			}

			size = size / 1024;

			if ( size< 1024 )
			{
				return size.ToString() + "Dar65NfzfdoEiIfe79FX7g==";
			}

			size = size / 1024;
			if ( size >= 1024 )
			{
				
				size = size / 1024;
				return size.ToString() + "ASu7LQ7J3sQHsJtnv/PoGA==";
			}
			return size.ToString() + "Dvcmd7CsnLEPtlWdubWwYg==";
		}

		private static void FillDocItemListItem( ListViewItem item, ServerDocItem docItem )
		{
			// Text lives in the first subitem, so clearing SubItems would lose it; it is saved
			// here and restored after the clear.
			string text = item.Text;
			item.SubItems.Clear();
			item.Tag = docItem;
			item.Text = text;
			if ( docItem.IsDefaultDocItem() )
			{
				item.Font = new System.Drawing.Font( item.Font.FontFamily, item.Font.Size, FontStyle.Bold );
			}
			else
			{
				item.Font = new System.Drawing.Font( item.Font.FontFamily, item.Font.Size, FontStyle.Regular );
			}
			// The columns after the text, in order, are size, in-sync flag, last modified date and
			// lock holder.
			item.SubItems.Add( FormatSize( docItem.GetSize() ) );
			item.SubItems.Add(docItem.IsInSync().ToString());
                 item.SubItems.Add(docItem.GetLastModifiedDate().ToString());

                 item.SubItems.Add(docItem.LockedByName());
		}

		private void RefreshSelectedFolder()
		{
			// Loading happens only when a project is open and a folder node is selected.
			if ( GetSelectedFolder() != null )
			{
				SetBusy();
				try
				{
					LoadItemsFromFolder( GetSelectedFolder() );
				}
				finally
				{
					SetIdle();
				}
			}
		}

		private void FillDocListItem( ListViewItem item, ServerDoc doc )
		{
			item.SubItems.Clear();

			// When FLayout is set, the text is the document's HTTP reference instead of its name,
			// and the index column is left blank.
			if ( FLayout )
			{
				item.Text = doc.GetHTTPRef();
			}
			else
			{
				item.Text = doc.GetName();
			}

			ServerDocItem docItem = doc.GetDefaultDocItem();
			item.Tag = doc;
			item.SubItems.Add( docItem.GetTitle() );

			string fileName;
			// Other and ManagedDoc get an icon looked up from the part of the name from the last
			// marker string onwards, in upper case. Other types use fixed image indices. A type
			// not listed here leaves ImageIndex unchanged.
			switch ( doc.GetDocumentType() )
			{
				case DocumentType.Other:
				case DocumentType.ManagedDoc:
					fileName = doc.GetName();
					int dotIdx = fileName.LastIndexOf( "9xqtl1QdLy0pD+t2xXGQgw==" );
					// A result above zero means the marker is present and not at the start;
					// otherwise the whole name is used.
					if ( dotIdx > 0 )
					{
						fileName = fileName.Substring( dotIdx ).ToUpper();
					}

					item.ImageIndex = FileIcons.GetIconId( fileName );
					break;
				case DocumentType.HTML:
					item.ImageIndex = 2;
					break;
				case DocumentType.IWForm:
					item.ImageIndex = 3;
					break;
                         case DocumentType.Binary:
                              item.ImageIndex = 2;
                              break;
				case DocumentType.Template:
					item.ImageIndex = 4;
					break;
				case DocumentType.Variable:
				case DocumentType.TextVariable:
					item.ImageIndex = 5;
					break;
			}

			// Every branch below adds exactly one subitem, so the columns stay aligned even when a
			// value is blank.
			item.SubItems.Add( GetDocumentTypeName( doc ) );

			if ( doc.GetIndex() > 0 && !FLayout )
			{
				item.SubItems.Add( doc.GetIndex().ToString() );
			}
			else
			{
				item.SubItems.Add( "" );
			}

			item.SubItems.Add( FormatSize( docItem.GetSize() ) );
			item.SubItems.Add( docItem.LockedByName() );

			if ( doc.GetDocumentType() == DocumentType.HTML || doc.GetDocumentType() == DocumentType.ManagedDoc || doc.GetDocumentType() == DocumentType.Template )
			{
				ServerDoc template = doc.GetTemplate();
				if ( template != null )
				{
					ServerProject project = template.Project;
					// The argument is true when the template belongs to a different project than
					// the current one, compared by FPK.
					item.SubItems.Add( template.GetHTTPRef( FormMainX.GetProject().FPK != project.FPK ) );
				}
				else
				{
					item.SubItems.Add( "" );
				}
			}
			else
			{
				item.SubItems.Add( "" );
			}

			item.SubItems.Add( doc.GetDefaultDocItem().GetSummary() );

			item.SubItems.Add( docItem.GetLastModifiedDate().ToString() );

			// An RSS flag is shown only for HTML or ManagedDoc documents whose parent folder
			// deploys RSS.
			if ( ( doc.GetDocumentType() == DocumentType.HTML || doc.GetDocumentType() == DocumentType.ManagedDoc ) && doc.Parent.GetDeployRSS() )
			{
				item.SubItems.Add( doc.GetIncludeInRSSFeed().ToString() );
			}
			else
			{
				item.SubItems.Add( "" );
			}

			if ( doc.GetDocumentType() == DocumentType.Variable || doc.GetDocumentType() == DocumentType.TextVariable || doc.GetDocumentType() == DocumentType.Template )
			{
				item.SubItems.Add( "" );
			}
			else
			{
				item.SubItems.Add( doc.GetNeedsDeployment().ToString() );
			}
		}

		/// <summary>
		/// Clears lvProperties, not the document or item lists.
		/// </summary>
		private void ClearItemList()
		{
			lvProperties.Items.Clear();
		}

		#region Properties and overridden

		/// <summary>
		/// Uses the same type split as FillDocListItem, so the type column matches the icon logic.
		/// Any type not listed falls through to "Unknown".
		/// </summary>
		public string GetDocumentTypeName( ServerDoc ADoc )
		{
			switch ( ADoc.GetDocumentType() )
			{
				case DocumentType.Other:
				case DocumentType.ManagedDoc:
					string name = ADoc.GetName();
					int dotIdx = name.LastIndexOf( "9xqtl1QdLy0pD+t2xXGQgw==" );
					if ( dotIdx > 0 )
					{
						name = name.Substring( dotIdx ).ToUpper();
					}
					return FileIcons.GetTypeName( name );
				case DocumentType.HTML:
					return "qDAv9kkisXwLCUNwl5/qAQ==";
				case DocumentType.IWForm:
					return "5FjJFYplEjYgf7GAPGui7A==";
				case DocumentType.Binary:
					return "WGrf68oCW/xl0rMljNTiAg==";
				case DocumentType.Template:
					return "vQRPlLRK3FPJnj2pka01Tg==";
				case DocumentType.Variable:
					return "mAePo2Z/FxbIwJrMVtDUbg==";
				case DocumentType.TextVariable:
					return "Text Variable";
			}

			return "Unknown";
		}

		#endregion

	}
}
