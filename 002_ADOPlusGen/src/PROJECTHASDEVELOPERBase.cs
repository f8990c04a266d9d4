/*
 * Reads and writes rows of the PROJECTHASDEVELOPER table on top of the TableReader base. Key
 * lookups call SelectByKey and then Read, which steps the base reader. CreateCurrentRow copies the
 * current FbDataReader record into a typed Row and passes it through Validate before it becomes
 * the current row. Insert and Update build their SQL from the Row's IsModified flags, so only
 * columns assigned since the row was created or loaded are sent. Each Row keeps per-column null
 * and modified flags in two ColBitArray instances that its property setters and the IsNull indexer
 * keep in step.
 */
namespace ADOPlusGen
{
	using System.Text;
	using System.Collections;
	using FirebirdSql.Data.FirebirdClient;
	using ADOPlus;
	using Torrerix.Core;

	public class PROJECTHASDEVELOPERBase : TableReader
	{
		/// <summary>
		/// Each value is both a column's position in FieldList, and so its reader ordinal, and its
		/// bit index in ColBitArray, so the order must match FieldList.
		/// </summary>
		public enum ColIdx : int { 
			// Columns
			PROJECTHASDEV_ID = 0
			, DEVELOPER_ID = 1
			, PROJECT_ID = 2
			, ISPROJECTADMIN = 3
		};
	
		protected PROJECTHASDEVELOPERBase( DBConnection aConnection ) : base( aConnection ) { }

		public override string KeyFieldName
		{ get { return "PROJECTHASDEV_ID"; } }
				
		public override string EntityName
		{ get { return "PROJECTHASDEVELOPER"; } }

		/// <summary>
		/// Reading through to the end builds every row through CreateCurrentRow, so every row
		/// passes through Validate.
		/// </summary>
		public void Verify( DBConnection aDB ) { while( Read() != null ) ; }

		// Row By Key methods
		public static Row RowByKey( DBConnection aConnection, int aKeyValue )
		{ using (PROJECTHASDEVELOPERBase h = new PROJECTHASDEVELOPERBase( aConnection )) return h.ByKey(aKeyValue); }

		/// <summary>
		/// Each static overload creates its own reader inside a using block. The returned Row keeps
		/// copies of the column values, so it stays usable after that reader is disposed.
		/// </summary>
		public static Row RowByKey( DBConnection aConnection, int aKeyValue, bool aMustExist )
		{ using (PROJECTHASDEVELOPERBase h = new PROJECTHASDEVELOPERBase( aConnection )) return h.ByKey(aKeyValue, aMustExist); }

		public Row ByKey( int aKeyValue )
		{ SelectByKey(aKeyValue); return( Read() ); }

		public Row ByKey( int aKeyValue, bool aMustExist )
		{
			// When the row must exist, the message uses the runtime type name, so a subclass
			// reports its own name.
			if ( aMustExist ) return ByKey( aKeyValue, GetType().Name + " not found" );
			else return ByKey( aKeyValue );
		}
		
		public Row ByKey( int aKeyValue, string aMsg )
		{
			SelectByKey(aKeyValue);
			Row R = Read();
			// For key 42 the error text is aMsg followed by "(42)", raised when Read gives back
			// null.
			exception.e.IfNull( R, aMsg + "(" + aKeyValue + ")" );
			return R;
		}		

		protected void DoValidate( Row aRow )
		{
			// Validate	
			try { Validate( aRow ); }
			catch( EFailedRowValidation e ) { EFailedRowValidation.e.Throw( e.Message + "\nPROJECTHASDEVELOPER (" + aRow.Key + ")\n" ); }
		}
		
		/// <summary>
		/// Default hook accepts every row; subclasses override it to reject rows on read, insert
		/// and update.
		/// </summary>
		public virtual void Validate ( Row aRow ) {}

		protected override string FieldList {
			get {
				// The order must match ColIdx, because Row(FbDataReader) reads ordinals 0 to 3 by
				// position.
				return "\"PROJECTHASDEV_ID\", \"DEVELOPER_ID\", \"PROJECT_ID\", \"ISPROJECTADMIN\"";
			}
		}

		protected override void CreateCurrentRow () {
			Row R = new Row( _Reader );
			// Validation runs before assignment, so if it throws, _CurrentRow still holds the
			// previous row.
			DoValidate( R );
			_CurrentRow = R;
		}

		/// <summary>
		/// Hides the base Read so that callers get the typed Row.
		/// </summary>
		public new Row Read()
		{ base.Next(); return (Row)_CurrentRow; }

