/*
 * One Tips table of four string columns, read through Count and an indexer by position; the row
 * class only reads, with no setters.
 */
using System;
using System.Data;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Typed DataSet of the tips file (Tips.xml) that formTipDay shows.
	/// </summary>
	public class DSTips : DataSet
	{
		public TipsDataTable Tips;

		public DSTips()
		{
			DataSetName = "DSTips";
			Tips = new TipsDataTable();
			Tables.Add(Tips);
		}

		public class TipsDataTable : DataTable
		{
			public TipsDataTable() : base("Tips")
			{
				Columns.Add("Title", typeof(string));
				Columns.Add("Text", typeof(string));
				Columns.Add("UrlText", typeof(string));
				Columns.Add("Url", typeof(string));
			}

			public int Count { get { return Rows.Count; } }
			/// <summary>
			/// An index outside 0 to Count-1 throws IndexOutOfRangeException.
			/// </summary>
			public TipsRow this[int AIndex] { get { return (TipsRow)Rows[AIndex]; } }
			protected override Type GetRowType() { return typeof(TipsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder) { return new TipsRow(ABuilder); }
		}

		public class TipsRow : DataRow
		{
			internal TipsRow(DataRowBuilder ABuilder) : base(ABuilder) { }

			private string Get(string AColumn) { return IsNull(AColumn) ? "" : (string)this[AColumn]; }
			/// <summary>
			/// Title is not defaulted like the other three: a tip without a title throws
			/// InvalidCastException here, so check IsTitleNull first. Text, UrlText and Url read as
			/// "" when missing.
			/// </summary>
			public string Title { get { return (string)this["Title"]; } }
			public string Text { get { return Get("Text"); } }
			public string UrlText { get { return Get("UrlText"); } }
			public string Url { get { return Get("Url"); } }
			public bool IsTitleNull() { return IsNull("Title"); }
		}
	}
}
