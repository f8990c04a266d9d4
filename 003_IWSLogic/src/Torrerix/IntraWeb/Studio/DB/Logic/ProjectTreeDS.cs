/*
 * Holds one project's tree in memory as a typed ADO.NET DataSet of five tables: folders,
 * documents, document items, languages and deployment locations. Each table class builds its
 * columns in InitClass and re-links its typed column fields in InitVars after a clone. Each row
 * class reads and writes its columns through those fields, and every getter passes through Value,
 * so a DBNull column throws StrongTypingException instead of casting. Each table has a primary-key
 * unique constraint on its ID column, constraints are enforced, and Merge matches rows by that ID.
 * No DataRelation links the tables, so ID columns that refer across tables are plain integers.
 */
namespace Torrerix.IntraWeb.Studio.DB.Logic {
    using System;
    using System.Data;

    /// <summary>
    /// Typed data set of one project's tree: Folder, Document, DocumentItem, Language and
    /// DeploymentLocation. Each table is keyed by its ID column, so Merge replaces a row that is
    /// already present.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectTreeDS : DataSet {
        /// <summary>
        /// Typed handles on the five tables held in Tables. InitClass creates them, and InitVars
        /// re-reads them by name after Clone.
        /// </summary>
        private FolderDataTable tableFolder;
        private DocumentDataTable tableDocument;
        private DocumentItemDataTable tableDocumentItem;
        private LanguageDataTable tableLanguage;
        private DeploymentLocationDataTable tableDeploymentLocation;

        /// <summary>
        /// Runs InitClass, so every new instance starts with all five tables already added and
        /// empty.
        /// </summary>
        public ProjectTreeDS() {
            this.InitClass();
        }

        /// <summary>
        /// Returns the cached field rather than doing a Tables lookup. It is null on a copy whose
        /// Tables holds no table named Folder.
        /// </summary>
        public FolderDataTable Folder {
            get { return this.tableFolder; }
        }

        public DocumentDataTable Document {
            get { return this.tableDocument; }
        }

        public DocumentItemDataTable DocumentItem {
            get { return this.tableDocumentItem; }
        }

        public LanguageDataTable Language {
            get { return this.tableLanguage; }
        }

        public DeploymentLocationDataTable DeploymentLocation {
            get { return this.tableDeploymentLocation; }
        }

