/*
 * Reads DOCITEM rows joined with the name of the DEVELOPER that holds each lock, and returns them
 * as typed rows that track, per column, a null flag and a modified flag. Reading goes through
 * Read, which advances the base reader and hands back the row built by CreateCurrentRow, where
 * each new row passes DoValidate and the overridable Validate. ByKey, RowByKey, AsArrayList and
 * AsHashtable are all built on Read and stop once it returns null. Inside Row, the column setters,
 * the ColBitArray flags and the object indexer share the same fields. Setting a null flag resets
 * its field, and every real change marks the column modified.
 */
using System;
using System.Collections;
using ADOPlus;
using Torrerix.Core;

namespace ADOPlusGen
{
	public partial class DocItemDetailBase : SQLReader
	{
        /// <summary>
        /// Protected, so callers go through the static RowByKey helpers or a derived class.
        /// </summary>
        protected DocItemDetailBase( DBConnection aConnection ) : base( aConnection ) {}
        
        /// <summary>
        /// Names the same column that the row's Key property wraps.
        /// </summary>
        public override string KeyFieldName { get { return "DOCITEM_ID"; } }

        /// <summary>
        /// The LEFT JOIN keeps items that nobody has locked, and for those LOCKEDBY comes back
        /// without a developer name. The text carries no WHERE or ORDER clause.
        /// </summary>
        protected override string _SQL {
            get {
                return
                  "SELECT DOCITEM_ID, DI.LOCKEDBY LOCKEDBYID, D.USERNAME LOCKEDBY, DOC_ID,TEMPLATE,TITLE,DI.CREATED CREATED,MODIFIED,DATASIZE,LANGUAGE,ISINSYNC,SUMMARY\n" +
                  "FROM DOCITEM DI\n" +
                  "left JOIN DEVELOPER D ON\n" +
                  "D.DEVELOPER_ID = DI.LOCKEDBY\n" + 
                  "";
            }
        }
        
        /// <summary>
        /// Drains the reader and keeps no row, so the only effect is whatever happens as each row
        /// is read.
        /// </summary>
        public void Verify( DBConnection aDB ) { while( Read() != null){} }

        /// <summary>
        /// Opens a reader for one lookup and disposes it on return; the returned row object stays
        /// usable after the reader is gone.
        /// </summary>
        public static DocItemDetailBase.Row RowByKey( DBConnection aConnection, int aKeyValue )
        {
            using( DocItemDetailBase q = new DocItemDetailBase( aConnection ) )
            {
                return q.ByKey( aKeyValue );
            }
        }
        
        /// <summary>
        /// Same as the two-argument overload, with aMustExist chosen as in the instance ByKey
        /// below.
        /// </summary>
        public static DocItemDetailBase.Row RowByKey( DBConnection aConnection, int aKeyValue, bool aMustExist )
        {
            using( DocItemDetailBase q = new DocItemDetailBase( aConnection ) )
            {
                return q.ByKey( aKeyValue, aMustExist );
            }
        }

        /// <summary>
        /// Runs the keyed select and returns its first row, or null when Read finds none.
        /// </summary>
        public DocItemDetailBase.Row ByKey( int aKeyValue )
        {
            SelectByKey( aKeyValue );
            return Read();
        }
        
        /// <summary>
        /// With aMustExist set, the message uses the runtime type name, so a derived reader reports
        /// its own name rather than DocItemDetailBase.
        /// </summary>
        public DocItemDetailBase.Row ByKey( int aKeyValue, bool aMustExist )
        {
            if( aMustExist )
                return ByKey( aKeyValue, GetType().Name + " not found" );
            else
                return ByKey( aKeyValue );
        }

        /// <summary>
        /// The key is appended in parentheses before the check, so key 42 with the default message
        /// becomes "DocItemDetailBase not found(42)".
        /// </summary>
        public DocItemDetailBase.Row ByKey( int aKeyValue, string aMsg )
        {
            SelectByKey( aKeyValue );
            DocItemDetailBase.Row aRow = Read();
            exception.e.IfNull( aRow, aMsg + "(" + aKeyValue + ")" );
            return aRow;
        }
        
