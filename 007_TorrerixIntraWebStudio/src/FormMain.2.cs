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
				if( a6edfc7c39af4174 != null )
				{
					a6edfc7c39af4174.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void SaveConfig()
		{
			eb5f2d62dade5d29.ass = aba.Width;
			eb5f2d62dade5d29.atb = eb2ff4faeac3cdc5.Columns[4].Width;
			eb5f2d62dade5d29.ab5f9cfa694d7acc = eb2ff4faeac3cdc5.Columns[5].Width;
                 eb5f2d62dade5d29.f75d2957a9d81c87 = eb2ff4faeac3cdc5.Columns[6].Width;

                 eb5f2d62dade5d29.d0a37b101487f63c = eb2ff4faeac3cdc5.Columns[7].Width;

                 eb5f2d62dade5d29.ati.Clear();

			for ( int i = 0; i < FDatabases.Count; i++ )
			{
				object t = FDatabases[i];
				if ( ( t is WebServiceConnection ) && !( FDatabases[ i ] is WebServiceConnectionFromRegistry ) )
				{
					eb5f2d62dade5d29.ati.Add( FDatabases[ i ] );
				}	
			}

			if ( this.WindowState == FormWindowState.Normal )
			{
				eb5f2d62dade5d29.cd29c547621e6936 = this.Width;
				eb5f2d62dade5d29.ast = aeu.Height;
				eb5f2d62dade5d29.a1c37b4c1e5dca4e = this.Height;
				eb5f2d62dade5d29.asu = this.Left;
				eb5f2d62dade5d29.f2528cc76c974241 = this.Top;
			}
			eb5f2d62dade5d29.e977ab48cd7afb56 = ( this.WindowState == FormWindowState.Maximized );

			eb5f2d62dade5d29.asv = eb2ff4faeac3cdc5.View.ToString();
			eb5f2d62dade5d29.asw = ada.Checked;
			eb5f2d62dade5d29.asx = eb2ff4faeac3cdc5.Columns[0].Width;
			eb5f2d62dade5d29.asy = eb2ff4faeac3cdc5.Columns[1].Width;
			eb5f2d62dade5d29.asz = eb2ff4faeac3cdc5.Columns[2].Width;
			eb5f2d62dade5d29.ata = eb2ff4faeac3cdc5.Columns[3].Width;

			eb5f2d62dade5d29.f95b9ca7e688d13d = GetColumnOrder( eb2ff4faeac3cdc5 );
		}

		[STAThread]
		private static void Main( string[] args )
		{
			MainFormClass = typeof( FormMain );
			EnableVisualStyles();					
			Application.ThreadException += new ThreadExceptionEventHandler( agm );

			try
			{
                         agg.MyEvent += new MyEventHandler(agp);
                         agg.Run(args);
			}
			catch( Exception ex )
			{
				ahs( null, ex );
			}
		}

		private static void StoreStrippedText(string text)
		{
			be5e1eb5bf5c633b = text.Replace( "RPW6padM3WNYmSFqKW06qqIJgTaOByjWF918mSQNOVU=", "" );
		}

		
		private ServerFolder GetFolder( System.Windows.Forms.TreeNode node )
		{
			if ( node == null )
			{
				return null;
			}

			return (ServerFolder)node.Tag;
		}

		private ServerDoc GetDoc( ListViewItem item )
		{
			return (ServerDoc)item.Tag;
		}

		#region Data

		private ServerProject GetProject()
		{
			return agi;
		}

		internal ServerFolder GetSelectedFolder()
		{
			if ( GetProject() == null )
			{
				return null;
			}
			
			return GetFolder( aba.SelectedNode );
		}

		internal ServerDoc GetSelectedDoc()
		{
			int count = eb2ff4faeac3cdc5.SelectedIndices.Count;
			for (int i = 0; i < count; i++)
			{
				return (ServerDoc)eb2ff4faeac3cdc5.SelectedItems[0].Tag;
			}
			return null;
		}

		private bool IsMultiSelect()
		{
			return ( eb2ff4faeac3cdc5.SelectedIndices.Count > 1 );
		}

		private ServerDocItem GetSelectedDocItem()
		{
			if ( GetProject().GetIsMultiLanguage() )
			{	
				if( GetSelectedDoc() != null )
				{
					if( baff7dfdf186a0dd.SelectedIndices.Count > 0 )
					{
						return (ServerDocItem)baff7dfdf186a0dd.SelectedItems[0].Tag;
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

		private int[] GetColumnOrder( ListView list )
		{
			ArrayList orders = new ArrayList();
			LVCOLUMN_ORDER column;

			foreach ( ColumnHeader header in list.Columns )
			{
				column = new LVCOLUMN_ORDER();
				column.mask = (int)LVCF.LVCF_ORDER;
				//LVM_GETCOLUMNW
				SendMessage( list.Handle, 4191, header.Index, ref column );

				orders.Add( column.iOrder );
			}

			return (int[])orders.ToArray( typeof( int ) );
		}

		private void SetColumnOrder( ListView list, int[] order )
		{
			for ( int i = 0; i < order.Length; i++ )
			{
				LVCOLUMN_ORDER column;

				column = new LVCOLUMN_ORDER();
				column.mask = (int)LVCF.LVCF_ORDER;
				column.iOrder = order[ i ];

				//LVM_SETCOLUMNW
				SendMessage( list.Handle, 4192, i, ref column );
			}
		}

		#endregion

		#region Update UI

		private void CollapseAndReselect()
		{
			string selected = c1b54b3ebd35a511();

			aba.CollapseAll();
			
			agr( selected );
		}

		public void SetBusy()
		{
			Cursor = Cursors.WaitCursor;
			d5359cc212495077++;
			Application.DoEvents();
		}

		public void SetIdle()
		{
			if ( d5359cc212495077 > 0 )
			{
				d5359cc212495077 = d5359cc212495077 - 1;
			}

			if ( d5359cc212495077 == 0 )
			{
				Cursor = Cursors.Default;
			}
			Application.DoEvents();
		}

		private void AddDocItemToSelected( int SelIndex )
		{
			SetBusy();
			try
			{
				ServerDoc doc = GetSelectedDoc();
				if( doc != null )
				{
					doc.AddDocItem( SelIndex );
					dd6d0b4151d616ae( doc );
				}
			}
			finally
			{
				SetIdle();
			}
		}

		private void ShowItemsTab()
		{
			if ( aeu.TabPages.IndexOf( aev ) == -1 )
			{
				aeu.TabPages.Add( aev );
			}
		}

		private void HideItemsTab()
		{
			aeu.TabPages.Remove( aev );
		}

		private void EnableItemList()
		{
			baff7dfdf186a0dd.Enabled = true;
		}

		private void DisableItemList()
		{
			baff7dfdf186a0dd.Enabled = false;
		}

		private void DisableItemButtons()
		{
			acv.Enabled = false;
			d5b25bdb912528c3.Enabled = false;
			acw.Enabled = false;
		}

		private void EnableItemButtons()
		{
			acv.Enabled = true;
			d5b25bdb912528c3.Enabled = true;
			acw.Enabled = true;
		}

		private void DisableDocButtons()
		{
			a0444f46ed5020c4.Enabled = false;
			acp.Enabled = false;
			acl.Enabled = false;
			ack.Enabled = false;
		}

		private void EnableDocButtons()
		{
			a0444f46ed5020c4.Enabled = true;
			acp.Enabled = true;
			acl.Enabled = true;
			ack.Enabled = true;
		}

		private void DisableProjectControls()
		{
			acs.Enabled = false;
			acq.Enabled = false;
			acj.Enabled = false;
			acr.Enabled = false;
			ccbc66f14065a01e.Enabled = false;
			acu.Enabled = false;
			d3e6fea8f5c70946.Enabled = false;
			act.Enabled = false;
			d4bbf6e883f5f9d3.Enabled = false;
			adk.Enabled = false;
			fdd180d41936818b.Enabled = false;

			c93b6a3e65da537f.Enabled = false;
			c93b6a3e65da537f.Checked = false;

			afl.Checked = true;

			afl.Enabled = false;

			SetFlatLayout( false );
		}

		private void EnableProjectControls()
		{
			acs.Enabled = true;
			acq.Enabled = true;
			acj.Enabled = true;
			acr.Enabled = true;
			ccbc66f14065a01e.Enabled = true;
			acu.Enabled = true;
			d3e6fea8f5c70946.Enabled = true;
			act.Enabled = true;
			d4bbf6e883f5f9d3.Enabled = true;
			adk.Enabled = true;
			fdd180d41936818b.Enabled = true;

			c93b6a3e65da537f.Enabled = true;
			c93b6a3e65da537f.Checked = false;

			afl.Checked = true;

			afl.Enabled = true;

			SetFlatLayout( false );
		}

		#endregion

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
			item.SubItems.Add( FormatSize( docItem.GetSize() ) );
			item.SubItems.Add(docItem.IsInSync().ToString());
                 item.SubItems.Add(docItem.GetLastModifiedDate().ToString());

                 item.SubItems.Add(docItem.LockedByName());
		}

		private void RefreshSelectedFolder()
		{
			if ( GetSelectedFolder() != null )
			{
				SetBusy();
				try
				{
					ahk( GetSelectedFolder() );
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

			if ( agj )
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
			switch ( doc.GetDocumentType() )
			{
				case DocumentType.Other:
				case DocumentType.ManagedDoc:
					fileName = doc.GetName();
					int dotIdx = fileName.LastIndexOf( "9xqtl1QdLy0pD+t2xXGQgw==" );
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

			item.SubItems.Add( GetDocumentTypeName( doc ) );

			if ( doc.GetIndex() > 0 && !agj )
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
					item.SubItems.Add( template.GetHTTPRef( age.GetProject().FPK != project.FPK ) );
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

		private void ClearItemList()
		{
			aex.Items.Clear();
		}

		#region Properties and overridden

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
