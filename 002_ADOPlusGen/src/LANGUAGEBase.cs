/*
 * Reads and writes rows of the LANGUAGE table through the TableReader base class and a Firebird
 * connection. A lookup such as SelectByKey starts a query, and Read then advances the base reader
 * with Next, which calls back into CreateCurrentRow to build a Row from the data reader and
 * validate it. Each Row keeps two ColBitArray flag sets, one for null columns and one for modified
 * columns, and the property setters keep both up to date. Insert and Update use the modified flags
 * to choose which columns appear in the SQL they generate. ColIdx values, FieldList order and the
 * Row constructor's reader ordinals all share the same column numbering.
 */
namespace ADOPlusGen
{
	using System.Text;
	using System.Collections;
	using Torrerix.Core;
	using ADOPlus;
	using FirebirdSql.Data.FirebirdClient;

	/// <summary>
	/// Base class for LANGUAGE. Use this class in your code to read or write into that table. 
	/// </summary>
	public class LANGUAGEBase : TableReader
	{
		/// <summary>
		/// Outside code gets an instance through a subclass or through the static RowByKey helpers,
		/// which dispose the instance after a single lookup.
		/// </summary>
		protected LANGUAGEBase( DBConnection aConnection ) : base( aConnection ) {}

        /// <summary>
        /// Name of key field.
        /// </summary>
        public override string KeyFieldName
        {
            get { return "LANGUAGE_ID"; }
        }
		
		/// <summary>
		/// Name of the entity.
		/// </summary>
        public override string EntityName
        {
            get { return "LANGUAGE"; }
        }

        /// <summary>
        /// Will try to read all rows in the table, so you can check if
        /// all rows complying with the exposed column constraints.
        /// If the query is constructed poorly this can be an expensive method call.
        /// </summary>
        public void Verify(DBConnection aDB)
        {
            // Each Read builds a Row and validates it in CreateCurrentRow, so this loop only
            // drives validation over every row and discards the rows themselves.
            while (Read() != null)
                ;
        }

        /// <summary>
        /// The returned Row copies its values out of the data reader in its constructor, so it
        /// stays usable after the using block disposes the reader.
        /// </summary>
        public static LANGUAGEBase.Row RowByKey(DBConnection aConnection, int aKeyValue)
        {
            using (LANGUAGEBase r = new LANGUAGEBase(aConnection))
                return r.ByKey(aKeyValue);
        }

        public static LANGUAGEBase.Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
        {
            using (LANGUAGEBase r = new LANGUAGEBase(aConnection))
                return r.ByKey( aKeyValue, aMustExist );
        }

        /// <summary>
        /// Will read current open table by its key. A null will be returned if key is not found.
        /// </summary>
        public LANGUAGEBase.Row ByKey(int aKeyValue)
        {
            // Only the first matching row is returned; a later Read on the same instance would
            // move past it.
            this.SelectByKey(aKeyValue);
            return Read();
        }

        /// <summary>
        /// Will read current open table by its key. A null will be returned if key is not found.
        /// If aMustExist is true, an exception will be thrown if a row is not found.
        /// </summary>
        public LANGUAGEBase.Row ByKey(int aKeyValue, bool aMustExist)
        {
            // The message is the runtime type name plus " not found", and the string overload
            // appends the key, so a subclass named X looking up key 7 gives "X not found (7)".
            if (aMustExist) return this.ByKey(aKeyValue, this.GetType().Name + " not found" );
            return this.ByKey(aKeyValue);
        }

        /// <summary>
        /// Will read current open table by its key. A valid exception with aMsg will be thrown if key is not found.
        /// </summary>
        public LANGUAGEBase.Row ByKey(int aKeyValue, string aMsg)
        {
            SelectByKey(aKeyValue);
            LANGUAGEBase.Row row = Read();
            // Passes the row and a message carrying the key to exception.e.IfNull; with aMsg "Lang
            // missing" and key 7 the text is "Lang missing (7)".
            exception.e.IfNull(row, aMsg + " (" + aKeyValue + ")");
            return row;
        }

