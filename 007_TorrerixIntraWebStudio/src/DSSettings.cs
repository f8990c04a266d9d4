/*
 * A DataSet built by hand with three tables: Settings, one wide row of window layout, file-list
 * columns, tip and login state, HTML editor geometry and flags; WebService, pairs of name and URL;
 * DocumentEditor, pairs of document type and editor. Each table derives from TypedTable, which
 * builds its columns from parallel name and type arrays and lets the table be enumerated over its
 * rows. Each table overrides GetRowType and NewRowFromBuilder, so rows it creates come back as its
 * typed row class. The row getters cast the stored value directly, so reading a null column
 * throws; the Settings row offers IsXxxNull checks for that.
 */
using System;
using System.Collections;
using System.Data;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Typed DataSet of the settings file that StudioSettings loads and saves.
	/// </summary>
	[Serializable]
	public class DSSettings : DataSet
	{
		/// <summary>
		/// Public fields, assigned once in the constructor; they are the same objects held in
		/// Tables, so rows added through either route are the same rows.
		/// </summary>
		public SettingsDataTable Settings;
		public WebServiceDataTable WebService;
		public DocumentEditorDataTable DocumentEditor;

		public DSSettings()
		{
			// DataSetName is the root element name whenever the set is written or read as XML.
			DataSetName = "DSSettings";
			Settings = new SettingsDataTable();
			WebService = new WebServiceDataTable();
			DocumentEditor = new DocumentEditorDataTable();
			// The tables are added in this order, so Tables[0] is Settings, Tables[1] WebService
			// and Tables[2] DocumentEditor.
			Tables.Add(Settings);
			Tables.Add(WebService);
			Tables.Add(DocumentEditor);
		}

		/// <summary>
		/// Shared base of the three tables: it adds one column per name with the type at the same
		/// index, and its GetEnumerator lets a table be used directly in foreach.
		/// </summary>
		public abstract class TypedTable : DataTable, IEnumerable
		{
			protected TypedTable(string AName, string[] AColumns, Type[] ATypes) : base(AName)
			{
				// The loop runs over AColumns, so ATypes must be at least as long or an
				// IndexOutOfRangeException is thrown; a repeated name makes Columns.Add throw a
				// DuplicateNameException.
				for (int i = 0; i < AColumns.Length; i++)
					Columns.Add(AColumns[i], ATypes[i]);
			}

			public IEnumerator GetEnumerator()
			{
				// Yields the rows in Rows order as plain objects; callers cast each one to the
				// table's row class.
				return Rows.GetEnumerator();
			}
		}

		public class SettingsDataTable : TypedTable
		{
			/// <summary>
			/// Names and Types are parallel, 30 entries each: Types[i] is the column type of
			/// Names[i]. For example Names[4] "Maximized" pairs with Types[4] bool, and Names[17]
			/// "FilesColumnOrder" with Types[17] string. A new column must be inserted at the same
			/// index in both arrays, and must also get a property and a null check in SettingsRow.
			/// </summary>
			static readonly string[] Names = {
				"Height", "Width", "Top", "Left", "Maximized", "FilesView", "LargeIcons", "LanguageListHeight", "FolderTreeWidth",
				"FilesColumn0Width", "FilesColumn1Width", "FilesColumn2Width", "FilesColumn3Width", "FilesColumn4Width",
				"FilesColumn5Width", "FilesColumn6Width", "FilesColumn7Width", "FilesColumnOrder", "LastTip", "ShowTips",
				"LastRepository", "LastUsername", "EMail", "HTMLEditorLeft", "HTMLEditorTop", "HTMLEditorWidth",
				"HTMLEditorHeight", "HTMLEditorMaximized", "HTMLEditorBackgroundSpellingCheckerEnabled", "UseWizards" };
			static readonly Type[] Types = {
				typeof(int), typeof(int), typeof(int), typeof(int), typeof(bool), typeof(string), typeof(bool), typeof(int), typeof(int),
				typeof(int), typeof(int), typeof(int), typeof(int), typeof(int),
				typeof(int), typeof(int), typeof(int), typeof(string), typeof(int), typeof(bool),
				typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(int),
				typeof(int), typeof(bool), typeof(bool), typeof(bool) };

			/// <summary>
			/// Columns allow DBNull by default, so a new row from NewSettingsRow holds null in
			/// every column until it is set.
			/// </summary>
			public SettingsDataTable() : base("Settings", Names, Types) { }

			/// <summary>
			/// Casts Rows[AIndex] to SettingsRow; an index outside 0 to Count-1 throws
			/// IndexOutOfRangeException.
			/// </summary>
			public SettingsRow this[int AIndex] { get { return (SettingsRow)Rows[AIndex]; } }
			/// <summary>
			/// Creates a detached row; it belongs to the table only after it is passed to
			/// AddSettingsRow.
			/// </summary>
			public SettingsRow NewSettingsRow() { return (SettingsRow)NewRow(); }
			public void AddSettingsRow(SettingsRow ARow) { Rows.Add(ARow); }
			/// <summary>
			/// These two overrides make NewRow and rows created while loading produce SettingsRow
			/// instances, which is what lets the casts in the indexer and in NewSettingsRow
			/// succeed.
			/// </summary>
			protected override Type GetRowType() { return typeof(SettingsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder) { return new SettingsRow(ABuilder); }
		}

		public class SettingsRow : DataRow
		{
			internal SettingsRow(DataRowBuilder ABuilder) : base(ABuilder) { }

			/// <summary>
			/// Each getter unboxes the stored value with a direct cast, so a column holding DBNull
			/// throws InvalidCastException; check the matching IsXxxNull method first. The column
			/// name strings must match Names exactly, or the indexer throws ArgumentException at
			/// run time.
			/// </summary>
			public int Height { get { return (int)this["Height"]; } set { this["Height"] = value; } }
			public int Width { get { return (int)this["Width"]; } set { this["Width"] = value; } }
			public int Top { get { return (int)this["Top"]; } set { this["Top"] = value; } }
			public int Left { get { return (int)this["Left"]; } set { this["Left"] = value; } }
			public bool Maximized { get { return (bool)this["Maximized"]; } set { this["Maximized"] = value; } }
			public string FilesView { get { return (string)this["FilesView"]; } set { this["FilesView"] = value; } }
			public bool LargeIcons { get { return (bool)this["LargeIcons"]; } set { this["LargeIcons"] = value; } }
			public int LanguageListHeight { get { return (int)this["LanguageListHeight"]; } set { this["LanguageListHeight"] = value; } }
			public int FolderTreeWidth { get { return (int)this["FolderTreeWidth"]; } set { this["FolderTreeWidth"] = value; } }
			public int FilesColumn0Width { get { return (int)this["FilesColumn0Width"]; } set { this["FilesColumn0Width"] = value; } }
			public int FilesColumn1Width { get { return (int)this["FilesColumn1Width"]; } set { this["FilesColumn1Width"] = value; } }
			public int FilesColumn2Width { get { return (int)this["FilesColumn2Width"]; } set { this["FilesColumn2Width"] = value; } }
			public int FilesColumn3Width { get { return (int)this["FilesColumn3Width"]; } set { this["FilesColumn3Width"] = value; } }
			public int FilesColumn4Width { get { return (int)this["FilesColumn4Width"]; } set { this["FilesColumn4Width"] = value; } }
			public int FilesColumn5Width { get { return (int)this["FilesColumn5Width"]; } set { this["FilesColumn5Width"] = value; } }
			public int FilesColumn6Width { get { return (int)this["FilesColumn6Width"]; } set { this["FilesColumn6Width"] = value; } }
			public int FilesColumn7Width { get { return (int)this["FilesColumn7Width"]; } set { this["FilesColumn7Width"] = value; } }
			public string FilesColumnOrder { get { return (string)this["FilesColumnOrder"]; } set { this["FilesColumnOrder"] = value; } }
			public int LastTip { get { return (int)this["LastTip"]; } set { this["LastTip"] = value; } }
			public bool ShowTips { get { return (bool)this["ShowTips"]; } set { this["ShowTips"] = value; } }
			public string LastRepository { get { return (string)this["LastRepository"]; } set { this["LastRepository"] = value; } }
			public string LastUsername { get { return (string)this["LastUsername"]; } set { this["LastUsername"] = value; } }
			public string EMail { get { return (string)this["EMail"]; } set { this["EMail"] = value; } }
			public int HTMLEditorLeft { get { return (int)this["HTMLEditorLeft"]; } set { this["HTMLEditorLeft"] = value; } }
			public int HTMLEditorTop { get { return (int)this["HTMLEditorTop"]; } set { this["HTMLEditorTop"] = value; } }
			public int HTMLEditorWidth { get { return (int)this["HTMLEditorWidth"]; } set { this["HTMLEditorWidth"] = value; } }
			public int HTMLEditorHeight { get { return (int)this["HTMLEditorHeight"]; } set { this["HTMLEditorHeight"] = value; } }
			public bool HTMLEditorMaximized { get { return (bool)this["HTMLEditorMaximized"]; } set { this["HTMLEditorMaximized"] = value; } }
			public bool HTMLEditorBackgroundSpellingCheckerEnabled { get { return (bool)this["HTMLEditorBackgroundSpellingCheckerEnabled"]; } set { this["HTMLEditorBackgroundSpellingCheckerEnabled"] = value; } }
			public bool UseWizards { get { return (bool)this["UseWizards"]; } set { this["UseWizards"] = value; } }

			/// <summary>
			/// One null check per column, looked up by name; a new or renamed column needs its
			/// check here as well.
			/// </summary>
			public bool IsHeightNull() { return IsNull("Height"); }
			public bool IsWidthNull() { return IsNull("Width"); }
			public bool IsTopNull() { return IsNull("Top"); }
			public bool IsLeftNull() { return IsNull("Left"); }
			public bool IsMaximizedNull() { return IsNull("Maximized"); }
			public bool IsFilesViewNull() { return IsNull("FilesView"); }
			public bool IsLargeIconsNull() { return IsNull("LargeIcons"); }
			public bool IsLanguageListHeightNull() { return IsNull("LanguageListHeight"); }
			public bool IsFolderTreeWidthNull() { return IsNull("FolderTreeWidth"); }
			public bool IsFilesColumn0WidthNull() { return IsNull("FilesColumn0Width"); }
			public bool IsFilesColumn1WidthNull() { return IsNull("FilesColumn1Width"); }
			public bool IsFilesColumn2WidthNull() { return IsNull("FilesColumn2Width"); }
			public bool IsFilesColumn3WidthNull() { return IsNull("FilesColumn3Width"); }
			public bool IsFilesColumn4WidthNull() { return IsNull("FilesColumn4Width"); }
			public bool IsFilesColumn5WidthNull() { return IsNull("FilesColumn5Width"); }
			public bool IsFilesColumn6WidthNull() { return IsNull("FilesColumn6Width"); }
			public bool IsFilesColumn7WidthNull() { return IsNull("FilesColumn7Width"); }
			public bool IsFilesColumnOrderNull() { return IsNull("FilesColumnOrder"); }
			public bool IsLastTipNull() { return IsNull("LastTip"); }
			public bool IsShowTipsNull() { return IsNull("ShowTips"); }
			public bool IsLastRepositoryNull() { return IsNull("LastRepository"); }
			public bool IsLastUsernameNull() { return IsNull("LastUsername"); }
			public bool IsEMailNull() { return IsNull("EMail"); }
			public bool IsHTMLEditorLeftNull() { return IsNull("HTMLEditorLeft"); }
			public bool IsHTMLEditorTopNull() { return IsNull("HTMLEditorTop"); }
			public bool IsHTMLEditorWidthNull() { return IsNull("HTMLEditorWidth"); }
			public bool IsHTMLEditorHeightNull() { return IsNull("HTMLEditorHeight"); }
			public bool IsHTMLEditorMaximizedNull() { return IsNull("HTMLEditorMaximized"); }
			public bool IsHTMLEditorBackgroundSpellingCheckerEnabledNull() { return IsNull("HTMLEditorBackgroundSpellingCheckerEnabled"); }
			public bool IsUseWizardsNull() { return IsNull("UseWizards"); }
		}

		public class WebServiceDataTable : TypedTable
		{
			/// <summary>
			/// Two string columns; the table has no key, so several rows may share a Name.
			/// </summary>
			public WebServiceDataTable() : base("WebService", new string[] { "Name", "Url" }, new Type[] { typeof(string), typeof(string) }) { }

			/// <summary>
			/// Values are passed in column order, Name then Url, and Rows.Add builds a
			/// WebServiceRow from them through the override below.
			/// </summary>
			public void AddWebServiceRow(string AName, string AUrl) { Rows.Add(new object[] { AName, AUrl }); }
			protected override Type GetRowType() { return typeof(WebServiceRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder) { return new WebServiceRow(ABuilder); }
		}

		public class WebServiceRow : DataRow
		{
			internal WebServiceRow(DataRowBuilder ABuilder) : base(ABuilder) { }

			/// <summary>
			/// A null Name or Url throws InvalidCastException on read, and this row has no IsNull
			/// helpers, so callers test with the DataRow IsNull method.
			/// </summary>
			public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
			public string Url { get { return (string)this["Url"]; } set { this["Url"] = value; } }
		}

		public class DocumentEditorDataTable : TypedTable
		{
			/// <summary>
			/// Maps a document type to an editor, both strings; with no key, one document type may
			/// have several rows.
			/// </summary>
			public DocumentEditorDataTable() : base("DocumentEditor", new string[] { "DocumentType", "Editor" }, new Type[] { typeof(string), typeof(string) }) { }

			/// <summary>
			/// Values go in column order, DocumentType then Editor.
			/// </summary>
			public void AddDocumentEditorRow(string ADocumentType, string AEditor) { Rows.Add(new object[] { ADocumentType, AEditor }); }
			protected override Type GetRowType() { return typeof(DocumentEditorRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder ABuilder) { return new DocumentEditorRow(ABuilder); }
		}

		public class DocumentEditorRow : DataRow
		{
			internal DocumentEditorRow(DataRowBuilder ABuilder) : base(ABuilder) { }

			/// <summary>
			/// As in WebServiceRow, reading a null column throws InvalidCastException.
			/// </summary>
			public string DocumentType { get { return (string)this["DocumentType"]; } set { this["DocumentType"] = value; } }
			public string Editor { get { return (string)this["Editor"]; } set { this["Editor"] = value; } }
		}
	}
}
