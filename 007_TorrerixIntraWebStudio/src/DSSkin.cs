/*
 * One Skin table of six string columns; the table's overrides make its rows SkinRow instances,
 * whose getters turn a null column into an empty string while the setters write the value they
 * get.
 */
using System;
using System.Data;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Typed DataSet of a skin's description (skin.xml): name, author, company, website, description, copyright.
	/// </summary>
	public class DSSkin : DataSet
	{
		public SkinDataTable Skin;

		public DSSkin()
		{
			DataSetName = "DSSkin";
			Skin = new SkinDataTable();
			Tables.Add(Skin);
		}

		public class SkinDataTable : DataTable
		{
			public SkinDataTable() : base("Skin")
			{
				foreach (string name in new string[] { "Name", "Author", "Company", "Website", "Description", "Copyright" })
					Columns.Add(name, typeof(string));
			}

			public SkinRow NewSkinRow() { return (SkinRow)NewRow(); }
			public void AddSkinRow(SkinRow ARow) { Rows.Add(ARow); }
			protected override Type GetRowType() { return typeof(SkinRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder) { return new SkinRow(ABuilder); }
		}

		public class SkinRow : DataRow
		{
			internal SkinRow(DataRowBuilder ABuilder) : base(ABuilder) { }

			/// <summary>
			/// Get maps DBNull to an empty string, so a skin description that lacks an element
			/// reads as "" instead of throwing; every getter goes through it.
			/// </summary>
			private string Get(string AColumn) { return IsNull(AColumn) ? "" : (string)this[AColumn]; }
			public string Name { get { return Get("Name"); } set { this["Name"] = value; } }
			public string Author { get { return Get("Author"); } set { this["Author"] = value; } }
			public string Company { get { return Get("Company"); } set { this["Company"] = value; } }
			public string Website { get { return Get("Website"); } set { this["Website"] = value; } }
			public string Description { get { return Get("Description"); } set { this["Description"] = value; } }
			public string Copyright { get { return Get("Copyright"); } set { this["Copyright"] = value; } }
		}
	}
}