        /// <summary>
        /// Wraps Validate so that an EFailedRowValidation message gains a line naming the table and
        /// key, e.g. "...\nLANGUAGE (3)\n", before it is passed to exception.e.Throw; other
        /// exception types pass through unchanged.
        /// </summary>
        protected void DoValidate(LANGUAGEBase.Row aRow)
        {
            try
            {
                Validate( aRow );
            }
            catch (EFailedRowValidation e)
            {
                exception.e.Throw(e.Message + "\nLANGUAGE (" + aRow.Key + ")\n");
            }
        }

        /// <summary>
        /// Implement this in your code to validate rows.
        /// </summary>
        public virtual void Validate(LANGUAGEBase.Row aRow)
        {
        }

        protected override string FieldList
        {
            // Column order here fixes the reader ordinals 0 to 3 used by Row(FbDataReader) and
            // must match ColIdx; reordering one means reordering all three.
            get {	return "\"LANGUAGE_ID\", \"ENGLISHNAME\", \"NATIONALNAME\", \"ISOCODE\""; }
        }

        /// <summary>
        /// Runs while the base class advances, and validation happens before the row is stored as
        /// current.
        /// </summary>
        protected override void CreateCurrentRow()
        {
           LANGUAGEBase.Row row = new LANGUAGEBase.Row(this._Reader);
           DoValidate( row );
           this._CurrentRow = row;
        }

        /// <summary>
        /// Read next row in the table.
        /// </summary>
        /// <returns>A valid Row or null if no more rows exist</returns>
        public new Row Read()
        {
            base.Next();
            // The cast relies on _CurrentRow having been filled by CreateCurrentRow; per the
            // summary it is null once rows run out.
            return (LANGUAGEBase.Row)this._CurrentRow;
        }