		public void Insert ( Row aRow ) {
			this.DoValidate( aRow );
			// Only modified columns are listed. Each column name and each placeholder ends with ",
			// ", and the last two characters are cut off. For example, with only DEVELOPER_ID and
			// PROJECT_ID set, the SQL becomes (`DEVELOPER_ID`, `PROJECT_ID`) VALUES
			// (@PDEVELOPER_ID, @PPROJECT_ID).
			StringBuilder L_SQL = new StringBuilder("INSERT INTO `PROJECTHASDEVELOPER` (");
			if ( aRow.IsModified[ColIdx.PROJECTHASDEV_ID] ) L_SQL.Append("`PROJECTHASDEV_ID`, ");
			if ( aRow.IsModified[ColIdx.DEVELOPER_ID] ) L_SQL.Append("`DEVELOPER_ID`, ");
			if ( aRow.IsModified[ColIdx.PROJECT_ID] ) L_SQL.Append("`PROJECT_ID`, ");
			if ( aRow.IsModified[ColIdx.ISPROJECTADMIN] ) L_SQL.Append("`ISPROJECTADMIN`, ");
			L_SQL.Length = L_SQL.Length - 2;
			L_SQL.Append(") VALUES (");
			if ( aRow.IsModified[ColIdx.PROJECTHASDEV_ID] ) L_SQL.Append("@PPROJECTHASDEV_ID, ");
			if ( aRow.IsModified[ColIdx.DEVELOPER_ID] ) L_SQL.Append("@PDEVELOPER_ID, ");
			if ( aRow.IsModified[ColIdx.PROJECT_ID] ) L_SQL.Append("@PPROJECT_ID, ");
			if ( aRow.IsModified[ColIdx.ISPROJECTADMIN] ) L_SQL.Append("@PISPROJECTADMIN, ");
			L_SQL.Length = L_SQL.Length - 2;
			L_SQL.Append( ")" );
			FbCommand L_Cmd = Connection.PrepareQuery( L_SQL.ToString() );
			using (FbCommand L_C = L_Cmd) {
				if ( aRow.IsModified[ColIdx.PROJECTHASDEV_ID] ) {
					// A column flagged null is sent as a null parameter value rather than the
					// field's default of 0.
					L_C.Parameters.Add("@PPROJECTHASDEV_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECTHASDEV_ID] ? null : (object)aRow.PROJECTHASDEV_ID;
				}
				if ( aRow.IsModified[ColIdx.DEVELOPER_ID] ) {
					L_C.Parameters.Add("@PDEVELOPER_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEVELOPER_ID] ? null : (object)aRow.DEVELOPER_ID;
				}
				if ( aRow.IsModified[ColIdx.PROJECT_ID] ) {
					L_C.Parameters.Add("@PPROJECT_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECT_ID] ? null : (object)aRow.PROJECT_ID;
				}
				if ( aRow.IsModified[ColIdx.ISPROJECTADMIN] ) {
					L_C.Parameters.Add("@PISPROJECTADMIN", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISPROJECTADMIN] ? null : (object)aRow.ISPROJECTADMIN;
				}
				Connection.Execute(L_C, 1);
			}
		}

		public void Update ( Row aRow ) {
			this.DoValidate( aRow );
			// A row with no modified flags causes no database call.
			if ( aRow.IsRowModified() ) {
				StringBuilder L_SQL = new StringBuilder( "UPDATE `PROJECTHASDEVELOPER` SET " );
				// The key column is never placed in the SET list; it only selects the row in the
				// where clause.
				if ( aRow.IsModified[ColIdx.DEVELOPER_ID] ) L_SQL.Append("`DEVELOPER_ID`=@PDEVELOPER_ID, ");
				if ( aRow.IsModified[ColIdx.PROJECT_ID] ) L_SQL.Append("`PROJECT_ID`=@PPROJECT_ID, ");
				if ( aRow.IsModified[ColIdx.ISPROJECTADMIN] ) L_SQL.Append("`ISPROJECTADMIN`=@PISPROJECTADMIN, ");
				// If only the key was modified, nothing is left to set, so the method returns
				// without executing anything.
				if (L_SQL.ToString().EndsWith(" SET ")) return;
				L_SQL.Length = L_SQL.Length - 2;
				L_SQL.Append(" where `PROJECTHASDEV_ID`=" + aRow.PROJECTHASDEV_ID);
				FbCommand L_Cmd = Connection.PrepareQuery( L_SQL.ToString() );
				using (FbCommand L_C = L_Cmd)
				{
{
					FbParameterCollection parM= L_C.Parameters;
					if ( aRow.IsModified[ColIdx.PROJECTHASDEV_ID] )
						parM.Add("@PPROJECTHASDEV_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECTHASDEV_ID] ? null : (object)aRow.PROJECTHASDEV_ID;
				}
					if ( aRow.IsModified[ColIdx.DEVELOPER_ID] )
						L_C.Parameters.Add("@PDEVELOPER_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEVELOPER_ID] ? null : (object)aRow.DEVELOPER_ID;
					if ( aRow.IsModified[ColIdx.PROJECT_ID] )
						L_C.Parameters.Add("@PPROJECT_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECT_ID] ? null : (object)aRow.PROJECT_ID;
					if ( aRow.IsModified[ColIdx.ISPROJECTADMIN] ) {
						L_C.Parameters.Add("@PISPROJECTADMIN", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISPROJECTADMIN] ? null : (object)aRow.ISPROJECTADMIN;
					}
					Connection.Execute(L_C, 1);
				}
			}
		}

		/// <summary>
		/// Collects the rows from the reader's current position to the end, stopping at the first
		/// null from Read.
		/// </summary>
		public override ArrayList AsArrayList() {
			ArrayList result = new ArrayList();
			Row r;
			while ((r = this.Read()) != null) result.Add(r);
			return result;
		}

		public Hashtable AsHashtable() { return AsHashtable( ColIdx.PROJECTHASDEV_ID); }

		/// <summary>
		/// Only the first row for a key is kept when the chosen column repeats a value
		/// within the result set.
		/// </summary>
		public Hashtable AsHashtable(ColIdx aColIdx) {
			Hashtable result = new Hashtable();
			Row r;
			while ((r = this.Read()) != null) if (!result.ContainsKey(r[aColIdx])) result.Add(r[aColIdx], r);
			return result;
		}

		public new class Row : ADOPlus.Reader.Row {
			/// <summary>
			/// FieldSize holds a maximum length per column. Only the string column, index 3, is
			/// given one (1). The others stay 0 and are never checked.
			/// </summary>
			public static int[] FieldSize = new int[4];

			static Row() {
				FieldSize[3] = 1;}


			// Null flags
			protected ColBitArray _IsNull;
			public ColBitArray IsNull { get { return _IsNull; } }

			// Modified flags
			protected ColBitArray _IsModified;
			public ColBitArray IsModified { get { return _IsModified; } }

			// Private fields
			private int _PROJECTHASDEV_ID = default(int);
			private int _DEVELOPER_ID = default(int);
			private int _PROJECT_ID = default(int);
			private string _ISPROJECTADMIN = "";

			public Row()
			{
				// IsNull is bound to this row, so flipping a null flag resets the value and marks
				// the column modified. IsModified gets no row, so setting it cannot call back into
				// the row.
				_IsNull = new ColBitArray(this, 4); _IsNull.Reset(true);
				_IsModified = new ColBitArray(null, 4);
			}

			public Row(FbDataReader pReader) : this()
			{
				// The assignment inside the condition stores the null flag first, and the setter
				// runs only for non-null columns.
				if ( !(_IsNull[ColIdx.PROJECTHASDEV_ID] = pReader.IsDBNull(0)) ) PROJECTHASDEV_ID = (int)pReader[0];
				if ( !(_IsNull[ColIdx.DEVELOPER_ID] = pReader.IsDBNull(1)) ) DEVELOPER_ID = (int)pReader[1];
				if ( !(_IsNull[ColIdx.PROJECT_ID] = pReader.IsDBNull(2)) ) PROJECT_ID = (int)pReader[2];
				if ( !(_IsNull[ColIdx.ISPROJECTADMIN] = pReader.IsDBNull(3)) ) ISPROJECTADMIN = (string)pReader[3];
				// The setters above marked every loaded column as modified, so the flags are
				// cleared to make a freshly read row count as unchanged.
				_IsModified.Reset(false);
			}

			public bool IsRowModified() {
				return !_IsModified.AreAll(false);
			}

			public int Key {
				get { return PROJECTHASDEV_ID; }
				set { PROJECTHASDEV_ID = value; }
			}

			public int PROJECTHASDEV_ID
			{
				get { return _PROJECTHASDEV_ID; }
				// A write counts as a change when the value differs or the column was null. On a
				// new row, setting 0 still marks the column, because it starts out null.
				set { if ( _PROJECTHASDEV_ID != value ||  _IsNull[ColIdx.PROJECTHASDEV_ID] ) { _PROJECTHASDEV_ID = value; _IsNull[ColIdx.PROJECTHASDEV_ID] = false; _IsModified[ColIdx.PROJECTHASDEV_ID] = true; } }
			}
			public int DEVELOPER_ID
			{
				get { return _DEVELOPER_ID; }
				set { if ( _DEVELOPER_ID != value ||  _IsNull[ColIdx.DEVELOPER_ID] ) { _DEVELOPER_ID = value; _IsNull[ColIdx.DEVELOPER_ID] = false; _IsModified[ColIdx.DEVELOPER_ID] = true; } }
			}
			public int PROJECT_ID
			{
				get { return _PROJECT_ID; }
				set { if ( _PROJECT_ID != value ||  _IsNull[ColIdx.PROJECT_ID] ) { _PROJECT_ID = value; _IsNull[ColIdx.PROJECT_ID] = false; _IsModified[ColIdx.PROJECT_ID] = true; } }
			}
			public string ISPROJECTADMIN
			{
				get { return _ISPROJECTADMIN; }
				// Values longer than FieldSize[3] are rejected before assignment; for example,
				// "YN" has length 2, which exceeds 1, so it throws.
				set { exception.e.IfTrue( value.Length > FieldSize[3], "Value exceeds maximum length.\nReader: PROJECTHASDEVELOPER\nColumn: ISPROJECTADMIN\nValue: " + value + "\n" );
				 if ( _ISPROJECTADMIN != value ||  _IsNull[ColIdx.ISPROJECTADMIN] ) { _ISPROJECTADMIN = value; _IsNull[ColIdx.ISPROJECTADMIN] = false; _IsModified[ColIdx.ISPROJECTADMIN] = true; } }
			}

			/// <summary>
			/// Called by ColBitArray when a column becomes null, so that the stored value returns
			/// to its default.
			/// </summary>
			protected void Reset( ColIdx aColIdx )
			{
				switch( aColIdx )
				{
					case ColIdx.PROJECTHASDEV_ID: _PROJECTHASDEV_ID = default(int); break;
					case ColIdx.DEVELOPER_ID: _DEVELOPER_ID = default(int); break;
					case ColIdx.PROJECT_ID: _PROJECT_ID = default(int); break;
					case ColIdx.ISPROJECTADMIN: _ISPROJECTADMIN = ""; break;
				};
			}

			public object this[ ColIdx aColIdx ] {
				get {
					switch( aColIdx ) {
							case ColIdx.PROJECTHASDEV_ID: return PROJECTHASDEV_ID;
							case ColIdx.DEVELOPER_ID: return DEVELOPER_ID;
							case ColIdx.PROJECT_ID: return PROJECT_ID;
							case ColIdx.ISPROJECTADMIN: return ISPROJECTADMIN;
							// Only values outside ColIdx reach this branch.
							default: exception.e.Throw("Unknown column."); break;
					}
					return null;
				}
				set {
					switch( aColIdx ) {
							// The casts unbox, so a value of the wrong type throws
							// InvalidCastException before the property setter runs.
							case ColIdx.PROJECTHASDEV_ID: PROJECTHASDEV_ID = (int)value; break;
							case ColIdx.DEVELOPER_ID: DEVELOPER_ID = (int)value; break;
							case ColIdx.PROJECT_ID: PROJECT_ID = (int)value; break;
							case ColIdx.ISPROJECTADMIN: ISPROJECTADMIN = (string)value; break;
						default: exception.e.Throw("Unknown column."); break;
					}
				}
			}

			public class ColBitArray : BoolArray
			{
				private Row _Row;

				public ColBitArray( Row aRow, int aSize ) : base( aSize )
				{ _Row = aRow; }

				public bool this[ ColIdx aCol ]
				{
					get { return this._BitArray[(int)aCol]; }
					set {
						// The setter acts only on a real change. For a row-bound array, setting
						// true on a loaded DEVELOPER_ID of 5 resets it to 0 and marks it modified,
						// so Update then sends null.
						if ( this._BitArray[(int)aCol] != value )
						{
							if (_Row != null) { if ( value ) _Row.Reset(aCol); _Row.IsModified[aCol] = true; }
							_BitArray[(int)aCol] = value;
						}
					}
				}
			}
		}
	}
}
