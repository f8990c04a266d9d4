namespace Torrerix.IntraWeb.Studio {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()] 
    [global::System.ComponentModel.DesignerCategoryAttribute("code")] 
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Diagnostics.DebuggerStepThrough()]
    public class DSFiles : global::System.Data.DataSet {
        
        private FileDataTable tableFile;
        
        public DSFiles() {
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)] 
        public FileDataTable File {
            get {
                return this.tableFile;
            }
        }
        
        /// <summary>
        ///Creates and returns a clone of this instance.
        ///</summary>
        public override global::System.Data.DataSet Clone() {
            DSFiles cln = ((DSFiles)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            this.Reset();
            global::System.Data.DataSet ds = new global::System.Data.DataSet();
            ds.ReadXml(reader);
            if ((ds.Tables[string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2081573645))] != null)) {
                base.Tables.Add(new FileDataTable(ds.Tables[string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 618022779))]));
            }
            base.DataSetName = ds.DataSetName;
            base.Prefix = ds.Prefix;
            base.Namespace = ds.Namespace;
            base.Locale = ds.Locale;
            base.CaseSensitive = ds.CaseSensitive;
            base.EnforceConstraints = ds.EnforceConstraints;
            this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
            this.InitVars();
        }
        
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        internal void InitVars() {
            this.tableFile = ((FileDataTable)(base.Tables[string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 768885663))]));
            if ((this.tableFile != null)) {
                this.tableFile.InitVars();
            }
        }
        
        private void InitClass() {
            base.DataSetName = "DSFiles";
            base.Prefix = "";
            base.Namespace = "http://tempuri.org/DSFiles.xsd";
            base.Locale = new global::System.Globalization.CultureInfo(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 350706876)));
            base.CaseSensitive = false;
            base.EnforceConstraints = true;
            this.tableFile = new FileDataTable();
            base.Tables.Add(this.tableFile);
        }
        
        private bool ShouldSerializeFile() {
            return false;
        }
        
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        public delegate void FileRowChangeEventHandler(object sender, FileRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class FileDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnType;
            
            private global::System.Data.DataColumn columnTemplate;
            
            private global::System.Data.DataColumn columnTitle;
            
            private global::System.Data.DataColumn columnStyleSheet;
            
            private FileRowChangeEventHandler fileRowChangedHandler;
            
            private FileRowChangeEventHandler fileRowChangingHandler;
            
            private FileRowChangeEventHandler fileRowDeletedHandler;
            
            private FileRowChangeEventHandler fileRowDeletingHandler;
            
            internal FileDataTable() : 
                    base(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 836512443))) {
                this.InitClass();
            }
            
            internal FileDataTable(global::System.Data.DataTable table) : 
                    base(table.TableName) {
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    base.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }
            
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            internal global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            internal global::System.Data.DataColumn TypeColumn {
                get {
                    return this.columnType;
                }
            }
            
            internal global::System.Data.DataColumn TemplateColumn {
                get {
                    return this.columnTemplate;
                }
            }
            
            internal global::System.Data.DataColumn TitleColumn {
                get {
                    return this.columnTitle;
                }
            }
            
            internal global::System.Data.DataColumn StyleSheetColumn {
                get {
                    return this.columnStyleSheet;
                }
            }
            
            public FileRow this[int index] {
                get {
                    return ((FileRow)(this.Rows[index]));
                }
            }
            
            public event FileRowChangeEventHandler FileRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.fileRowChangedHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Combine(this.fileRowChangedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.fileRowChangedHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Remove(this.fileRowChangedHandler, value)));
                }
            }
            
            public event FileRowChangeEventHandler FileRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.fileRowChangingHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Combine(this.fileRowChangingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.fileRowChangingHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Remove(this.fileRowChangingHandler, value)));
                }
            }
            
            public event FileRowChangeEventHandler FileRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.fileRowDeletedHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Combine(this.fileRowDeletedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.fileRowDeletedHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Remove(this.fileRowDeletedHandler, value)));
                }
            }
            
            public event FileRowChangeEventHandler FileRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.fileRowDeletingHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Combine(this.fileRowDeletingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.fileRowDeletingHandler = ((FileRowChangeEventHandler)(global::System.Delegate.Remove(this.fileRowDeletingHandler, value)));
                }
            }
            
            public void AddFileRow(FileRow row) {
                this.Rows.Add(row);
            }
            
            public FileRow AddFileRow(string Name, string Type, string Template, string Title, string StyleSheet) {
                FileRow rowFileRow = ((FileRow)(this.NewRow()));
                rowFileRow.ItemArray = new object[] {
                        Name,
                        Type,
                        Template,
                        Title,
                        StyleSheet};
                this.Rows.Add(rowFileRow);
                return rowFileRow;
            }
            
            public global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                FileDataTable cln = ((FileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new FileDataTable();
            }
            
            internal void InitVars() {
                this.columnName = base.Columns[string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 790391155))];
                this.columnType = base.Columns[string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 109908467))];
                this.columnTemplate = base.Columns[string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 757594969))];
                this.columnTitle = base.Columns["Title"];
                this.columnStyleSheet = base.Columns["StyleSheet"];
            }
            
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 227782216)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnType = new global::System.Data.DataColumn(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 563754681)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnTemplate = new global::System.Data.DataColumn(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2063589866)), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTemplate);
                this.columnTitle = new global::System.Data.DataColumn("Title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTitle);
                this.columnStyleSheet = new global::System.Data.DataColumn("StyleSheet", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStyleSheet);
            }
            
            public FileRow NewFileRow() {
                return ((FileRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FileRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(FileRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.fileRowChangedHandler != null)) {
                    this.fileRowChangedHandler(this, new FileRowChangeEvent(((FileRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.fileRowChangingHandler != null)) {
                    this.fileRowChangingHandler(this, new FileRowChangeEvent(((FileRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.fileRowDeletedHandler != null)) {
                    this.fileRowDeletedHandler(this, new FileRowChangeEvent(((FileRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fileRowDeletingHandler != null)) {
                    this.fileRowDeletingHandler(this, new FileRowChangeEvent(((FileRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveFileRow(FileRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class FileRow : global::System.Data.DataRow {
            
            private FileDataTable tableFile;
            
            internal FileRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFile = ((FileDataTable)(this.Table));
            }
            
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFile.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 875416449)), e);
                    }
                }
                set {
                    this[this.tableFile.NameColumn] = value;
                }
            }
            
            public string Type {
                get {
                    try {
                        return ((string)(this[this.tableFile.TypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 73440110)), e);
                    }
                }
                set {
                    this[this.tableFile.TypeColumn] = value;
                }
            }
            
            public string Template {
                get {
                    try {
                        return ((string)(this[this.tableFile.TemplateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 142942827)), e);
                    }
                }
                set {
                    this[this.tableFile.TemplateColumn] = value;
                }
            }
            
            public string Title {
                get {
                    try {
                        return ((string)(this[this.tableFile.TitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 125992397)), e);
                    }
                }
                set {
                    this[this.tableFile.TitleColumn] = value;
                }
            }
            
            public string StyleSheet {
                get {
                    try {
                        return ((string)(this[this.tableFile.StyleSheetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(string.Intern(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1434423145)), e);
                    }
                }
                set {
                    this[this.tableFile.StyleSheetColumn] = value;
                }
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableFile.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableFile.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTypeNull() {
                return this.IsNull(this.tableFile.TypeColumn);
            }
            
            public void SetTypeNull() {
                this[this.tableFile.TypeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTemplateNull() {
                return this.IsNull(this.tableFile.TemplateColumn);
            }
            
            public void SetTemplateNull() {
                this[this.tableFile.TemplateColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTitleNull() {
                return this.IsNull(this.tableFile.TitleColumn);
            }
            
            public void SetTitleNull() {
                this[this.tableFile.TitleColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStyleSheetNull() {
                return this.IsNull(this.tableFile.StyleSheetColumn);
            }
            
            public void SetStyleSheetNull() {
                this[this.tableFile.StyleSheetColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class FileRowChangeEvent : global::System.EventArgs {
            
            private FileRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public FileRowChangeEvent(FileRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public FileRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
