/*
 * Sorts list view rows whose Tags hold server documents or document items. Each sorter turns its
 * column index into an enum value that picks a comparison. Some columns compare the visible
 * subitem text case-insensitively. Size, date and lock columns compare values read from the tagged
 * objects instead. The enums give the column positions the sorters expect.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio
{
    public class ListViewEx : ListView
    {
    }

    // Column indexes of the document list (FormMain.FillDocListItem)
    enum DocSortType
    {
        /// <summary>
        /// Columns 0, 1 and 7 have no member here, so ListViewItemSorterDoc sorts them by their
        /// subitem text.
        /// </summary>
        Type = 2,
        Archive = 3,
        Size = 4,
        LockedBy = 5,
        Path = 6,
        OutOfDate = 8,
        Level = 9,
        Status = 10
    }

    // Column indexes of the language items list (FormMain.FillDocItemListItem)
    enum ModuleSortType
    {
        Name = 0,
        Size = 1,
        Status = 2,
        OutOfDate = 3,
        LockedBy = 4,
        Type = 5,
        Path = 6
    }

    class ListViewItemSorterDoc : IComparer
    {
        private int col;
        private bool bSortAsc;

        public bool SortAsc
        {
            get
            {
                return bSortAsc;
            }
        }

        public int Column
        {
            get { return col; }
        }

        public ListViewItemSorterDoc()
        {
            this.col = 0;
            bSortAsc = true;
        }

        public ListViewItemSorterDoc(int column, bool sortAsc)
        {
            this.col = column;
            // The Archive column always sorts ascending, whatever sortAsc is.
            if(column == (int)DocSortType.Archive)
            {
                bSortAsc = true;
            }
            else
            {
                bSortAsc = sortAsc;
            }
        }

        public int ComparePaths(string APath1, string APath2)
        {
            // Paths without a backslash sort before those with one, for example "a.txt" before
            // "dir\b.txt". Otherwise the order is case-insensitive.
            if( (APath1.IndexOf("\\") == -1) && (APath2.IndexOf("\\") != -1) )
                return -1;
            if( (APath1.IndexOf("\\") != -1) && (APath2.IndexOf("\\") == -1) )
                return 1;

            return string.Compare(APath1, APath2,true);
        }

        public int Compare(object x, object y)
        {
            ServerDoc docx;
            object docy;
            int compareResult;

            // Both Tags must be ServerDoc. The default doc items are fetched for every comparison,
            // even when only text is compared.
            docx = (ServerDoc)(((ListViewItem)x).Tag);
            docy = ((ListViewItem)y).Tag;
            ServerDoc doc = (ServerDoc)docy;
            ServerDocItem itemx = docx.GetDefaultDocItem();
            ServerDocItem itemy = doc.GetDefaultDocItem();
            switch((DocSortType)col)
            {
                case DocSortType.Type:
                    compareResult = string.Compare(((ListViewItem)x).SubItems[(int)DocSortType.Type].Text, ((ListViewItem)y).SubItems[(int)DocSortType.Type].Text, true);
                    break;
                case DocSortType.Level:
                    compareResult = string.Compare(((ListViewItem)x).SubItems[(int)DocSortType.Level].Text, ((ListViewItem)y).SubItems[(int)DocSortType.Level].Text, true);
                    break;
                case DocSortType.Archive:
                    // Archive sorts by the documents' GetIndex order, not by the shown text.
                    compareResult = docx.GetIndex() - doc.GetIndex();
                    break;
                case DocSortType.Status:
                    compareResult = string.Compare(((ListViewItem)x).SubItems[(int)DocSortType.Status].Text, ((ListViewItem)y).SubItems[(int)DocSortType.Status].Text, true);
                    break;
                case DocSortType.Path:
                    ListViewItem.ListViewSubItemCollection si1 = ((ListViewItem)x).SubItems;
                    ListViewItem.ListViewSubItemCollection si2 = ((ListViewItem)y).SubItems;
                    compareResult = ComparePaths(si1[(int)DocSortType.Path].Text, si2[(int)DocSortType.Path].Text);
                    break;
                case DocSortType.Size:
                    // Size and OutOfDate compare the default items' own values, so a size of 9
                    // sorts before 10, unlike a text sort.
                    compareResult = itemx.GetSize() - itemy.GetSize();
                    break;
                case DocSortType.OutOfDate:
                    compareResult = DateTime.Compare(itemx.GetLastModifiedDate(), itemy.GetLastModifiedDate());
                    break;
                case DocSortType.LockedBy:
                    compareResult = string.Compare(itemx.LockedByName(), itemy.LockedByName(), true);
                    break;
                default:
                    compareResult = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text,true);
                    break;
            }
            // Descending order negates the result, so a result of 3 becomes -3.
            if(bSortAsc)
            {
                return compareResult;
            }
            else
            {
                return -compareResult;
            }
        }
    } 

    /// <summary>
    /// Has no direction flag, so it only sorts ascending. Both Tags must be ServerDocItem.
    /// </summary>
    class ListViewItemSorterModule : IComparer
    {
        private int col;
        public ListViewItemSorterModule()
        {
            col = 0;
        }

        public ListViewItemSorterModule(int column)
        {
            col = column;
        }
        public int Compare(object x, object y)
        {
            ServerDocItem itemx = ((ServerDocItem)(((ListViewItem)x).Tag));
            ServerDocItem itemy = (ServerDocItem)(((ListViewItem)y).Tag);

            switch((ModuleSortType)col)
            {
                // These columns compare the shown subitem text case-insensitively, the same as the
                // default branch.
                case ModuleSortType.Status:
                case ModuleSortType.Name:
                case ModuleSortType.Type:
                case ModuleSortType.Path:
                    return string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text, true);
                case ModuleSortType.Size:
                    // Compares numeric sizes, so 9 sorts before 10.
                    return itemx.GetSize() - itemy.GetSize();
                case ModuleSortType.OutOfDate:
                    System.DateTime Date1 = itemx.GetLastModifiedDate();
                    System.DateTime Date2 = itemy.GetLastModifiedDate();
                    return DateTime.Compare(Date1, Date2);
                case ModuleSortType.LockedBy:
                    return String.Compare(itemx.LockedByName(), itemy.LockedByName(), true);
                default:
                    return string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text, true);
            }
        }
    } 
}