        /// <summary>
        /// Only EFailedRowValidation is caught and re-raised with the row's key, so the message
        /// shows which DOCITEM_ID failed; any other exception from Validate passes through
        /// unchanged.
        /// </summary>
        protected void DoValidate( DocItemDetailBase.Row aRow )
        {
            try
            {
                Validate( aRow );
            }
            catch( EFailedRowValidation e )
            {
                exception.e.Throw( e.Message + "\nDocItemDetail (" + aRow.Key + ")\n" );
            }
        }
        
        /// <summary>
        /// Empty hook that a derived or partial class overrides to reject rows as they are read.
        /// </summary>
        public virtual void Validate( DocItemDetailBase.Row aRow ) {}

        /// <summary>
        /// The quoted names follow the SELECT aliases and the ColIdx order, with LOCKEDBYID and
        /// LOCKEDBY in place of the raw join columns.
        /// </summary>
        protected override string FieldList
        {
            get
            {
                return "\"DOCITEM_ID\", \"LOCKEDBYID\", \"LOCKEDBY\", \"DOC_ID\", \"TEMPLATE\", \"TITLE\", \"CREATED\", \"MODIFIED\", \"DATASIZE\", \"LANGUAGE\", \"ISINSYNC\", \"SUMMARY\"";
            }
        }
        
        /// <summary>
        /// Validation runs before the row is stored, so a row that fails it never becomes
        /// _CurrentRow.
        /// </summary>
        protected override void CreateCurrentRow()
        {
            DocItemDetailBase.Row aRow = new DocItemDetailBase.Row( _Reader );
            DoValidate( aRow );
            _CurrentRow = aRow;
        }
        
        /// <summary>
        /// Advances the underlying reader and casts the current row to this reader's Row type; the
        /// loops in this class take a null result as the end of the rows.
        /// </summary>
        public DocItemDetailBase.Row Read()
        {
            base.Next();
            return (DocItemDetailBase.Row)_CurrentRow;
        }
        
        /// <summary>
        /// Consumes every remaining row from the current position, so a second call on the same
        /// reader starts where the first one stopped.
        /// </summary>
        public override ArrayList AsArrayList()
        {
            ArrayList aList = new ArrayList();
            DocItemDetailBase.Row aRow;
            while( (aRow = Read()) != null )
                aList.Add( aRow );
            return aList;
        }
        
        /// <summary>
        /// Keyed by DOCITEM_ID; the keys are boxed ints, and Hashtable compares those by value.
        /// </summary>
        public Hashtable AsHashtable()
        {
            return AsHashtable( ColIdx.DOCITEM_ID );
        }
        
        /// <summary>
        /// Only the first row for a key is kept when a non-unique column such as DOC_ID
        /// repeats a value. A null key throws.
        /// </summary>
        public Hashtable AsHashtable( ColIdx aColIdx )
        {
            Hashtable aTable = new Hashtable();
            DocItemDetailBase.Row aRow;
            while( (aRow = Read()) != null )
                if (!aTable.ContainsKey(aRow[aColIdx])) aTable.Add( aRow[aColIdx], aRow );
            return aTable;
        }

        
        public partial class Row : Reader.Row
        {
            /// <summary>
            /// Flag set indexed by ColIdx. When it is bound to a row, a change to a flag also
            /// resets that row's field and marks the column modified.
            /// </summary>
            public class ColBitArray : Torrerix.Core.BoolArray
            {
                DocItemDetailBase.Row _Row;
                
                public ColBitArray( DocItemDetailBase.Row aRow, int aSize ) : base( aSize ) { _Row = aRow; }
                
                public bool this[ ColIdx aCol ]
                {
                    // Reading a flag has no side effect.
                    get { return _BitArray[(int)aCol]; }
                    set
                    {
                        // Assigning the value a flag already holds does nothing, so repeated sets
                        // do not mark the column modified again.
                        if( _BitArray[(int)aCol] != value )
                        {
                            // _IsModified is built with no row, which keeps this branch from
                            // running for modified flags and stops the row from calling back into
                            // itself without end.
                            if( _Row != null )
                            {
                                // Setting a null flag puts the field back to its default, so
                                // IsNull[TITLE] = true leaves TITLE as "". Clearing the flag keeps
                                // the current value.
                                if( value )
                                    _Row.Reset( aCol );
                                _Row.IsModified[ aCol ] = true;
                            }
                            _BitArray[(int)aCol] = value;
                        }
                    }
                }
            }

