/*
 * Holds a fixed schema of one issue-priority table with three columns, plus a typed row class,
 * typed row-change events and an event-args class that carries a row and its action. A new set
 * builds its schema through InitClass. A deserialized set rebuilds the schema from a string in the
 * serialization info, or falls back to InitClass, and then loads the row data. After anything that
 * replaces tables, InitVars re-reads the cached table reference and its column references. Those
 * paths are Clone, ReadXmlSerializable, the deserialization path and removal from the Tables or
 * Relations collections. The typed row properties read columns through those cached references, so
 * they only work once InitVars has bound them to the current table.
 */
namespace Torrerix.IntraWeb.Studio.com.torrerix.apps {
    using System;
    using System.Data;
    using System.Xml;
    using System.Runtime.Serialization;
    
    
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Diagnostics.DebuggerStepThrough()]
    public partial class IssuePriorityDS : DataSet {
        /// <summary>
        /// Cached typed table, re-read by InitVars. It becomes null when no table named
        /// "IssuePriority" is present, for example after Reset or after deserializing a schema
        /// without that table.
        /// </summary>
        private IssuePriorityDataTable lIssuePriority;

        /// <summary>
        /// Builds the default schema before subscribing, so the table added in InitClass raises no
        /// SchemaChanged call. The same handler watches both Tables and Relations, so removing
        /// either kind of item re-runs InitVars.
        /// </summary>
        public IssuePriorityDS() {
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
        }
        
        /// <summary>
        /// Deserialization constructor. The key passed to GetValue is built at run time by
        /// interning a concatenation of literal strings. SerializationInfo.GetValue throws
        /// SerializationException when no entry has that name, so only a stored null value reaches
        /// the InitClass fallback.
        /// </summary>
        protected IssuePriorityDS(SerializationInfo info, StreamingContext context) {
            System.Runtime.Serialization.SerializationInfo l1 = info;
            string l2 = string.Intern(("ޥﲬׁ퐶ꫪȦƳ." + ("ޥﲬׁ퐶ꫪȦƳ." + "实体")));
            System.Type l3 = typeof(string);
            
            string l4 = ((string)(l1.GetValue(l2, l3)));

            // A non-null entry is parsed as an XML schema only, without rows, into a scratch
            // DataSet that supplies both the table definition and the set-level settings.
            if ((l4 != null)) {
                DataSet l5 = new DataSet();
                
                DataSet l6 = l5;
                
                l6.ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(l4)));

                if ((l5.Tables["IssuePriority"] != null)) {
                    DataSet l8 = l5;
                    // The typed copy constructor takes only table-level settings from the scratch
                    // table and no columns. The columns arrive through the Merge below.
                    this.Tables.Add(new IssuePriorityDataTable(l8.Tables["IssuePriority"]));
                }
                
                DataSet l9 = l5;
                
                // The set-level properties are copied one by one so the rebuilt set matches the
                // serialized one rather than the InitClass defaults.
                this.DataSetName = l9.DataSetName;
                
                DataSet l10 = l5;
                
                this.Prefix = l10.Prefix;
                
                DataSet l11 = l5;
                
                this.Namespace = l11.Namespace;
                
                DataSet l12 = l5;
                
                this.Locale = l12.Locale;
                
                DataSet l13 = l5;
                
                this.CaseSensitive = l13.CaseSensitive;
                
                DataSet l14 = l5;
                
                this.EnforceConstraints = l14.EnforceConstraints;
                
                DataSet l15 = l5;
                
                // With preserveChanges false and MissingSchemaAction.Add, Merge adds the scratch
                // schema's columns and constraints to the typed table, matched by table name. Any
                // other tables in the schema come in as plain DataTables.
                this.Merge(l15, false, System.Data.MissingSchemaAction.Add);
                
                // The column objects exist only after the Merge, so the cached table and column
                // references are refreshed here, before any row data is loaded.
                this.InitVars();
            }
            else {
                this.InitClass();
            }
            // Loads the serialized row data into the schema built above, so it must run after both
            // branches. The handler is attached afterwards, so the additions made during
            // construction never reach SchemaChanged.
            this.GetSerializationData(info, context);

            System.ComponentModel.CollectionChangeEventHandler l17 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);

            this.Tables.CollectionChanged += l17;

            this.Relations.CollectionChanged += l17;
        }
        
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(false)]
        public IssuePriorityDataTable IssuePriority {
            // Returns the cached reference without a lookup. It can be null, as described for the
            // field.
            get {
                return this.lIssuePriority;
            }
        }
        
        /// <summary>
        /// The base Clone builds a new instance of this type and gives it its own copied tables.
        /// InitVars points the clone's cached field at the clone's table rather than leaving it
        /// unset or stale.
        /// </summary>
        public override DataSet Clone() {
            IssuePriorityDS l16;

            l16 = ((IssuePriorityDS)(base.Clone()));

            l16.InitVars();

            return l16;
        }
        
        /// <summary>
        /// Returning false reports the Tables collection as not needing persistence, because this
        /// class defines the table set itself.
        /// </summary>
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        /// <summary>
        /// Returning false does the same for the Relations collection.
        /// </summary>
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        /// <summary>
        /// Reset empties the set, and the removals go through SchemaChanged, which clears the
        /// cached field. ReadXml then reads the schema and rows into a scratch DataSet. Settings
        /// and content are copied in as in the deserialization constructor, so the Merge here
        /// brings rows as well as columns.
        /// </summary>
        protected override void ReadXmlSerializable(XmlReader reader) {
            XmlReader l52 = reader;

            this.Reset();

            DataSet l16 = new DataSet();
            
            DataSet l17 = l16;
            
            l17.ReadXml(l52);

            if ((l16.Tables["IssuePriority"] != null)) {
                this.Tables.Add(new IssuePriorityDataTable(l16.Tables["IssuePriority"]));
            }
            
            this.DataSetName = l16.DataSetName;

            this.Prefix = l16.Prefix;

            this.Namespace = l16.Namespace;

            this.Locale = l16.Locale;

            this.CaseSensitive = l16.CaseSensitive;

            this.EnforceConstraints = l16.EnforceConstraints;

            DataSet l43;
            
            l43 = l16;
            
            this.Merge(l43, false, System.Data.MissingSchemaAction.Add);
            
            this.InitVars();
        }
        
        /// <summary>
        /// Writes this set's schema to an in-memory stream and parses it back as an XmlSchema
        /// object.
        /// </summary>
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream l47 = new System.IO.MemoryStream();
            
            System.IO.Stream l48;
            
            l48 = l47;
            
            this.WriteXmlSchema(new XmlTextWriter(l48, null));
            
            System.IO.Stream l50;

            l50 = l47;

            // The writer leaves the stream positioned at its end. Rewinding to zero lets the
            // reader start from the first byte.
            l50.Position = 0;

            return System.Xml.Schema.XmlSchema.Read(new XmlTextReader(l47), null);
        }
        
        /// <summary>
        /// Looks up the table by name rather than keeping the instance it created, because Merge,
        /// Clone or Reset may have replaced it. A missing table gives null. A table of that name
        /// that is not the typed class makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars() {
            this.lIssuePriority = ((IssuePriorityDataTable)(base.Tables["IssuePriority"]));
			if ((this.lIssuePriority != null)) {
                this.lIssuePriority.InitVars();
            }
        }
        
        /// <summary>
        /// Sets the default schema for a newly constructed set: a case-insensitive set with
        /// constraints enforced and one freshly created typed table.
        /// </summary>
        private void InitClass() {
            this.DataSetName = "IssuePriorityDS";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/IssuePriorityDS.xsd";
            // The culture name is built at run time from interned literal strings. The CultureInfo
            // constructor throws when the resulting name is not a culture the platform knows.
            this.Locale = new System.Globalization.CultureInfo(string.Intern(("ޥﲬׁ퐶ꫪȦƳ." + ("้祈ﲊꧩᠭ푰堲." + "zh-CN"))));
            this.CaseSensitive = false;
            this.EnforceConstraints = true;
            this.lIssuePriority = new IssuePriorityDataTable();
            base.Tables.Add(this.lIssuePriority);
        }
        
        /// <summary>
        /// Follows the ShouldSerialize&lt;Property&gt; naming convention of the component model for
        /// the IssuePriority property. Returning false marks the property as not needing
        /// persistence.
        /// </summary>
        private bool ShouldSerializeIssuePriority() {
            return false;
        }
        
        /// <summary>
        /// Acts only on removals. Additions are not handled here, which is why every path that adds
        /// tables calls InitVars itself.
        /// </summary>
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        public partial class IssuePriorityDataTable : DataTable, System.Collections.IEnumerable {
            /// <summary>
            /// Column references set by the table's InitVars. They are null until it runs, and
            /// every typed row property reads through them.
            /// </summary>
            private DataColumn mIssuePriorityID;

            private DataColumn mName;

            private DataColumn mCode;

            /// <summary>
            /// Backing delegates for the four typed events. Each OnRow* override invokes its
            /// delegate only when it is non-null.
            /// </summary>
            private IssuePriorityRowChangeEventHandler mIssuePriorityRowChanged;

            private IssuePriorityRowChangeEventHandler mIssuePriorityRowChanging;

            private IssuePriorityRowChangeEventHandler mIssuePriorityRowDeleted;

            private IssuePriorityRowChangeEventHandler mIssuePriorityRowDeleting;

            /// <summary>
            /// Used by the set's InitClass and by CreateInstance. The table is always named
            /// "IssuePriority", the name InitVars looks up.
            /// </summary>
            internal IssuePriorityDataTable() : 
					base("IssuePriority") {
            				this.InitClass();
			}
            
            /// <summary>
            /// Copies table-level settings from a schema table. Case sensitivity, locale and
            /// namespace are set only where they differ from the source's DataSet, so otherwise the
            /// table inherits them from the set it joins. The source must belong to a DataSet,
            /// because table.DataSet is dereferenced. Columns and rows are not copied.
            /// </summary>
            internal IssuePriorityDataTable(DataTable table) : 
					base(table.TableName) {
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    base.CaseSensitive = table.CaseSensitive;
                }

                DataTable l12 = table;

                // Locales are compared by their ToString form, that is, by culture name, not by
                // object reference.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    base.Locale = l12.Locale;
                }

                if ((table.Namespace != table.DataSet.Namespace)) {
                    base.Namespace = table.Namespace;
                }

                DataTable l18 = table;

                base.Prefix = l18.Prefix;

                DataTable l20 = table;

                base.MinimumCapacity = l20.MinimumCapacity;

                base.DisplayExpression = table.DisplayExpression;
            }
            
            [System.ComponentModel.Browsable(false)]
            public int Count {
                // Counts every row in the Rows collection, including rows marked Deleted that have
                // not yet been accepted.
                get {
                    return this.Rows.Count;
                }
            }
            
            internal DataColumn IssuePriorityIDColumn {
                get {
                    return this.mIssuePriorityID;
                }
            }
            
            internal DataColumn NameColumn {
                get {
                    return this.mName;
                }
            }
            
            internal DataColumn CodeColumn {
                get {
                    return this.mCode;
                }
            }
            
            public IssuePriorityRow this[int index] {
                // Indexes by position in Rows. An index outside 0..Count-1 throws from the Rows
                // indexer.
                get {
                    return ((IssuePriorityRow)(this.Rows[index]));
                }
            }
            
            public event IssuePriorityRowChangeEventHandler IssuePriorityRowChanged {
                // Subscriptions are combined or removed while holding a lock on the table
                // instance, so concurrent add/remove calls don't lose handlers.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
						lock(this){
                    				this.mIssuePriorityRowChanged = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Combine(this.mIssuePriorityRowChanged, value)));
                		}
					}
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
						lock(this){
                    				this.mIssuePriorityRowChanged = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Remove(this.mIssuePriorityRowChanged, value)));
                		}
					}
            }
            
            public event IssuePriorityRowChangeEventHandler IssuePriorityRowChanging {
                // Same locking pattern as the Changed event, applied to the Changing delegate.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
						lock(this){
                    				this.mIssuePriorityRowChanging = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Combine(this.mIssuePriorityRowChanging, value)));
                		}
					}
				
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
						lock(this){
                    				this.mIssuePriorityRowChanging = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Remove(this.mIssuePriorityRowChanging, value)));
                			}
				}
            }
            
            public event IssuePriorityRowChangeEventHandler IssuePriorityRowDeleted {
                // Same locking pattern, applied to the Deleted delegate.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
						lock(this){
                    				this.mIssuePriorityRowDeleted = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Combine(this.mIssuePriorityRowDeleted, value)));
						}
                			}
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
						lock(this){
                    				this.mIssuePriorityRowDeleted = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Remove(this.mIssuePriorityRowDeleted, value)));
                		}
					}
            }
            
            public event IssuePriorityRowChangeEventHandler IssuePriorityRowDeleting {
                // Same locking pattern, applied to the Deleting delegate.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
						lock(this){
                    this.mIssuePriorityRowDeleting = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Combine(this.mIssuePriorityRowDeleting, value)));
                		}
					}
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
						lock(this){
                    				this.mIssuePriorityRowDeleting = ((IssuePriorityRowChangeEventHandler)(System.Delegate.Remove(this.mIssuePriorityRowDeleting, value)));
                			}
					}
            }
            
            /// <summary>
            /// The row must have been created by this table, for example through
            /// NewIssuePriorityRow, and not already added. Rows.Add rejects rows that are attached
            /// elsewhere or already in the collection.
            /// </summary>
            public void AddIssuePriorityRow(IssuePriorityRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates a row, fills it and adds it in one step. ItemArray assigns by column
            /// position, so the three values land in columns 0, 1 and 2 in that order. For example,
            /// (3, "High", "H") becomes ItemArray {3, "High", "H"}, which is correct only if the
            /// schema's columns are in the order ID, name, code.
            /// </summary>
            public IssuePriorityRow AddIssuePriorityRow(int IssuePriorityID, string Name, string Code) {
                DataRow l21 = this.NewRow();

                IssuePriorityRow l28;

                l28 = ((IssuePriorityRow)(l21));

                IssuePriorityRow l31 = l28;
                
                object[] l23 = new object[3];
                
                object[] l25;
                
                object[] l26;
                
                object l30 = IssuePriorityID;
                
                int l29 = 0;
                
                l23[l29] = l30;
                
                l25 = l23;
                
                object[] l27 = l25;
                
                l27[1] = Name;
                
                l26 = l27;
                
                object[] l32 = l26;
                
                l32[2] = Code;
                
                l31.ItemArray = l32;
                
                // Adding the row raises the Changing and then the Changed notifications with
                // action Add, which also reach the typed events.
                this.Rows.Add(l28);
                
				return l28;
            }
            
            public System.Collections.IEnumerator GetEnumerator() {
                // Enumerates the Rows collection, so each item is a DataRow typed as object. Rows
                // the caller adds or removes during enumeration affect the underlying collection.
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base clone copies the columns into a new instance from CreateInstance. InitVars
            /// then binds the clone's column fields to its own columns rather than leaving them
            /// null.
            /// </summary>
            public override DataTable Clone() {
                IssuePriorityDataTable cln = ((IssuePriorityDataTable)(base.Clone()));

                cln.InitVars();

                return cln;
            }
            
            /// <summary>
            /// Lets the base Clone and Copy produce this typed table instead of a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance() {
                return new IssuePriorityDataTable();
            }
            
            /// <summary>
            /// Columns are found by exact name. A name absent from the schema leaves its field
            /// null, and the row property that uses it then fails with ArgumentNullException from
            /// the DataRow indexer. The second key is built at run time from interned literal
            /// strings.
            /// </summary>
            internal void InitVars() {
                this.mIssuePriorityID = base.Columns["IssuePriorityID"];
                
                this.mName = base.Columns[string.Intern(("ޥﲬׁ퐶ꫪȦƳ." + ("้祈ﲊꧩᠭ푰堲." + "名称")))];
                
                this.mCode = base.Columns["Code"];
            }
            
            public IssuePriorityRow NewIssuePriorityRow() {
                // The new row is detached and holds column defaults. It joins the table only
                // through AddIssuePriorityRow or Rows.Add.
                return ((IssuePriorityRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes NewRow create IssuePriorityRow instances, which is why the casts in
            /// NewIssuePriorityRow, the indexer and the event overrides succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new IssuePriorityRow(builder);
            }
            
            /// <summary>
            /// Reports the typed row class to the base table, which uses it when it needs the row
            /// type.
            /// </summary>
            protected override System.Type GetRowType() {
                return typeof(IssuePriorityRow);
            }
            
            /// <summary>
            /// The base handler runs first, so plain RowChanged subscribers see each change before
            /// typed subscribers. The same args are then re-wrapped with the row cast to the typed
            /// class.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                DataRowChangeEventArgs l25 = e;

                base.OnRowChanged(l25);

                if ((this.mIssuePriorityRowChanged != null)) {
                    DataRowChangeEventArgs l27 = e;
                    
                    DataRow l28 = l27.Row;
                    
                    DataRowChangeEventArgs l29 = e;
                    
                    this.mIssuePriorityRowChanged(this, new IssuePriorityRowChangeEvent(((IssuePriorityRow)(l28)), l29.Action));
                }
            }
            
            /// <summary>
            /// Same ordering for the Changing notification. An exception thrown by a typed handler
            /// propagates out of the change that raised it.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                DataRowChangeEventArgs l28 = e;
                
                base.OnRowChanging(l28);

                if ((this.mIssuePriorityRowChanging != null)) {
                    DataRowChangeEventArgs l30 = e;
                    
                    DataRow l31 = l30.Row;
                    
                    DataRowChangeEventArgs l32 = e;
                    
                    this.mIssuePriorityRowChanging(this, new IssuePriorityRowChangeEvent(((IssuePriorityRow)(l31)), l32.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row is marked deleted. The typed wrapper passes along the row and the
            /// action reported by the base event.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                DataRowChangeEventArgs l35 = e;
                
                base.OnRowDeleted(l35);

                if ((this.mIssuePriorityRowDeleted != null)) {
                    DataRowChangeEventArgs l37 = e;
                    
                    DataRow l38 = l37.Row;
                    
                    DataRowChangeEventArgs l39 = e;
                    
                    this.mIssuePriorityRowDeleted(this, new IssuePriorityRowChangeEvent(((IssuePriorityRow)(l38)), l39.Action));
                }
            }
            
            /// <summary>
            /// Raised before a row is deleted, with the base handler first and the typed handler
            /// second.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                DataRowChangeEventArgs l42 = e;
                
                base.OnRowDeleting(l42);

                if ((this.mIssuePriorityRowDeleting != null)) {
                    DataRowChangeEventArgs l44 = e;
                    
                    DataRow l45 = l44.Row;
                    
                    DataRowChangeEventArgs l46 = e;
                    
                    this.mIssuePriorityRowDeleting(this, new IssuePriorityRowChangeEvent(((IssuePriorityRow)(l45)), l46.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and detaches it at once.
            /// </summary>
            public void RemoveIssuePriorityRow(IssuePriorityRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        /// Typed row whose properties read and write the current row version through the owning
        /// table's cached column references.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class IssuePriorityRow : DataRow {
            /// <summary>
            /// Owning table, captured once at construction from the builder, so the row keeps using
            /// that table's column references.
            /// </summary>
            private IssuePriorityDataTable tableIssuePriority;

            /// <summary>
            /// Only the table's NewRowFromBuilder calls this, so base.Table is always an
            /// IssuePriorityDataTable and the cast holds.
            /// </summary>
            internal IssuePriorityRow(DataRowBuilder rb) : 
					base(rb) {
                this.tableIssuePriority = ((IssuePriorityDataTable)(base.Table));
            }
            
            public int IssuePriorityID {
                get {
                    // A DBNull value fails the cast to int with InvalidCastException, which is
                    // rethrown as StrongTypingException. Callers should check
                    // IsIssuePriorityIDNull first.
                    try {
                        DataRow l4 = this;

                        return ((int)(l4[this.tableIssuePriority.IssuePriorityIDColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        // The message is built at run time from interned literal strings, and the
                        // original exception is kept as the inner exception.
                        throw new StrongTypingException(string.Intern(("ޥﲬׁ퐶ꫪȦƳ." + ("้祈ﲊꧩᠭ푰堲." + "Cannot get value because it is DBNull.")))
									, e);
                    }
                }
                set {
                    // Assigning through the indexer raises the Changing and Changed notifications
                    // and is checked against the column's type and constraints.
                    this[this.tableIssuePriority.IssuePriorityIDColumn] = value;
                }
            }
            
            public string Name {
                get {
                    // The cast to string also throws InvalidCastException on DBNull, so a null
                    // name surfaces as StrongTypingException rather than as a null reference.
                    try {
                        DataRow l6 = this;

                        return ((string)(l6[this.tableIssuePriority.NameColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException(string.Intern(("ޥﲬׁ퐶ꫪȦƳ." + ("้祈ﲊꧩᠭ푰堲." + "Cannot get value because it is DBNull.")))
									, e);
                    }
                }
                set {
                    this[this.tableIssuePriority.NameColumn] = value;
                }
            }
            
            public string Code {
                get {
                    // Same DBNull behaviour as Name; use IsCodeNull to test first.
                    try {
                        DataRow l8 = this;

                        return ((string)(l8[this.tableIssuePriority.CodeColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException(string.Intern(("ޥﲬׁ퐶ꫪȦƳ." + ("้祈ﲊꧩᠭ푰堲." + "Cannot get value because it is DBNull.")))
									, e);
                    }
                }
                set {
                    this[this.tableIssuePriority.CodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Tests the current value for DBNull without any cast, so it never throws
            /// StrongTypingException.
            /// </summary>
            public bool IsIssuePriorityIDNull() {
                DataRow l10 = this;

                return l10.IsNull(this.tableIssuePriority.IssuePriorityIDColumn);
            }
            
            public void SetIssuePriorityIDNull() {
                // Stores DBNull. This is rejected when the column disallows nulls.
                this[this.tableIssuePriority.IssuePriorityIDColumn] = System.Convert.DBNull;
            }
            
            public bool IsNameNull() {
				// Null test used before reading Name.
				return this.IsNull(this.tableIssuePriority.NameColumn);
            }
            
            public void SetNameNull() {
                // Stores DBNull in the name column, subject to the column's null rule.
                this[this.tableIssuePriority.NameColumn] = System.Convert.DBNull;
            }
            
            public bool IsCodeNull() {
				// Null test used before reading Code.
				return this.IsNull(this.tableIssuePriority.CodeColumn);
            }
            
            public void SetCodeNull() {
                // Stores DBNull in the code column, subject to the column's null rule.
                this[this.tableIssuePriority.CodeColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// Event payload for the four typed table events, pairing the typed row with the
        /// DataRowAction that triggered the event.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class IssuePriorityRowChangeEvent : EventArgs {
            private IssuePriorityRow eventRow;

            private System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores both values as given. The table's overrides always pass the row from the base
            /// event, cast to the typed class.
            /// </summary>
            public IssuePriorityRowChangeEvent(IssuePriorityRow row, System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public IssuePriorityRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Handler signature for the typed events. The sender is the table that raised the event.
        /// </summary>
        public delegate void IssuePriorityRowChangeEventHandler(object sender, IssuePriorityRowChangeEvent e);
    }
}
