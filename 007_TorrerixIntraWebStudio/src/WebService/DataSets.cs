/*
 * Declares three typed DataSets. Each constructor creates one table, keeps it in a public field
 * and adds it to Tables. The table classes build their columns and replace the framework's row
 * creation, so that NewRow returns the typed row class. IdNameDS and IDDS give typed,
 * position-based property access to their columns. DataDataDS adds plain DataRows that hold two
 * strings.
 */
using System;
using System.Data;

namespace Torrerix.IntraWeb.Studio.WebService
{
	// Typed DataSets the back end returns: one table "List" each.

	[Serializable]
	public class IdNameDS : DataSet
	{
		/// <summary>
		/// The List field and Tables["List"] are the same table object, so rows added through
		/// either one are seen by both.
		/// </summary>
		public ListDataTable List;

		public IdNameDS()
		{
			List = new ListDataTable();
			Tables.Add(List);
		}

		/// <summary>
		/// Implementing IEnumerable lets callers write foreach straight over the table and cast
		/// each element to ListRow.
		/// </summary>
		public class ListDataTable : DataTable, System.Collections.IEnumerable
		{
			public ListDataTable() : base("List")
			{
				Columns.Add("ID", typeof(int));
				Columns.Add("Name", typeof(string));
			}

			public int Count { get { return Rows.Count; } }

			public ListRow this[int AIndex] { get { return (ListRow)Rows[AIndex]; } }

			public ListRow AddListRow(int ID, string Name)
			{
				ListRow LRow = (ListRow)NewRow();
				// The ItemArray values follow column order: ID first, then Name.
				LRow.ItemArray = new object[] { ID, Name };
				Rows.Add(LRow);
				return LRow;
			}

			public void RemoveListRow(ListRow ARow)
			{
				Rows.Remove(ARow);
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return Rows.GetEnumerator();
			}

			/// <summary>
			/// Together with NewRowFromBuilder, this makes NewRow create ListRow instances, which
			/// the casts in AddListRow and the indexer need.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(ListRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder)
			{
				return new ListRow(ABuilder);
			}
		}

		public class ListRow : DataRow
		{
			internal ListRow(DataRowBuilder ABuilder) : base(ABuilder)
			{
			}

			/// <summary>
			/// ID reads column 0 by position and unboxes it as int, so a null ID throws on the
			/// cast.
			/// </summary>
			public int ID { get { return (int)this[0]; } set { this[0] = value; } }

			/// <summary>
			/// A null Name is returned as an empty string, not as null.
			/// </summary>
			public string Name { get { return this.IsNull(1) ? "" : (string)this[1]; } set { this[1] = value; } }
		}
	}

	[Serializable]
	public class IDDS : DataSet
	{
		public ListDataTable List;

		public IDDS()
		{
			List = new ListDataTable();
			Tables.Add(List);
		}

		public class ListDataTable : DataTable, System.Collections.IEnumerable
		{
			public ListDataTable() : base("List")
			{
				// The ID here is a long, unlike the int ID in IdNameDS.
				Columns.Add("ID", typeof(long));
			}

			public int Count { get { return Rows.Count; } }

			public ListRow AddListRow(long ID)
			{
				ListRow LRow = (ListRow)NewRow();
				LRow.ItemArray = new object[] { ID };
				Rows.Add(LRow);
				return LRow;
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
				return Rows.GetEnumerator();
			}

			protected override Type GetRowType()
			{
				return typeof(ListRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder)
			{
				return new ListRow(ABuilder);
			}
		}

		public class ListRow : DataRow
		{
			internal ListRow(DataRowBuilder ABuilder) : base(ABuilder)
			{
			}

			public long ID { get { return (long)this[0]; } set { this[0] = value; } }
		}
	}

	[Serializable]
	public class DataDataDS : DataSet
	{
		public ListDataTable List;

		public DataDataDS()
		{
			List = new ListDataTable();
			Tables.Add(List);
		}

		public class ListDataTable : DataTable
		{
			public ListDataTable() : base("List")
			{
				Columns.Add("Data1", typeof(string));
				Columns.Add("Data2", typeof(string));
			}

			public DataRow AddListRow(string Data1, string Data2)
			{
				// Rows.Add with values builds and appends a plain DataRow in column order, Data1
				// then Data2.
				return Rows.Add(Data1, Data2);
			}
		}
	}
}