            /// <summary>
            /// Maximum lengths indexed by ColIdx: LOCKEDBY 50, TITLE 255, ISINSYNC 1, SUMMARY
            /// int.MaxValue. The other entries stay 0, and only the string setters read this table.
            /// </summary>
            public static int[] FieldSize;
        
            static Row()
            {
                FieldSize = new int[ 12 ];
                FieldSize[2] = 50;
                FieldSize[5] = 255;
                FieldSize[10] = 1;           
                FieldSize[11] = int.MaxValue;
            }
            
            protected DocItemDetailBase.Row.ColBitArray _IsNull;
            protected DocItemDetailBase.Row.ColBitArray _IsModified;
        
            public DocItemDetailBase.Row.ColBitArray IsNull { get { return _IsNull; } }
            public DocItemDetailBase.Row.ColBitArray IsModified { get { return _IsModified; } }
        
            private int fidDOCITEM_ID = 0;
            private int fidLOCKEDBYID = 0;
            private string fidLOCKEDBY = "";
            private int fidDOC_ID = 0;
            private int fidTEMPLATE = 0;
            private string fidTITLE = "";
            private DateTime fidCREATED = DateTime.MinValue;
            private DateTime fidMODIFIED = DateTime.MinValue;
            private int fidDATASIZE = 0;
            private int fidLANGUAGE = 0;
            private string fidISINSYNC = "";
            private string fidSUMMARY = "";
        
            public Row()
            {
                // The null flags are tied to this row, so IsNull changes reset fields. The
                // modified flags are created with no row.
                _IsNull = new ColBitArray( this, 12 );
                _IsNull.Reset( true );
                _IsModified = new ColBitArray( null, 12 );
            }
            
            /// <summary>
            /// The result depends only on _IsModified, which the setters and IsNull changes write
            /// and nothing in this class clears.
            /// </summary>
            public bool IsRowModified() { return !_IsModified.AreAll( false ); }
            
            /// <summary>
            /// Alias for DOCITEM_ID; setting it goes through the same change tracking.
            /// </summary>
            public int Key { get { return DOCITEM_ID; } set { DOCITEM_ID = value; } }
            
            public int DOCITEM_ID
            {
                get { return fidDOCITEM_ID; }
                set
                {
                    // The null-flag test lets a write of the default value still count on a null
                    // column, so assigning 0 to a null DOCITEM_ID clears the flag and marks the
                    // column modified.
                    if( fidDOCITEM_ID != value || _IsNull[ ColIdx.DOCITEM_ID ] )
                    {
                        fidDOCITEM_ID = value;
                        _IsNull[ ColIdx.DOCITEM_ID ] = false;
                        _IsModified[ ColIdx.DOCITEM_ID ] = true;
                    }
                }
            }
            
            public int LOCKEDBYID
            {
                get { return fidLOCKEDBYID; }
                set
                {
                    if( fidLOCKEDBYID != value || _IsNull[ ColIdx.LOCKEDBYID ] )
                    {
                        fidLOCKEDBYID = value;
                        _IsNull[ ColIdx.LOCKEDBYID ] = false;
                        _IsModified[ ColIdx.LOCKEDBYID ] = true;
                    }
                }
            }            

            public string LOCKEDBY 
            {
                get { return fidLOCKEDBY; }
                set
                {
                    // The length check runs before the equality test, so even an unchanged value
                    // is checked. A 51-character name fails, 50 passes, and a null value fails at
                    // value.Length with NullReferenceException.
                    exception.e.IfTrue( ( value.Length > FieldSize[ 2 ] ), "Value exceeds maximum length.\nReader: DocItemDetail\nColumn: LOCKEDBY\nValue: " + value + "\n" );
                    if( fidLOCKEDBY != value || _IsNull[ ColIdx.LOCKEDBY ] )
                    {
                        fidLOCKEDBY = value;
                        _IsNull[ ColIdx.LOCKEDBY ] = false;
                        _IsModified[ ColIdx.LOCKEDBY ] = true;
                    }
                }
            }
            
            public int DOC_ID 
            {
                get { return fidDOC_ID; }
                set
                {
                    if( fidDOC_ID != value || _IsNull[ ColIdx.DOC_ID ] )
                    {
                        fidDOC_ID = value;
                        _IsNull[ ColIdx.DOC_ID ] = false;
                        _IsModified[ ColIdx.DOC_ID ] = true;
                    }
                }
            }
            