        /// <summary>
        /// base.Clone copies the schema of all tables but none of the rows. InitVars then points
        /// the typed table fields at the copy's own Tables, so Folder and the rest address the
        /// tables the copy actually holds.
        /// </summary>
        public override DataSet Clone() {
            ProjectTreeDS cln = ((ProjectTreeDS)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        /// <summary>
        /// Looks up each table by the name given in its constructor. A table that is not found
        /// leaves its field null and its own InitVars is skipped, so renaming a table in one place
        /// breaks the lookup here.
        /// </summary>
        internal void InitVars() {
            this.tableFolder = ((FolderDataTable)(base.Tables["Folder"]));
            if ((this.tableFolder != null)) this.tableFolder.InitVars();
            this.tableDocument = ((DocumentDataTable)(base.Tables["Document"]));
            if ((this.tableDocument != null)) this.tableDocument.InitVars();
            this.tableDocumentItem = ((DocumentItemDataTable)(base.Tables["DocumentItem"]));
            if ((this.tableDocumentItem != null)) this.tableDocumentItem.InitVars();
            this.tableLanguage = ((LanguageDataTable)(base.Tables["Language"]));
            if ((this.tableLanguage != null)) this.tableLanguage.InitVars();
            this.tableDeploymentLocation = ((DeploymentLocationDataTable)(base.Tables["DeploymentLocation"]));
            if ((this.tableDeploymentLocation != null)) this.tableDeploymentLocation.InitVars();
        }

        /// <summary>
        /// Builds the schema once per instance. It names the set, sets its XML namespace, turns
        /// constraint checking on, and adds the five tables in a fixed order that becomes their
        /// index in Tables.
        /// </summary>
        private void InitClass() {
            this.DataSetName = "ProjectTreeDS";
            this.Namespace = "http://tempuri.org/ProjectTreeDS.xsd";
            // With constraints enforced, each table's unique key is checked as rows are added or
            // changed, and a duplicate ID throws ConstraintException.
            this.EnforceConstraints = true;
            this.tableFolder = new FolderDataTable();
            base.Tables.Add(this.tableFolder);
            this.tableDocument = new DocumentDataTable();
            base.Tables.Add(this.tableDocument);
            this.tableDocumentItem = new DocumentItemDataTable();
            base.Tables.Add(this.tableDocumentItem);
            this.tableLanguage = new LanguageDataTable();
            base.Tables.Add(this.tableLanguage);
            // DeploymentLocation is added last, at index 4 in Tables. No DataRelation is added
            // between the tables, so an ID in one table is never checked against another.
            this.tableDeploymentLocation = new DeploymentLocationDataTable();
            base.Tables.Add(this.tableDeploymentLocation);
        }
        /// <summary>The value of a typed column; a DBNull value cannot be read as one.</summary>
        internal static object Value(DataRow row, DataColumn column) {
            // Reads the current version of the column. For a row marked deleted, this indexer
            // throws DeletedRowInaccessibleException.
            object value = row[column];
            // DBNull has a single instance, so a reference comparison is enough. Every typed
            // getter passes through here before casting, so a NULL column never reaches the cast.
            if (value == DBNull.Value)
                throw new StrongTypingException("The value for column '" + column.ColumnName + "' in table '" + column.Table.TableName + "' is DBNull.", null);
            // Returns the boxed value. The caller's cast must match the column's DataType, for
            // example (int) for FolderID.
            return value;
        }

        /// <summary>
        /// Typed Folder table with thirteen columns and FolderID as its primary key. Enumerating it
        /// yields its rows as DataRow objects, which callers cast to FolderRow.
        /// </summary>
        public class FolderDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// Column handles set by InitClass on construction and re-read by InitVars after Clone.
            /// The FolderRow properties use them instead of looking columns up by name.
            /// </summary>
            private DataColumn columnFolderID;
            private DataColumn columnName;
            private DataColumn columnParentFolderID;
            private DataColumn columnDefaultTemplate;
            private DataColumn columnTitle;
            private DataColumn columnPublishRSS;
            private DataColumn columnRSSDocsToPublish;
            private DataColumn columnRSSStreamDescription;
            private DataColumn columnIndex;
            private DataColumn columnOrderSubfoldersByName;
            private DataColumn columnOrderFilesByName;
            private DataColumn columnExcludeFromIterators;
            private DataColumn columnDefaultLanguage;

            /// <summary>
            /// Passes the table name Folder, which ProjectTreeDS.InitVars uses to find this table
            /// again, then builds the columns.
            /// </summary>
            internal FolderDataTable() : base("Folder") {
                this.InitClass();
            }

            /// <summary>
            /// Same as Rows.Count. It includes rows marked deleted that are still waiting for
            /// AcceptChanges.
            /// </summary>
            public int Count {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// Internal accessors the FolderRow properties read through. Each returns whatever
            /// InitClass or InitVars last stored.
            /// </summary>
            internal DataColumn FolderIDColumn { get { return this.columnFolderID; } }
            internal DataColumn NameColumn { get { return this.columnName; } }
            internal DataColumn ParentFolderIDColumn { get { return this.columnParentFolderID; } }
            internal DataColumn DefaultTemplateColumn { get { return this.columnDefaultTemplate; } }
            internal DataColumn TitleColumn { get { return this.columnTitle; } }
            internal DataColumn PublishRSSColumn { get { return this.columnPublishRSS; } }
            internal DataColumn RSSDocsToPublishColumn { get { return this.columnRSSDocsToPublish; } }
            internal DataColumn RSSStreamDescriptionColumn { get { return this.columnRSSStreamDescription; } }
            internal DataColumn IndexColumn { get { return this.columnIndex; } }
            internal DataColumn OrderSubfoldersByNameColumn { get { return this.columnOrderSubfoldersByName; } }
            internal DataColumn OrderFilesByNameColumn { get { return this.columnOrderFilesByName; } }
            internal DataColumn ExcludeFromIteratorsColumn { get { return this.columnExcludeFromIterators; } }
            internal DataColumn DefaultLanguageColumn { get { return this.columnDefaultLanguage; } }

            /// <summary>
            /// Casts the row at that position. An index outside 0 to Count - 1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public FolderRow this[int index] {
                get { return ((FolderRow)(this.Rows[index])); }
            }

            /// <summary>
            /// Attaches a detached row made by NewFolderRow. A row that already belongs to this or
            /// another table makes Rows.Add throw ArgumentException.
            /// </summary>
            public void AddFolderRow(FolderRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Creates and adds a row in one call. The parameters are value types or strings, so
            /// this overload never leaves a bool or int column NULL, and a FolderID already present
            /// throws ConstraintException.
            /// </summary>
            public FolderRow AddFolderRow(int FolderID, string Name, int ParentFolderID, int DefaultTemplate, string Title, bool PublishRSS, int RSSDocsToPublish, string RSSStreamDescription, int Index, bool OrderSubfoldersByName, bool OrderFilesByName, bool ExcludeFromIterators, int DefaultLanguage) {
                FolderRow rowFolder = ((FolderRow)(this.NewRow()));
                // ItemArray assigns by position, so this order must match the column order in
                // InitClass. For example, FolderID goes to column 0 and DefaultLanguage to column
                // 12.
                rowFolder.ItemArray = new object[] {FolderID, Name, ParentFolderID, DefaultTemplate, Title, PublishRSS, RSSDocsToPublish, RSSStreamDescription, Index, OrderSubfoldersByName, OrderFilesByName, ExcludeFromIterators, DefaultLanguage};
                this.Rows.Add(rowFolder);
                return rowFolder;
            }

            /// <summary>
            /// Enumerates Rows directly, so foreach yields DataRow items in row order, including
            /// rows marked deleted.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// base.Clone builds the empty copy through CreateInstance and copies its columns and
            /// constraints. InitVars then re-reads the column fields by name, so FolderRow
            /// properties address the copy's columns.
            /// </summary>
            public override DataTable Clone() {
                FolderDataTable cln = ((FolderDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable's own Clone and Copy produce a FolderDataTable, which the cast in
            /// Clone relies on.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new FolderDataTable();
            }

            /// <summary>
            /// Finds each column by the name given in InitClass. The collection returns null for an
            /// unknown name, leaving that field null.
            /// </summary>
            internal void InitVars() {
                this.columnFolderID = base.Columns["FolderID"];
                this.columnName = base.Columns["Name"];
                this.columnParentFolderID = base.Columns["ParentFolderID"];
                this.columnDefaultTemplate = base.Columns["DefaultTemplate"];
                this.columnTitle = base.Columns["Title"];
                this.columnPublishRSS = base.Columns["PublishRSS"];
                this.columnRSSDocsToPublish = base.Columns["RSSDocsToPublish"];
                this.columnRSSStreamDescription = base.Columns["RSSStreamDescription"];
                this.columnIndex = base.Columns["Index"];
                this.columnOrderSubfoldersByName = base.Columns["OrderSubfoldersByName"];
                this.columnOrderFilesByName = base.Columns["OrderFilesByName"];
                this.columnExcludeFromIterators = base.Columns["ExcludeFromIterators"];
                this.columnDefaultLanguage = base.Columns["DefaultLanguage"];
            }

            /// <summary>
            /// Defines the schema: thirteen columns added in the order ItemArray uses, each mapped
            /// as an XML element, followed by the key on FolderID.
            /// </summary>
            private void InitClass() {
                this.columnFolderID = new DataColumn("FolderID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnFolderID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnParentFolderID = new DataColumn("ParentFolderID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnParentFolderID);
                this.columnDefaultTemplate = new DataColumn("DefaultTemplate", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDefaultTemplate);
                this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTitle);
                // PublishRSS is a bool column. A new row holds DBNull here until it is set, and
                // IsPublishRSSNull tells the two cases apart.
                this.columnPublishRSS = new DataColumn("PublishRSS", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnPublishRSS);
                this.columnRSSDocsToPublish = new DataColumn("RSSDocsToPublish", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnRSSDocsToPublish);
                this.columnRSSStreamDescription = new DataColumn("RSSStreamDescription", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRSSStreamDescription);
                this.columnIndex = new DataColumn("Index", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIndex);
                this.columnOrderSubfoldersByName = new DataColumn("OrderSubfoldersByName", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnOrderSubfoldersByName);
                this.columnOrderFilesByName = new DataColumn("OrderFilesByName", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnOrderFilesByName);
                this.columnExcludeFromIterators = new DataColumn("ExcludeFromIterators", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnExcludeFromIterators);
                this.columnDefaultLanguage = new DataColumn("DefaultLanguage", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDefaultLanguage);
                // The final true makes this unique constraint the primary key. PrimaryKey becomes
                // FolderID, Rows.Find works by FolderID, and Merge updates a row with the same
                // FolderID instead of adding a second one.
                this.Constraints.Add(new UniqueConstraint("FolderKey1", new DataColumn[] {this.columnFolderID}, true));
                // A NULL FolderID is refused: adding a row without one throws
                // NoNullAllowedException.
                this.columnFolderID.AllowDBNull = false;
            }

            /// <summary>
            /// Returns a detached FolderRow with every column DBNull. It joins the table only
            /// through AddFolderRow or Rows.Add.
            /// </summary>
            public FolderRow NewFolderRow() {
                return ((FolderRow)(this.NewRow()));
            }

            /// <summary>
            /// Called by NewRow to create each row, which is why NewRow's result can be cast to
            /// FolderRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FolderRow(builder);
            }

            /// <summary>
            /// Reports FolderRow as the row type, so row arrays the table creates, such as Select
            /// results, hold FolderRow objects.
            /// </summary>
            protected override Type GetRowType() {
                return typeof(FolderRow);
            }

            /// <summary>
            /// Rows.Remove takes the row out of the table outright instead of marking it deleted,
            /// so no deletion is left for a later update to send.
            /// </summary>
            public void RemoveFolderRow(FolderRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Typed access to one Folder row. Each getter throws StrongTypingException on a NULL
        /// column, so test optional columns with their IsNull method first.
        /// </summary>
        public class FolderRow : DataRow {
            private FolderDataTable tableFolder;

            /// <summary>
            /// Caches the owning table as a FolderDataTable, so the properties reach its column
            /// handles without a cast each time.
            /// </summary>
            internal FolderRow(DataRowBuilder rb) : base(rb) {
                this.tableFolder = ((FolderDataTable)(this.Table));
            }

            /// <summary>
            /// FolderID is the primary key. Setting it on an attached row to a value another row
            /// already has throws ConstraintException.
            /// </summary>
            public int FolderID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableFolder.FolderIDColumn))); }
                set { this[this.tableFolder.FolderIDColumn] = value; }
            }