        /// <summary>
        /// Inserts the aRow to the current open table. 
        /// </summary>
        /// <param name="aRow">The row to insert.</param>
        public void Insert(LANGUAGEBase.Row aRow)
        {
            // Only columns flagged as modified are sent, and the column list and value list are
            // built with the same tests in the same order. Columns left unset therefore get
            // whatever the table supplies for omitted columns.
            DoValidate( aRow );
            StringBuilder s = new StringBuilder("INSERT INTO `LANGUAGE` (");
            Row.ColBitArray modifiedCols = aRow.IsModified;

            if ( modifiedCols[ ColIdx.LANGUAGE_ID ] )
                s.Append("`LANGUAGE_ID`, ");
            if (aRow.IsModified[ ColIdx.ENGLISHNAME ])
                s.Append("`ENGLISHNAME`, ");
            if (aRow.IsModified[ ColIdx.NATIONALNAME ])
                s.Append("`NATIONALNAME`, ");
            if (aRow.IsModified[ ColIdx.ISOCODE ])
                s.Append("`ISOCODE`, ");
            // Trims the trailing ", " after the last column; with only ENGLISHNAME and ISOCODE
            // modified the result is INSERT INTO `LANGUAGE` (`ENGLISHNAME`, `ISOCODE`) VALUES
            // (@PENGLISHNAME, @PISOCODE).
            s.Length = s.Length - 2;
            s.Append(") VALUES (");

            if ( modifiedCols[ ColIdx.LANGUAGE_ID ] )
                s.Append("@PLANGUAGE_ID, ");
            if (aRow.IsModified[ ColIdx.ENGLISHNAME ])
                s.Append("@PENGLISHNAME, ");
            if (aRow.IsModified[ ColIdx.NATIONALNAME ])
                s.Append("@PNATIONALNAME, ");
            if (aRow.IsModified[ ColIdx.ISOCODE ])
                s.Append("@PISOCODE, ");
            s.Length = s.Length - 2;
            s.Append(")");

			using (FbCommand cmd = Connection.PrepareQuery( s.ToString() ))
			{
                // Parameters are added under the same modified tests as the SQL text, so each
                // placeholder gets a value; a column flagged null sends a null instead of its
                // default 0 or "".
                if (aRow.IsModified[ ColIdx.LANGUAGE_ID ])
                    cmd.Parameters.Add( "@PLANGUAGE_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.LANGUAGE_ID ]  ? (object)null : aRow.LANGUAGE_ID;
                if (aRow.IsModified[ ColIdx.ENGLISHNAME ])
                    cmd.Parameters.Add( "@PENGLISHNAME", FbDbType.VarChar).Value = aRow.IsNull[ ColIdx.ENGLISHNAME ]  ? (object)null : aRow.ENGLISHNAME;
                if (aRow.IsModified[ ColIdx.NATIONALNAME ])
                    cmd.Parameters.Add( "@PNATIONALNAME", FbDbType.VarChar).Value = aRow.IsNull[ ColIdx.NATIONALNAME ]  ? (object)null : aRow.NATIONALNAME;
                if (aRow.IsModified[ ColIdx.ISOCODE ])
                    cmd.Parameters.Add( "@PISOCODE", FbDbType.VarChar).Value = aRow.IsNull[ ColIdx.ISOCODE ] ? (object)null : aRow.ISOCODE;
                Connection.Execute( cmd, 1);
            }
        }

        /// <summary>
        /// LANGUAGE_ID is never put in the SET list, so the row is matched by the key's current
        /// value rather than updated.
        /// </summary>
        public void Update(LANGUAGEBase.Row aRow)
        {
            DoValidate( aRow );
            if ( aRow.IsRowModified() )
            {
                StringBuilder s = new StringBuilder("UPDATE `LANGUAGE` SET ");
                if ( aRow.IsModified[ ColIdx.ENGLISHNAME ] )
                    s.Append("`ENGLISHNAME`=@PENGLISHNAME, ");

                if ( aRow.IsModified[ ColIdx.NATIONALNAME ] )
                    s.Append("`NATIONALNAME`=@PNATIONALNAME, ");

                if ( aRow.IsModified[ ColIdx.ISOCODE ] )
                    s.Append("`ISOCODE`=@PISOCODE, ");

                // If only the key was modified, no column is left to set and the method returns
                // without building a command.
                if (s.ToString().EndsWith(" SET ")) return;
                s.Length = s.Length - 2;
                // The key is written into the text directly; for key 12 this gives "where
                // `LANGUAGE_ID`=12".
                s.Append(" where `LANGUAGE_ID`=" + aRow.LANGUAGE_ID.ToString() + "");
                
				using (FbCommand cmd = Connection.PrepareQuery( s.ToString() ))
				{
                    if (aRow.IsModified[ ColIdx.LANGUAGE_ID ])
                        cmd.Parameters.Add( "@PLANGUAGE_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.LANGUAGE_ID ] ? (object)null : aRow.LANGUAGE_ID;
                    if (aRow.IsModified[ ColIdx.ENGLISHNAME ])
                        cmd.Parameters.Add( "@PENGLISHNAME", FbDbType.VarChar).Value = aRow.IsNull[ ColIdx.ENGLISHNAME ] ? (object)null : aRow.ENGLISHNAME;
                    if (aRow.IsModified[ ColIdx.NATIONALNAME ])
                        cmd.Parameters.Add( "@PNATIONALNAME", FbDbType.VarChar).Value = aRow.IsNull[ ColIdx.NATIONALNAME ]    ? null : aRow.NATIONALNAME ;
                    if (aRow.IsModified[ ColIdx.ISOCODE ])
                        cmd.Parameters.Add( "@PISOCODE", FbDbType.VarChar).Value = aRow.IsNull[ ColIdx.ISOCODE ] ? null : aRow.ISOCODE ;

                    Connection.Execute( cmd, 1);
                }
            }
        }

        /// <summary>
        /// Reads from the current position to the end, so rows already consumed by earlier Read
        /// calls are not included.
        /// </summary>
        public override System.Collections.ArrayList AsArrayList()
        {
            ArrayList list = new ArrayList();
            LANGUAGEBase.Row row;
            while ( ( row = this.Read() ) != null )
                list.Add( row );
            return list;
        }

        public System.Collections.Hashtable AsHashtable()
        {
             // Keys the table by LANGUAGE_ID, so the keys are boxed ints.
             return AsHashtable( ColIdx.LANGUAGE_ID );
        }

        /// <summary>
        /// Returns the table as a hash table, indexed by the aColIdx column.
        /// </summary>
        public System.Collections.Hashtable AsHashtable(ColIdx aColIdx)
        {
            System.Collections.Hashtable result = new System.Collections.Hashtable();
            LANGUAGEBase.Row row;
            while ( ( row = this.Read() ) != null )
                if (!result.ContainsKey(row[ aColIdx ])) result.Add( row[ aColIdx ], row );

            return result;
        }

        /// <summary>
        /// Each value serves as both the reader ordinal and the bit position in ColBitArray.
        /// </summary>
        public enum ColIdx
        {
            LANGUAGE_ID = 0,
            ENGLISHNAME = 1,
            NATIONALNAME = 2,
            ISOCODE = 3,
        }

		public class Row : Reader.Row
		{
            /// <summary>
            /// Maximum string lengths indexed by ColIdx; the 0 for LANGUAGE_ID is never checked.
            /// With ISOCODE limited to 2, a value of "eng" (length 3) fails the setter's test.
            /// </summary>
            public static int[] FieldSize = { 0, 50, 50, 2};
            protected ColBitArray _IsNull;
            public ColBitArray IsNull { get {return _IsNull; } }
            protected ColBitArray _IsModified;
            public ColBitArray IsModified { get {return _IsModified; } }

            public Row()
            { 
                // This flag set is linked to the row, so changing a null flag also resets the
                // value and marks the column modified. The modified flags have no row attached, so
                // changing them has no side effects.
                _IsNull = new ColBitArray( this, 4 );
                // Every column of a new Row starts flagged null.
                _IsNull.Reset( true );
                _IsModified = new ColBitArray( null, 4 );
            }

            public Row(FbDataReader pReader)
              : this()
            {
                // The IsDBNull result is stored as the null flag, and the value is assigned only
                // when it is not null; a null column keeps 0 or "".
                if (!( _IsNull[ ColIdx.LANGUAGE_ID ] = pReader.IsDBNull(0) ))
                    LANGUAGE_ID	= (int)	    pReader[0];
                if (!( _IsNull[ ColIdx.ENGLISHNAME ] = pReader.IsDBNull(1) ))
                    ENGLISHNAME	= (string)  pReader[1];
                if (!( _IsNull[ ColIdx.NATIONALNAME ] = pReader.IsDBNull(2) ))
                    NATIONALNAME	= (string)  pReader[2];
                if (!( _IsNull[ ColIdx.ISOCODE ] = pReader.IsDBNull(3) ))
                    ISOCODE	= (string)  pReader[3];

                // The assignments above set modified flags through the setters and through the
                // null-flag changes, so clearing them here makes a freshly read row count as
                // unchanged.
                _IsModified.Reset( false );
            }

            public bool IsRowModified()
            {
                // True as soon as any single column flag is set.
                return ! _IsModified.AreAll( false );   
            }

            /// <summary>
            /// Key is an alias for LANGUAGE_ID, so setting it goes through the same change
            /// tracking.
            /// </summary>
            public int Key
            {
                get { return LANGUAGE_ID; }
                set { LANGUAGE_ID = value; }
            }

            private int _LANGUAGE_ID = 0;
            public int LANGUAGE_ID
            { 
                get { return _LANGUAGE_ID; }
                // A change is recorded only when the value differs or the column was null.
                // Assigning 5 to a non-null column already holding 5 leaves the flags alone, while
                // assigning 0 to a null column clears its null flag and marks it modified.
                set { if (_LANGUAGE_ID != value || _IsNull[ ColIdx.LANGUAGE_ID ]) { _LANGUAGE_ID = value; _IsNull[ColIdx.LANGUAGE_ID]=false; _IsModified[ColIdx.LANGUAGE_ID]=true; } }
            }

            private string _ENGLISHNAME = "";
            public string ENGLISHNAME
            { 
                get { return _ENGLISHNAME; }
                set 
                { 
                    // The length test runs before the comparison, and a null value raises
                    // NullReferenceException at value.Length; null is represented by the IsNull
                    // flag instead.
                    exception.e.IfTrue( value.Length >  FieldSize[ 1 ], "Value exceeds maximum length.\nReader: LANGUAGE\nColumn: ENGLISHNAME\nValue: " + value + "\n");
                    if (_ENGLISHNAME != value || _IsNull[ ColIdx.ENGLISHNAME ]) { _ENGLISHNAME = value; _IsNull[ColIdx.ENGLISHNAME]=false; _IsModified[ColIdx.ENGLISHNAME]=true; } 
                }
            }

            private string _NATIONALNAME = "";
            public string NATIONALNAME
            { 
                get { return _NATIONALNAME; }
                set 
                { 
                    exception.e.IfTrue( value.Length >  FieldSize[ 2 ], "Value exceeds maximum length.\nReader: LANGUAGE\nColumn: NATIONALNAME\nValue: " + value + "\n");
                    if (_NATIONALNAME != value || _IsNull[ ColIdx.NATIONALNAME ]) { _NATIONALNAME = value; _IsNull[ColIdx.NATIONALNAME]=false; _IsModified[ColIdx.NATIONALNAME]=true; } 
                }
            }

            private string _ISOCODE = "";
            public string ISOCODE
            { 
                get { return _ISOCODE; }
                set 
                { 
                    exception.e.IfTrue( value.Length >  FieldSize[ 3 ], "Value exceeds maximum length.\nReader: LANGUAGE\nColumn: ISOCODE\nValue: " + value + "\n");
                    if (_ISOCODE != value || _IsNull[ ColIdx.ISOCODE ]) { _ISOCODE = value; _IsNull[ColIdx.ISOCODE]=false; _IsModified[ColIdx.ISOCODE]=true; } 
                }
            }

            /// <summary>
            /// Restores the default backing value without touching any flags; ColBitArray calls it
            /// when a null flag turns on, so a nulled column reads back as 0 or "".
            /// </summary>
            protected void Reset(LANGUAGEBase.ColIdx aColIdx)
            {
                switch (aColIdx) 
                {
                    case ColIdx.LANGUAGE_ID:
                        _LANGUAGE_ID = 0;
                        break;
                    case ColIdx.ENGLISHNAME:
                        _ENGLISHNAME = "";
                        break;
                    case ColIdx.NATIONALNAME:
                        _NATIONALNAME = "";
                        break;
                    case ColIdx.ISOCODE:
                        _ISOCODE = "";
                        break;
                }
            }

        /// <summary>
        /// Gives boxed access by column index and is used by AsHashtable. The setter casts the
        /// value, so a wrong type raises InvalidCastException, and it goes through the properties
        /// so length checks and flags still apply.
        /// </summary>
        public object this[LANGUAGEBase.ColIdx aColIdx]
        {
                get {
                    switch (aColIdx) 
                    {
                        case ColIdx.LANGUAGE_ID:
                            return LANGUAGE_ID;
                        case ColIdx.ENGLISHNAME:
                            return ENGLISHNAME;
                        case ColIdx.NATIONALNAME:
                            return NATIONALNAME;
                        case ColIdx.ISOCODE:
                            return ISOCODE;
                        default:
                            exception.e.Throw("Unknown column.");
                            return null;
                        }
                }
                set {
                    switch (aColIdx) 
                    {
                        case ColIdx.LANGUAGE_ID:
                            LANGUAGE_ID = (int)value;
                            return;
                        case ColIdx.ENGLISHNAME:
                            ENGLISHNAME = (string)value;
                            return;
                        case ColIdx.NATIONALNAME:
                            NATIONALNAME = (string)value;
                            return;
                        case ColIdx.ISOCODE:
                            ISOCODE = (string)value;
                            return;
                        default:
                            exception.e.Throw("Unknown column.");
                            return;
                        }
                    }
            }

                public class ColBitArray : BoolArray
                {
                    private LANGUAGEBase.Row Row;

                    public ColBitArray(LANGUAGEBase.Row aRow, int aSize) : base(aSize)
                    {
                        Row = aRow;
                    }

                    public bool this[LANGUAGEBase.ColIdx aCol] 
                    { 
                        get { return _BitArray[ (int)aCol ]; } 
                        // Acts only on a real change. When linked to a Row, turning a flag on
                        // resets that column's value, and any change marks it modified. For
                        // example, setting IsNull[ISOCODE] on a row holding "en" makes ISOCODE ""
                        // and flags it, so Update then sends @PISOCODE as null.
                        set { if ( _BitArray[ (int)aCol ] != value ) { if (Row != null) { if (value) Row.Reset( aCol ); Row.IsModified[ aCol ] = true;}  _BitArray[ (int)aCol ] = value; } }
                    }
                }
		}
	}
}