            public int TEMPLATE 
            {
                get { return fidTEMPLATE; }
                set
                {
                    if( fidTEMPLATE != value || _IsNull[ ColIdx.TEMPLATE ] )
                    {
                        fidTEMPLATE = value;
                        _IsNull[ ColIdx.TEMPLATE ] = false;
                        _IsModified[ ColIdx.TEMPLATE ] = true;
                    }
                }
            }
            
            public string TITLE 
            {
                get { return fidTITLE; }
                set
                {
                    // TITLE allows up to 255 characters; 256 fails the strict greater-than test.
                    exception.e.IfTrue( ( (value.Length > FieldSize[ 5 ]) ), "Value exceeds maximum length.\nReader: DocItemDetail\nColumn: TITLE\nValue: " + value + "\n" );
                    if( fidTITLE != value || _IsNull[ ColIdx.TITLE ] )
                    {
                        fidTITLE = value;
                        _IsNull[ ColIdx.TITLE ] = false;
                        _IsModified[ ColIdx.TITLE ] = true;
                    }
                }
            }
            
            /// <summary>
            /// DateTime.MinValue is the unset default, and the null flag tells it apart from a
            /// stored value.
            /// </summary>
            public DateTime CREATED 
            {
                get { return fidCREATED; }
                set
                {
                    if( fidCREATED != value || _IsNull[ ColIdx.CREATED ] )
                    {
                        fidCREATED = value;
                        _IsNull[ ColIdx.CREATED ] = false;
                        _IsModified[ ColIdx.CREATED ] = true;
                    }
                }
            }
            
            public DateTime MODIFIED 
            {
                get { return fidMODIFIED; }
                set
                {
                    if( fidMODIFIED != value || _IsNull[ ColIdx.MODIFIED ] )
                    {
                        fidMODIFIED = value;
                        _IsNull[ ColIdx.MODIFIED ] = false;
                        _IsModified[ ColIdx.MODIFIED ] = true;
                    }
                }
            }
            
            public int DATASIZE 
            {
                get { return fidDATASIZE; }
                set
                {
                    if( fidDATASIZE != value || _IsNull[ ColIdx.DATASIZE ] )
                    {
                        fidDATASIZE = value;
                        _IsNull[ ColIdx.DATASIZE ] = false;
                        _IsModified[ ColIdx.DATASIZE ] = true;
                    }
                }
            }
            
            public int LANGUAGE 
            {
                get { return fidLANGUAGE; }
                set
                 {
                     if( fidLANGUAGE != value || _IsNull[ ColIdx.LANGUAGE ] )
                     {
                         fidLANGUAGE = value;
                         _IsNull[ ColIdx.LANGUAGE ] = false;
                         _IsModified[ ColIdx.LANGUAGE ] = true;
                     }
                 }
            }
            
            public string ISINSYNC 
            {
                get { return fidISINSYNC; }
                set
                {
                    // ISINSYNC holds at most one character; "YN" fails and "" passes.
                    exception.e.IfTrue( ( value.Length > FieldSize[ 10 ] ), "Value exceeds maximum length.\nReader: DocItemDetail\nColumn: ISINSYNC\nValue: " + value + "\n" );
                    if( fidISINSYNC != value || _IsNull[ ColIdx.ISINSYNC ] )
                    {
                        fidISINSYNC = value;
                        _IsNull[ ColIdx.ISINSYNC ] = false;
                        _IsModified[ ColIdx.ISINSYNC ] = true;
                    }
                }
            }
            
            public string SUMMARY 
            {
                get { return fidSUMMARY; }
                set
                {
                    // With a limit of int.MaxValue this check cannot fail for any string, but a
                    // null value still throws on value.Length.
                    exception.e.IfTrue( ( value.Length > FieldSize[ 11 ] ), "Value exceeds maximum length.\nReader: DocItemDetail\nColumn: SUMMARY\nValue: " + value + "\n" );
                    if( fidSUMMARY != value || _IsNull[ ColIdx.SUMMARY ] )
                    {
                        fidSUMMARY = value;
                        _IsNull[ ColIdx.SUMMARY ] = false;
                        _IsModified[ ColIdx.SUMMARY ] = true;
                    }
                }
            }
            