            /// <summary>
            /// A NULL Name makes this getter throw rather than return null. Test it with the
            /// inherited IsNull("Name") before reading.
            /// </summary>
            public string Name {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableFolder.NameColumn))); }
                set { this[this.tableFolder.NameColumn] = value; }
            }

            /// <summary>
            /// ParentFolderID is a plain int; nothing in this set checks that it names an existing
            /// FolderID.
            /// </summary>
            public int ParentFolderID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableFolder.ParentFolderIDColumn))); }
                set { this[this.tableFolder.ParentFolderIDColumn] = value; }
            }

            public int DefaultTemplate {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableFolder.DefaultTemplateColumn))); }
                set { this[this.tableFolder.DefaultTemplateColumn] = value; }
            }

            /// <summary>
            /// Title may be NULL. Call IsTitleNull before reading, since this getter throws
            /// StrongTypingException on DBNull.
            /// </summary>
            public string Title {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableFolder.TitleColumn))); }
                set { this[this.tableFolder.TitleColumn] = value; }
            }

            /// <summary>
            /// Unboxes to bool: a row added with PublishRSS true reads back true, while a DBNull
            /// value throws before the cast.
            /// </summary>
            public bool PublishRSS {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableFolder.PublishRSSColumn))); }
                set { this[this.tableFolder.PublishRSSColumn] = value; }
            }

            /// <summary>
            /// RSSDocsToPublish is an int that may be NULL. Check IsRSSDocsToPublishNull before
            /// reading it.
            /// </summary>
            public int RSSDocsToPublish {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableFolder.RSSDocsToPublishColumn))); }
                set { this[this.tableFolder.RSSDocsToPublishColumn] = value; }
            }

            public string RSSStreamDescription {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableFolder.RSSStreamDescriptionColumn))); }
                set { this[this.tableFolder.RSSStreamDescriptionColumn] = value; }
            }

            public int Index {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableFolder.IndexColumn))); }
                set { this[this.tableFolder.IndexColumn] = value; }
            }

            public bool OrderSubfoldersByName {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableFolder.OrderSubfoldersByNameColumn))); }
                set { this[this.tableFolder.OrderSubfoldersByNameColumn] = value; }
            }

            public bool OrderFilesByName {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableFolder.OrderFilesByNameColumn))); }
                set { this[this.tableFolder.OrderFilesByNameColumn] = value; }
            }

            public bool ExcludeFromIterators {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableFolder.ExcludeFromIteratorsColumn))); }
                set { this[this.tableFolder.ExcludeFromIteratorsColumn] = value; }
            }

            /// <summary>
            /// DefaultLanguage is read as an int; this set keeps no link from it to the Language
            /// table.
            /// </summary>
            public int DefaultLanguage {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableFolder.DefaultLanguageColumn))); }
                set { this[this.tableFolder.DefaultLanguageColumn] = value; }
            }

            /// <summary>
            /// Each IsXNull method returns true when its column holds DBNull, which is the case
            /// where the matching getter throws.
            /// </summary>
            public bool IsTitleNull() {
                return this.IsNull(this.tableFolder.TitleColumn);
            }

            public bool IsPublishRSSNull() {
                return this.IsNull(this.tableFolder.PublishRSSColumn);
            }

            public bool IsRSSDocsToPublishNull() {
                return this.IsNull(this.tableFolder.RSSDocsToPublishColumn);
            }

            public bool IsRSSStreamDescriptionNull() {
                return this.IsNull(this.tableFolder.RSSStreamDescriptionColumn);
            }

            /// <summary>
            /// ExcludeFromIterators can still be NULL for rows made with NewFolderRow and left
            /// unset, or for rows brought in by Merge, even though AddFolderRow always gives it a
            /// value.
            /// </summary>
            public bool IsExcludeFromIteratorsNull() {
                return this.IsNull(this.tableFolder.ExcludeFromIteratorsColumn);
            }
        }

        /// <summary>
        /// Typed Document table with fourteen columns keyed by DocumentID. It follows the same
        /// build, clone and row-creation pattern as the Folder table.
        /// </summary>
        public class DocumentDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// Column handles used by DocumentRow. InitVars re-reads them whenever the table is
            /// cloned.
            /// </summary>
            private DataColumn columnDocumentID;
            private DataColumn columnFolderID;
            private DataColumn columnName;
            private DataColumn columnUniqueRef;
            private DataColumn columnDocumentType;
            private DataColumn columnDefaultDocItemID;
            private DataColumn columnShortDescription;
            private DataColumn columnTemplate;
            private DataColumn columnIndex;
            private DataColumn columnShouldBeDeployed;
            private DataColumn columnIncludeInRSSFeed;
            private DataColumn columnProjectID;
            private DataColumn columnCSS;
            private DataColumn columnDefaultLanguage;

            /// <summary>
            /// The name Document is what ProjectTreeDS.InitVars uses to find this table.
            /// </summary>
            internal DocumentDataTable() : base("Document") {
                this.InitClass();
            }

            /// <summary>
            /// Counts every row in Rows, including deleted rows not yet accepted.
            /// </summary>
            public int Count {
                get { return this.Rows.Count; }
            }

            internal DataColumn DocumentIDColumn { get { return this.columnDocumentID; } }
            internal DataColumn FolderIDColumn { get { return this.columnFolderID; } }
            internal DataColumn NameColumn { get { return this.columnName; } }
            internal DataColumn UniqueRefColumn { get { return this.columnUniqueRef; } }
            internal DataColumn DocumentTypeColumn { get { return this.columnDocumentType; } }
            internal DataColumn DefaultDocItemIDColumn { get { return this.columnDefaultDocItemID; } }
            internal DataColumn ShortDescriptionColumn { get { return this.columnShortDescription; } }
            internal DataColumn TemplateColumn { get { return this.columnTemplate; } }
            internal DataColumn IndexColumn { get { return this.columnIndex; } }
            internal DataColumn ShouldBeDeployedColumn { get { return this.columnShouldBeDeployed; } }
            internal DataColumn IncludeInRSSFeedColumn { get { return this.columnIncludeInRSSFeed; } }
            internal DataColumn ProjectIDColumn { get { return this.columnProjectID; } }
            internal DataColumn CSSColumn { get { return this.columnCSS; } }
            internal DataColumn DefaultLanguageColumn { get { return this.columnDefaultLanguage; } }

            /// <summary>
            /// Typed view of the row at a position. An out-of-range position throws
            /// IndexOutOfRangeException.
            /// </summary>
            public DocumentRow this[int index] {
                get { return ((DocumentRow)(this.Rows[index])); }
            }

            /// <summary>
            /// The row must be detached and made by this table, for example through NewDocumentRow.
            /// </summary>
            public void AddDocumentRow(DocumentRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// The fourteen values map in order onto the fourteen columns. A DocumentID already in
            /// the table throws ConstraintException when the row is added.
            /// </summary>
            public DocumentRow AddDocumentRow(int DocumentID, int FolderID, string Name, string UniqueRef, int DocumentType, int DefaultDocItemID, string ShortDescription, int Template, int Index, bool ShouldBeDeployed, bool IncludeInRSSFeed, int ProjectID, int CSS, int DefaultLanguage) {
                DocumentRow rowDocument = ((DocumentRow)(this.NewRow()));
                // Position is all that matters here. Swapping FolderID and DocumentID would store
                // each in the other's column without any error, since both are ints.
                rowDocument.ItemArray = new object[] {DocumentID, FolderID, Name, UniqueRef, DocumentType, DefaultDocItemID, ShortDescription, Template, Index, ShouldBeDeployed, IncludeInRSSFeed, ProjectID, CSS, DefaultLanguage};
                this.Rows.Add(rowDocument);
                return rowDocument;
            }

            /// <summary>
            /// Yields the rows of Rows as DataRow objects; cast each one to DocumentRow.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Copies schema and constraints only. InitVars then relinks the column handles to the
            /// copy.
            /// </summary>
            public override DataTable Clone() {
                DocumentDataTable cln = ((DocumentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets DataTable.Clone and Copy create a DocumentDataTable, so the cast in Clone
            /// succeeds.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new DocumentDataTable();
            }

            /// <summary>
            /// Name-based lookup. A column renamed in InitClass must be renamed here too, or its
            /// handle becomes null.
            /// </summary>
            internal void InitVars() {
                this.columnDocumentID = base.Columns["DocumentID"];
                this.columnFolderID = base.Columns["FolderID"];
                this.columnName = base.Columns["Name"];
                this.columnUniqueRef = base.Columns["UniqueRef"];
                this.columnDocumentType = base.Columns["DocumentType"];
                this.columnDefaultDocItemID = base.Columns["DefaultDocItemID"];
                this.columnShortDescription = base.Columns["ShortDescription"];
                this.columnTemplate = base.Columns["Template"];
                this.columnIndex = base.Columns["Index"];
                this.columnShouldBeDeployed = base.Columns["ShouldBeDeployed"];
                this.columnIncludeInRSSFeed = base.Columns["IncludeInRSSFeed"];
                this.columnProjectID = base.Columns["ProjectID"];
                this.columnCSS = base.Columns["CSS"];
                this.columnDefaultLanguage = base.Columns["DefaultLanguage"];
            }

            /// <summary>
            /// The column order here is the ItemArray order AddDocumentRow depends on, with
            /// DocumentID as column 0 and DefaultLanguage as column 13.
            /// </summary>
            private void InitClass() {
                this.columnDocumentID = new DataColumn("DocumentID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDocumentID);
                this.columnFolderID = new DataColumn("FolderID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnFolderID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnUniqueRef = new DataColumn("UniqueRef", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnUniqueRef);
                this.columnDocumentType = new DataColumn("DocumentType", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDocumentType);
                this.columnDefaultDocItemID = new DataColumn("DefaultDocItemID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDefaultDocItemID);
                this.columnShortDescription = new DataColumn("ShortDescription", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnShortDescription);
                this.columnTemplate = new DataColumn("Template", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTemplate);
                this.columnIndex = new DataColumn("Index", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIndex);
                this.columnShouldBeDeployed = new DataColumn("ShouldBeDeployed", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnShouldBeDeployed);
                this.columnIncludeInRSSFeed = new DataColumn("IncludeInRSSFeed", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnIncludeInRSSFeed);
                this.columnProjectID = new DataColumn("ProjectID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnProjectID);
                this.columnCSS = new DataColumn("CSS", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCSS);
                this.columnDefaultLanguage = new DataColumn("DefaultLanguage", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDefaultLanguage);
                // Marks DocumentID as the primary key, so Merge matches incoming Document rows by
                // DocumentID and Rows.Find takes a DocumentID.
                this.Constraints.Add(new UniqueConstraint("DocumentKey1", new DataColumn[] {this.columnDocumentID}, true));
                // A row without a DocumentID is refused when it is added to the table.
                this.columnDocumentID.AllowDBNull = false;
            }

            /// <summary>
            /// New rows start with every column DBNull until set, so reading any property before
            /// setting it throws.
            /// </summary>
            public DocumentRow NewDocumentRow() {
                return ((DocumentRow)(this.NewRow()));
            }

            /// <summary>
            /// Used by NewRow, which makes its result a DocumentRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DocumentRow(builder);
            }

            /// <summary>
            /// Gives the element type for the row arrays the table builds.
            /// </summary>
            protected override Type GetRowType() {
                return typeof(DocumentRow);
            }

            /// <summary>
            /// Removes the row outright instead of marking it deleted.
            /// </summary>
            public void RemoveDocumentRow(DocumentRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Typed access to one Document row. Reading any column that holds DBNull throws
        /// StrongTypingException.
        /// </summary>
        public class DocumentRow : DataRow {
            private DocumentDataTable tableDocument;

            /// <summary>
            /// Caches the owning table as a DocumentDataTable for the column handles.
            /// </summary>
            internal DocumentRow(DataRowBuilder rb) : base(rb) {
                this.tableDocument = ((DocumentDataTable)(this.Table));
            }

            public int DocumentID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.DocumentIDColumn))); }
                set { this[this.tableDocument.DocumentIDColumn] = value; }
            }

            public int FolderID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.FolderIDColumn))); }
                set { this[this.tableDocument.FolderIDColumn] = value; }
            }

            public string Name {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDocument.NameColumn))); }
                set { this[this.tableDocument.NameColumn] = value; }
            }

            public string UniqueRef {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDocument.UniqueRefColumn))); }
                set { this[this.tableDocument.UniqueRefColumn] = value; }
            }

            public int DocumentType {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.DocumentTypeColumn))); }
                set { this[this.tableDocument.DocumentTypeColumn] = value; }
            }

            /// <summary>
            /// DefaultDocItemID is an int with no DataRelation to DocumentItem. A value with no
            /// matching DocumentItemID is accepted.
            /// </summary>
            public int DefaultDocItemID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.DefaultDocItemIDColumn))); }
                set { this[this.tableDocument.DefaultDocItemIDColumn] = value; }
            }

            public string ShortDescription {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDocument.ShortDescriptionColumn))); }
                set { this[this.tableDocument.ShortDescriptionColumn] = value; }
            }

            public int Template {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.TemplateColumn))); }
                set { this[this.tableDocument.TemplateColumn] = value; }
            }

            /// <summary>
            /// Index can be NULL; check IsIndexNull before reading it.
            /// </summary>
            public int Index {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.IndexColumn))); }
                set { this[this.tableDocument.IndexColumn] = value; }
            }

            public bool ShouldBeDeployed {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableDocument.ShouldBeDeployedColumn))); }
                set { this[this.tableDocument.ShouldBeDeployedColumn] = value; }
            }

            public bool IncludeInRSSFeed {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableDocument.IncludeInRSSFeedColumn))); }
                set { this[this.tableDocument.IncludeInRSSFeedColumn] = value; }
            }

            public int ProjectID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.ProjectIDColumn))); }
                set { this[this.tableDocument.ProjectIDColumn] = value; }
            }

            /// <summary>
            /// CSS can be NULL; check IsCSSNull before reading it.
            /// </summary>
            public int CSS {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.CSSColumn))); }
                set { this[this.tableDocument.CSSColumn] = value; }
            }

            public int DefaultLanguage {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocument.DefaultLanguageColumn))); }
                set { this[this.tableDocument.DefaultLanguageColumn] = value; }
            }

            /// <summary>
            /// True when Index holds DBNull, the case where its getter throws.
            /// </summary>
            public bool IsIndexNull() {
                return this.IsNull(this.tableDocument.IndexColumn);
            }

            public bool IsCSSNull() {
                return this.IsNull(this.tableDocument.CSSColumn);
            }
        }

        /// <summary>
        /// Typed DocumentItem table with nine columns. It is keyed by DocumentItemID, not by
        /// DocumentID, even though DocumentID comes first in column order.
        /// </summary>
        public class DocumentItemDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnDocumentID;
            private DataColumn columnDocumentItemID;
            private DataColumn columnTitle;
            private DataColumn columnLanguage;
            private DataColumn columnInSync;
            private DataColumn columnModified;
            private DataColumn columnSize;
            private DataColumn columnLockedBy;
            private DataColumn columnShortSummary;

            /// <summary>
            /// The name DocumentItem is what ProjectTreeDS.InitVars looks up.
            /// </summary>
            internal DocumentItemDataTable() : base("DocumentItem") {
                this.InitClass();
            }

            /// <summary>
            /// Rows.Count, including deleted rows not yet accepted.
            /// </summary>
            public int Count {
                get { return this.Rows.Count; }
            }

            internal DataColumn DocumentIDColumn { get { return this.columnDocumentID; } }
            internal DataColumn DocumentItemIDColumn { get { return this.columnDocumentItemID; } }
            internal DataColumn TitleColumn { get { return this.columnTitle; } }
            internal DataColumn LanguageColumn { get { return this.columnLanguage; } }
            internal DataColumn InSyncColumn { get { return this.columnInSync; } }
            internal DataColumn ModifiedColumn { get { return this.columnModified; } }
            internal DataColumn SizeColumn { get { return this.columnSize; } }
            internal DataColumn LockedByColumn { get { return this.columnLockedBy; } }
            internal DataColumn ShortSummaryColumn { get { return this.columnShortSummary; } }

            /// <summary>
            /// Typed row at a position. An out-of-range position throws IndexOutOfRangeException.
            /// </summary>
            public DocumentItemRow this[int index] {
                get { return ((DocumentItemRow)(this.Rows[index])); }
            }

            /// <summary>
            /// Takes a row made by NewDocumentItemRow and filled through the typed properties. An
            /// unset DocumentItemID makes the add throw NoNullAllowedException.
            /// </summary>
            public void AddDocumentItemRow(DocumentItemRow row) {
                this.Rows.Add(row);
            }

            /// <summary>
            /// Enumerates Rows, yielding DataRow items that callers cast to DocumentItemRow.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Schema-only copy; InitVars relinks the handles to the copy's columns.
            /// </summary>
            public override DataTable Clone() {
                DocumentItemDataTable cln = ((DocumentItemDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets DataTable.Clone and Copy create a DocumentItemDataTable.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new DocumentItemDataTable();
            }

            /// <summary>
            /// Finds the columns by the names set in InitClass.
            /// </summary>
            internal void InitVars() {
                this.columnDocumentID = base.Columns["DocumentID"];
                this.columnDocumentItemID = base.Columns["DocumentItemID"];
                this.columnTitle = base.Columns["Title"];
                this.columnLanguage = base.Columns["Language"];
                this.columnInSync = base.Columns["InSync"];
                this.columnModified = base.Columns["Modified"];
                this.columnSize = base.Columns["Size"];
                this.columnLockedBy = base.Columns["LockedBy"];
                this.columnShortSummary = base.Columns["ShortSummary"];
            }

            /// <summary>
            /// Modified is a DateTime column and InSync a bool, so both are stored as typed values
            /// rather than text.
            /// </summary>
            private void InitClass() {
                this.columnDocumentID = new DataColumn("DocumentID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDocumentID);
                this.columnDocumentItemID = new DataColumn("DocumentItemID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDocumentItemID);
                this.columnTitle = new DataColumn("Title", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTitle);
                this.columnLanguage = new DataColumn("Language", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLanguage);
                this.columnInSync = new DataColumn("InSync", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnInSync);
                this.columnModified = new DataColumn("Modified", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnModified);
                this.columnSize = new DataColumn("Size", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnSize);
                this.columnLockedBy = new DataColumn("LockedBy", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLockedBy);
                this.columnShortSummary = new DataColumn("ShortSummary", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnShortSummary);
                // DocumentItemID, column 1, is the primary key. Several items may share a
                // DocumentID, but the same DocumentItemID cannot appear twice.
                this.Constraints.Add(new UniqueConstraint("DocumentItemKey1", new DataColumn[] {this.columnDocumentItemID}, true));
                // A row without a DocumentItemID is refused when it is added.
                this.columnDocumentItemID.AllowDBNull = false;
            }

            /// <summary>
            /// New rows hold DBNull in every column until set.
            /// </summary>
            public DocumentItemRow NewDocumentItemRow() {
                return ((DocumentItemRow)(this.NewRow()));
            }

            /// <summary>
            /// Called by NewRow, so every row this table creates is a DocumentItemRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DocumentItemRow(builder);
            }

            /// <summary>
            /// Row type for the arrays the table builds.
            /// </summary>
            protected override Type GetRowType() {
                return typeof(DocumentItemRow);
            }

            /// <summary>
            /// Removes the row outright rather than marking it deleted.
            /// </summary>
            public void RemoveDocumentItemRow(DocumentItemRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Typed access to one DocumentItem row. Any getter throws StrongTypingException on DBNull.
        /// </summary>
        public class DocumentItemRow : DataRow {
            private DocumentItemDataTable tableDocumentItem;

            /// <summary>
            /// Caches the owning table as a DocumentItemDataTable.
            /// </summary>
            internal DocumentItemRow(DataRowBuilder rb) : base(rb) {
                this.tableDocumentItem = ((DocumentItemDataTable)(this.Table));
            }

            /// <summary>
            /// DocumentID is a plain int; nothing here checks it against the Document table.
            /// </summary>
            public int DocumentID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocumentItem.DocumentIDColumn))); }
                set { this[this.tableDocumentItem.DocumentIDColumn] = value; }
            }

            public int DocumentItemID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocumentItem.DocumentItemIDColumn))); }
                set { this[this.tableDocumentItem.DocumentItemIDColumn] = value; }
            }

            public string Title {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDocumentItem.TitleColumn))); }
                set { this[this.tableDocumentItem.TitleColumn] = value; }
            }

            public int Language {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocumentItem.LanguageColumn))); }
                set { this[this.tableDocumentItem.LanguageColumn] = value; }
            }

            /// <summary>
            /// InSync may be NULL; call IsInSyncNull before reading it.
            /// </summary>
            public bool InSync {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableDocumentItem.InSyncColumn))); }
                set { this[this.tableDocumentItem.InSyncColumn] = value; }
            }

            /// <summary>
            /// Modified unboxes to DateTime and throws on DBNull like every other getter.
            /// </summary>
            public System.DateTime Modified {
                get { return ((System.DateTime)(ProjectTreeDS.Value(this, this.tableDocumentItem.ModifiedColumn))); }
                set { this[this.tableDocumentItem.ModifiedColumn] = value; }
            }

            public int Size {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDocumentItem.SizeColumn))); }
                set { this[this.tableDocumentItem.SizeColumn] = value; }
            }

            /// <summary>
            /// LockedBy is text. A NULL raises an exception here rather than returning null, so
            /// test it with IsNull("LockedBy") first.
            /// </summary>
            public string LockedBy {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDocumentItem.LockedByColumn))); }
                set { this[this.tableDocumentItem.LockedByColumn] = value; }
            }

            public string ShortSummary {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDocumentItem.ShortSummaryColumn))); }
                set { this[this.tableDocumentItem.ShortSummaryColumn] = value; }
            }

            /// <summary>
            /// True when InSync holds DBNull.
            /// </summary>
            public bool IsInSyncNull() {
                return this.IsNull(this.tableDocumentItem.InSyncColumn);
            }
        }

        /// <summary>
        /// Typed Language table holding LanguageID, Name and ISOCode, keyed by LanguageID.
        /// </summary>
        public class LanguageDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnLanguageID;
            private DataColumn columnName;
            private DataColumn columnISOCode;

            /// <summary>
            /// Named Language so ProjectTreeDS.InitVars can find it.
            /// </summary>
            internal LanguageDataTable() : base("Language") {
                this.InitClass();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            internal DataColumn LanguageIDColumn { get { return this.columnLanguageID; } }
            internal DataColumn NameColumn { get { return this.columnName; } }
            internal DataColumn ISOCodeColumn { get { return this.columnISOCode; } }

            /// <summary>
            /// Typed row at a position. An out-of-range position throws IndexOutOfRangeException.
            /// </summary>
            public LanguageRow this[int index] {
                get { return ((LanguageRow)(this.Rows[index])); }
            }

            /// <summary>
            /// Takes a detached row made by NewLanguageRow.
            /// </summary>
            public void AddLanguageRow(LanguageRow row) {
                this.Rows.Add(row);
            }

            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Schema-only copy with its column handles relinked.
            /// </summary>
            public override DataTable Clone() {
                LanguageDataTable cln = ((LanguageDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets DataTable.Clone and Copy create a LanguageDataTable.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new LanguageDataTable();
            }

            /// <summary>
            /// Name-based handle lookup; an unknown name leaves the field null.
            /// </summary>
            internal void InitVars() {
                this.columnLanguageID = base.Columns["LanguageID"];
                this.columnName = base.Columns["Name"];
                this.columnISOCode = base.Columns["ISOCode"];
            }

            private void InitClass() {
                this.columnLanguageID = new DataColumn("LanguageID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnLanguageID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnISOCode = new DataColumn("ISOCode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnISOCode);
                // Primary key on LanguageID. A second row with the same LanguageID throws
                // ConstraintException, and Merge matches rows by this ID.
                this.Constraints.Add(new UniqueConstraint("LanguageKey1", new DataColumn[] {this.columnLanguageID}, true));
                this.columnLanguageID.AllowDBNull = false;
            }

            /// <summary>
            /// New rows hold DBNull in every column until set.
            /// </summary>
            public LanguageRow NewLanguageRow() {
                return ((LanguageRow)(this.NewRow()));
            }

            /// <summary>
            /// Used by NewRow so rows are LanguageRow objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new LanguageRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(LanguageRow);
            }
        }

        /// <summary>
        /// Typed Language row. Name and ISOCode throw on DBNull, so test them with DataRow.IsNull
        /// before reading.
        /// </summary>
        public class LanguageRow : DataRow {
            private LanguageDataTable tableLanguage;

            internal LanguageRow(DataRowBuilder rb) : base(rb) {
                this.tableLanguage = ((LanguageDataTable)(this.Table));
            }

            /// <summary>
            /// The key value. Setting it to another row's LanguageID throws ConstraintException
            /// once the row is in the table.
            /// </summary>
            public int LanguageID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableLanguage.LanguageIDColumn))); }
                set { this[this.tableLanguage.LanguageIDColumn] = value; }
            }

            public string Name {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableLanguage.NameColumn))); }
                set { this[this.tableLanguage.NameColumn] = value; }
            }

            public string ISOCode {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableLanguage.ISOCodeColumn))); }
                set { this[this.tableLanguage.ISOCodeColumn] = value; }
            }
        }

        /// <summary>
        /// Typed DeploymentLocation table with five columns, keyed by DeploymentLocationID.
        /// </summary>
        public class DeploymentLocationDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnDeploymentLocationID;
            private DataColumn columnName;
            private DataColumn columnDefault;
            private DataColumn columnProjectID;
            private DataColumn columnRootUrl;

            /// <summary>
            /// Named DeploymentLocation so ProjectTreeDS.InitVars can find it.
            /// </summary>
            internal DeploymentLocationDataTable() : base("DeploymentLocation") {
                this.InitClass();
            }

            public int Count {
                get { return this.Rows.Count; }
            }

            internal DataColumn DeploymentLocationIDColumn { get { return this.columnDeploymentLocationID; } }
            internal DataColumn NameColumn { get { return this.columnName; } }
            internal DataColumn DefaultColumn { get { return this.columnDefault; } }
            internal DataColumn ProjectIDColumn { get { return this.columnProjectID; } }
            internal DataColumn RootUrlColumn { get { return this.columnRootUrl; } }

            /// <summary>
            /// Typed row at a position. An out-of-range position throws IndexOutOfRangeException.
            /// </summary>
            public DeploymentLocationRow this[int index] {
                get { return ((DeploymentLocationRow)(this.Rows[index])); }
            }

            /// <summary>
            /// Takes a detached row made by NewDeploymentLocationRow.
            /// </summary>
            public void AddDeploymentLocationRow(DeploymentLocationRow row) {
                this.Rows.Add(row);
            }

            public System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Schema-only copy with its column handles relinked.
            /// </summary>
            public override DataTable Clone() {
                DeploymentLocationDataTable cln = ((DeploymentLocationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets DataTable.Clone and Copy create a DeploymentLocationDataTable.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new DeploymentLocationDataTable();
            }

            /// <summary>
            /// Name-based handle lookup; an unknown name leaves the field null.
            /// </summary>
            internal void InitVars() {
                this.columnDeploymentLocationID = base.Columns["DeploymentLocationID"];
                this.columnName = base.Columns["Name"];
                this.columnDefault = base.Columns["Default"];
                this.columnProjectID = base.Columns["ProjectID"];
                this.columnRootUrl = base.Columns["RootUrl"];
            }

            /// <summary>
            /// Default is a bool column. Nothing in the schema limits how many rows may hold true.
            /// </summary>
            private void InitClass() {
                this.columnDeploymentLocationID = new DataColumn("DeploymentLocationID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnDeploymentLocationID);
                this.columnName = new DataColumn("Name", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnDefault = new DataColumn("Default", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnDefault);
                this.columnProjectID = new DataColumn("ProjectID", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnProjectID);
                this.columnRootUrl = new DataColumn("RootUrl", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRootUrl);
                // Primary key on DeploymentLocationID. Duplicates throw ConstraintException, and
                // Merge matches rows by this ID.
                this.Constraints.Add(new UniqueConstraint("DeploymentLocationKey1", new DataColumn[] {this.columnDeploymentLocationID}, true));
                this.columnDeploymentLocationID.AllowDBNull = false;
            }

            /// <summary>
            /// New rows hold DBNull in every column until set.
            /// </summary>
            public DeploymentLocationRow NewDeploymentLocationRow() {
                return ((DeploymentLocationRow)(this.NewRow()));
            }

            /// <summary>
            /// Used by NewRow so rows are DeploymentLocationRow objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DeploymentLocationRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DeploymentLocationRow);
            }
        }

        /// <summary>
        /// Typed DeploymentLocation row. Each getter throws StrongTypingException on DBNull.
        /// </summary>
        public class DeploymentLocationRow : DataRow {
            private DeploymentLocationDataTable tableDeploymentLocation;

            internal DeploymentLocationRow(DataRowBuilder rb) : base(rb) {
                this.tableDeploymentLocation = ((DeploymentLocationDataTable)(this.Table));
            }

            public int DeploymentLocationID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDeploymentLocation.DeploymentLocationIDColumn))); }
                set { this[this.tableDeploymentLocation.DeploymentLocationIDColumn] = value; }
            }

            public string Name {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDeploymentLocation.NameColumn))); }
                set { this[this.tableDeploymentLocation.NameColumn] = value; }
            }

            /// <summary>
            /// Default unboxes to bool: a row whose Default is true reads back true, while an unset
            /// one throws.
            /// </summary>
            public bool Default {
                get { return ((bool)(ProjectTreeDS.Value(this, this.tableDeploymentLocation.DefaultColumn))); }
                set { this[this.tableDeploymentLocation.DefaultColumn] = value; }
            }

            /// <summary>
            /// ProjectID is a plain int; nothing in this set checks it against another table.
            /// </summary>
            public int ProjectID {
                get { return ((int)(ProjectTreeDS.Value(this, this.tableDeploymentLocation.ProjectIDColumn))); }
                set { this[this.tableDeploymentLocation.ProjectIDColumn] = value; }
            }

            /// <summary>
            /// RootUrl is stored exactly as given; nothing here checks its form.
            /// </summary>
            public string RootUrl {
                get { return ((string)(ProjectTreeDS.Value(this, this.tableDeploymentLocation.RootUrlColumn))); }
                set { this[this.tableDeploymentLocation.RootUrlColumn] = value; }
            }
        }
    }
}