            /// <summary>
            /// Called only through ColBitArray when a null flag is set; it writes the backing field
            /// directly, so the null and modified flags stay as ColBitArray leaves them.
            /// </summary>
            protected void Reset( ColIdx aColIdx )
            {
                switch( aColIdx )
                {
                    case ColIdx.DOCITEM_ID : fidDOCITEM_ID = 0; break;
                    case ColIdx.LOCKEDBYID : fidLOCKEDBYID = 0; break;
                    case ColIdx.LOCKEDBY : fidLOCKEDBY = ""; break;
                    case ColIdx.DOC_ID : fidDOC_ID = 0; break;
                    case ColIdx.TEMPLATE : fidTEMPLATE = 0; break;
                    case ColIdx.TITLE : fidTITLE = ""; break;
                    case ColIdx.CREATED : fidCREATED = DateTime.MinValue; break;
                    case ColIdx.MODIFIED : fidMODIFIED = DateTime.MinValue; break;
                    case ColIdx.DATASIZE : fidDATASIZE = 0; break;
                    case ColIdx.LANGUAGE : fidLANGUAGE = 0; break;
                    case ColIdx.ISINSYNC : fidISINSYNC = ""; break;
                    case ColIdx.SUMMARY : fidSUMMARY = ""; break;
                }
            }
            
            public object this[ ColIdx aColIdx ]
            {
                get
                {
                    // Returns the backing field whatever the null flag says, so a null column
                    // reads as 0, "" or DateTime.MinValue; check IsNull to tell the two apart.
                    switch( aColIdx )
                    {
                        case ColIdx.DOCITEM_ID : return fidDOCITEM_ID;
                        case ColIdx.LOCKEDBYID : return fidLOCKEDBYID;
                        case ColIdx.LOCKEDBY : return fidLOCKEDBY;
                        case ColIdx.DOC_ID : return fidDOC_ID;
                        case ColIdx.TEMPLATE : return fidTEMPLATE;
                        case ColIdx.TITLE : return fidTITLE;
                        case ColIdx.CREATED : return fidCREATED;
                        case ColIdx.MODIFIED : return fidMODIFIED;
                        case ColIdx.DATASIZE : return fidDATASIZE;
                        case ColIdx.LANGUAGE : return fidLANGUAGE;
                        case ColIdx.ISINSYNC : return fidISINSYNC;
                        case ColIdx.SUMMARY : return fidSUMMARY;
                    }
                    // The trailing return satisfies the compiler, which cannot see that Throw
                    // leaves the method.
                    exception.e.Throw( "Unknown column." );
                    return null;
                }
                set
                {
                    // Each case goes through the typed setter, so length checks and change
                    // tracking still apply. Unboxing needs the exact type: a boxed long for an int
                    // column throws InvalidCastException, and null for an int or DateTime column
                    // throws NullReferenceException.
                    switch( aColIdx )
                    {
                        case ColIdx.DOCITEM_ID : DOCITEM_ID = (int)value; break;
                        case ColIdx.LOCKEDBYID : LOCKEDBYID = (int)value; break;
                        case ColIdx.LOCKEDBY : LOCKEDBY = (string)value; break;
                        case ColIdx.DOC_ID : DOC_ID = (int)value; break;
                        case ColIdx.TEMPLATE : TEMPLATE = (int)value; break;
                        case ColIdx.TITLE : TITLE = (string)value; break;
                        case ColIdx.CREATED : CREATED = (DateTime)value; break;
                        case ColIdx.MODIFIED : MODIFIED = (DateTime)value; break;
                        case ColIdx.DATASIZE : DATASIZE = (int)value; break;
                        case ColIdx.LANGUAGE : LANGUAGE = (int)value; break;
                        case ColIdx.ISINSYNC : ISINSYNC = (string)value; break;
                        case ColIdx.SUMMARY : SUMMARY = (string)value; break;
                        default : exception.e.Throw( "Unknown column." ); break;
                    }
                }
            }
        }
        /// <summary>
        /// The numbers are positions shared by FieldList, FieldSize and both 12-entry flag arrays,
        /// so adding a column means updating all of them together.
        /// </summary>
        public enum ColIdx { DOCITEM_ID = 0, LOCKEDBYID = 1, LOCKEDBY = 2, DOC_ID = 3, TEMPLATE = 4, TITLE = 5, CREATED = 6, MODIFIED = 7, DATASIZE = 8, LANGUAGE = 9, ISINSYNC = 10, SUMMARY = 11 }
	}
}
