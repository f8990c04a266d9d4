/*
 * Maps the PROJECT table of a Firebird database to a typed reader and a typed row. Reading goes
 * through the TableReader base: FieldList names the eight columns, and CreateCurrentRow turns each
 * fetched record into a Row, validating it before making it current. ByKey, RowByKey, AsArrayList,
 * AsHashtable and Verify all pull rows through Read. A Row keeps two eight-bit flag sets indexed
 * by ColIdx, one for null columns and one for modified columns, and its typed setters keep them in
 * step. Insert and Update build SQL from the modified flags, so only columns that were set are
 * written, and null-flagged columns are sent as database nulls.
 */
using System;
using System.Collections;
using System.Text;
using ADOPlus;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Core;

namespace ADOPlusGen
{
/// <summary>
/// Column order is shared by FieldList, the ordinal reads in Row's reader constructor, FieldSize
/// and ColIdx, so all four must change together when a column is added or moved.
/// </summary>
public class PROJECTBase : TableReader
{

    #region Constructors / Destructor
    /// <summary>
    /// Protected, so instances come from derived classes or from the static RowByKey helpers, which
    /// dispose the reader after a single lookup.
    /// </summary>
    protected PROJECTBase( DBConnection aConnection )
        : base ( aConnection )
    {
    }
    #endregion Constructors / Destructor


    /// <summary>
	/// Returns the database field name that is this table's primary key
	/// </summary>
    public override string KeyFieldName
    {
        get
        {
            return "PROJECT_ID";
        }
    }

    /// <summary>
	/// Returns the name of the database entity that this table represents
	/// </summary>
    public override string EntityName
    {
        get
        {
            return "PROJECT";
        }
    }

    /// <summary>Forces all rows in the table to be validated
    /// So that any delegates in a derived class will be exectued</summary>
    /// <param name="aDB"></param>
    public void Verify( DBConnection aDB )
    {
        while ( Read() != null ) { };
    }

    /// <summary>Static function returning a new Row object loaded
    /// with the row.PROJECT_ID value. Returns null if not found.</summary>
    public static Row RowByKey( DBConnection aConnection, Int32 aKeyValue )
    {
        // The reader is disposed on leaving the using block, but the returned Row is a separate
        // object whose fields were copied from the fetched record, so it stays usable afterwards.
        using ( PROJECTBase lReader = new PROJECTBase( aConnection) )
        {
            return lReader.ByKey( aKeyValue );
        }
    }

    /// <summary>Static function returning a new Row object loaded
    /// with the row.PROJECT_ID value.</summary>
    /// <param name="aMustExist">If true, an exception is raised if the row not found.</param>
    public static Row RowByKey( DBConnection aConnection, Int32 aKeyValue, bool aMustExist )
    {
        // aMustExist chooses between a null result and an exception for a missing row, exactly as
        // in the instance ByKey overload it calls.
        using ( PROJECTBase lReader = new PROJECTBase( aConnection) )
        {
            return lReader.ByKey( aKeyValue, aMustExist );
        }
    }

    /// <summary>Instance function returning a new Row object loaded
    /// with the row.PROJECT_ID value. Returns null if not found.</summary>
    public Row ByKey( Int32 aKeyValue )
    {
        // SelectByKey sets up the keyed query, and the Read that follows fetches its first row or
        // gives null when no record has that key.
        SelectByKey( aKeyValue );
        return this.Read();
    }
    /// <summary>Instance function returning a new Row object loaded
    /// with the row.PROJECT_ID value.</summary>
    /// <param name="aMustExist">If true, an exception is raised if the row not found.</param>
    public Row ByKey( Int32 aKeyValue, bool aMustExist )
    {
        if ( aMustExist )
        {
            // The message uses the runtime type name, so a derived reader reports its own class.
            // For key 42 on this class the failure text reads PROJECTBase not found(42).
            return ByKey( aKeyValue, this.GetType().Name + " not found" );
        }
        else
        {
            return ByKey( aKeyValue );
        }
    }

    /// <summary>
    /// Same lookup as ByKey(aKeyValue), but a missing row is reported through exception.e.IfNull
    /// with the key appended to aMsg, instead of being returned as null.
    /// </summary>
    public Row ByKey( Int32 aKeyValue, string aMsg )
    {
        SelectByKey( aKeyValue );
        Row lRow = this.Read();
        exception.e.IfNull( lRow, aMsg + "(" + aKeyValue + ")" );
        return lRow;
    }

    /// <summary>Validates the row if the table has been loaded with a Validation delegate.</summary>
    protected void DoValidate( Row aRow )
    {
        // Only EFailedRowValidation is caught, and it is thrown again with the entity name and row
        // key appended, so a failure can be traced to a record. For example, a new row with no key
        // set adds PROJECT (0). Other exceptions pass through unchanged.
        try
        {
            Validate( aRow );
        }
        catch( ADOPlus.EFailedRowValidation e )
        {
            ADOPlus.EFailedRowValidation.e.Throw( e.Message + "\nPROJECT (" + aRow.Key + ")\n" );
        }
    }

    /// <summary>Overridable method that can perform any extra validation required on the row.
    /// Invoked after all other validation by DoValidate.</summary>
    public virtual void Validate(Row aRow)
    {
    }

    /// <summary>
    /// The order of these names fixes the ordinals 0 to 7 read in Row(FbDataReader), which equal
    /// the ColIdx values.
    /// </summary>
    protected override string FieldList
    {
        get
        {
            return "\"PROJECT_ID\", \"NAME\", \"DESCRIPTION\", \"DATESTARTED\", \"ROOTFOLDER\", \"DEFAULTLANGUAGE\", \"SHORTNAME\", \"CURRENTSKIN\""; }
    }   // FieldList property

    protected override void CreateCurrentRow()
    {
        // The record under _Reader is copied into a new Row and then validated. _CurrentRow is
        // assigned only after validation succeeds, so a failing row never becomes current.
        Row lRow = new Row( _Reader );

        DoValidate( lRow );
        _CurrentRow = lRow;
    }   // CreateCurrentRow method

    /// <summary>
    /// Advances the base reader and returns the row that CreateCurrentRow produced; the loops in
    /// this class stop when it yields null.
    /// </summary>
    public Row Read()
    {
        Next();
        return (Row)_CurrentRow;
    }   // Read method

    public void Insert( Row aRow )
    {
        // Validation runs before any SQL is built, so an override of Validate can reject the row
        // without touching the database.
        DoValidate( aRow );

        // Only columns flagged as modified are listed, the key included, so unset columns are left
        // to the database. For example, with NAME and SHORTNAME set, the text becomes INSERT INTO
        // `PROJECT` (`NAME`, `SHORTNAME`) VALUES (@PNAME, @PSHORTNAME).
        StringBuilder lFieldNames = new StringBuilder( "INSERT INTO `PROJECT` (" );
        if ( aRow.IsModified[ColIdx.PROJECT_ID] ) { lFieldNames.Append( "`PROJECT_ID`, " ); }
        if ( aRow.IsModified[ColIdx.NAME] ) { lFieldNames.Append( "`NAME`, " ); }
        if ( aRow.IsModified[ColIdx.DESCRIPTION] ) { lFieldNames.Append( "`DESCRIPTION`, " ); }
        if ( aRow.IsModified[ColIdx.DATESTARTED] ) { lFieldNames.Append( "`DATESTARTED`, " ); }
        if ( aRow.IsModified[ColIdx.ROOTFOLDER] ) { lFieldNames.Append( "`ROOTFOLDER`, " ); }
        if ( aRow.IsModified[ColIdx.DEFAULTLANGUAGE] ) { lFieldNames.Append( "`DEFAULTLANGUAGE`, " ); }
        if ( aRow.IsModified[ColIdx.SHORTNAME] ) { lFieldNames.Append( "`SHORTNAME`, " ); }
        if ( aRow.IsModified[ColIdx.CURRENTSKIN] ) { lFieldNames.Append( "`CURRENTSKIN`, " ); }
        // Drops the trailing comma and space left by the last appended column name.
        lFieldNames.Length = lFieldNames.Length - 2;
        lFieldNames.Append(") VALUES (" );
        // Placeholders follow the same column order and the same flags as the names above, so each
        // name lines up with its parameter.
        if ( aRow.IsModified[ColIdx.PROJECT_ID] ) { lFieldNames.Append( "@PPROJECT_ID, " ); }
        if ( aRow.IsModified[ColIdx.NAME] ) { lFieldNames.Append( "@PNAME, " ); }
        if ( aRow.IsModified[ColIdx.DESCRIPTION] ) { lFieldNames.Append( "@PDESCRIPTION, " ); }
        if ( aRow.IsModified[ColIdx.DATESTARTED] ) { lFieldNames.Append( "@PDATESTARTED, " ); }
        if ( aRow.IsModified[ColIdx.ROOTFOLDER] ) { lFieldNames.Append( "@PROOTFOLDER, " ); }
        if ( aRow.IsModified[ColIdx.DEFAULTLANGUAGE] ) { lFieldNames.Append( "@PDEFAULTLANGUAGE, " ); }
        if ( aRow.IsModified[ColIdx.SHORTNAME] ) { lFieldNames.Append( "@PSHORTNAME, " ); }
        if ( aRow.IsModified[ColIdx.CURRENTSKIN] ) { lFieldNames.Append( "@PCURRENTSKIN, " ); }
        lFieldNames.Length = lFieldNames.Length - 2;
        lFieldNames.Append( ")" );

        using ( FbCommand lCmd = Connection.PrepareQuery( lFieldNames.ToString() ) )
        {
            // A column flagged null is sent as a null value; otherwise the typed property supplies
            // it. Value types are cast to object so that both branches of the conditional share a
            // type.
            if ( aRow.IsModified[ColIdx.PROJECT_ID] ) { lCmd.Parameters.Add( "@PPROJECT_ID", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.PROJECT_ID] ? null : (object)aRow.PROJECT_ID ); }
            if ( aRow.IsModified[ColIdx.NAME] ) { lCmd.Parameters.Add( "@PNAME", FbDbType.VarChar ).Value = ( aRow.IsNull[ColIdx.NAME] ? null : aRow.NAME ); }
            if ( aRow.IsModified[ColIdx.DESCRIPTION] ) { lCmd.Parameters.Add( "@PDESCRIPTION", FbDbType.VarChar ).Value = ( aRow.IsNull[ColIdx.DESCRIPTION] ? null : aRow.DESCRIPTION ); }
            if ( aRow.IsModified[ColIdx.DATESTARTED] ) { lCmd.Parameters.Add( "@PDATESTARTED", FbDbType.TimeStamp ).Value = ( aRow.IsNull[ColIdx.DATESTARTED] ? null : (object)aRow.DATESTARTED ); }
            if ( aRow.IsModified[ColIdx.ROOTFOLDER] ) { lCmd.Parameters.Add( "@PROOTFOLDER", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.ROOTFOLDER] ? null : (object)aRow.ROOTFOLDER ); }
            if ( aRow.IsModified[ColIdx.DEFAULTLANGUAGE] ) { lCmd.Parameters.Add( "@PDEFAULTLANGUAGE", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.DEFAULTLANGUAGE] ? null : (object)aRow.DEFAULTLANGUAGE ); }
            if ( aRow.IsModified[ColIdx.SHORTNAME] ) { lCmd.Parameters.Add( "@PSHORTNAME", FbDbType.VarChar ).Value = ( aRow.IsNull[ColIdx.SHORTNAME] ? null : aRow.SHORTNAME ); }
            if ( aRow.IsModified[ColIdx.CURRENTSKIN] ) { lCmd.Parameters.Add( "@PCURRENTSKIN", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.CURRENTSKIN] ? null : (object)aRow.CURRENTSKIN ); }

            Connection.Execute( lCmd, 1 );
        }
    } // Insert method

    public void Update( Row aRow )
    {
        DoValidate( aRow );

        // Nothing is written when no column is flagged modified.
        if ( aRow.IsRowModified() )
        {
            // The key column never appears in the SET list, and the row is found by its current
            // PROJECT_ID value. For example, with only NAME changed on key 5, the text becomes
            // UPDATE `PROJECT` SET `NAME`=@PNAME where `PROJECT_ID`=5.
            StringBuilder lSQL = new StringBuilder( "UPDATE `PROJECT` SET " );
            if ( aRow.IsModified[ColIdx.NAME] ) lSQL.Append( "`NAME`=@PNAME, " );
            if ( aRow.IsModified[ColIdx.DESCRIPTION] ) lSQL.Append( "`DESCRIPTION`=@PDESCRIPTION, " );
            if ( aRow.IsModified[ColIdx.DATESTARTED] ) lSQL.Append( "`DATESTARTED`=@PDATESTARTED, " );
            if ( aRow.IsModified[ColIdx.ROOTFOLDER] ) lSQL.Append( "`ROOTFOLDER`=@PROOTFOLDER, " );
            if ( aRow.IsModified[ColIdx.DEFAULTLANGUAGE] ) lSQL.Append( "`DEFAULTLANGUAGE`=@PDEFAULTLANGUAGE, " );
            if ( aRow.IsModified[ColIdx.SHORTNAME] ) lSQL.Append( "`SHORTNAME`=@PSHORTNAME, " );
            if ( aRow.IsModified[ColIdx.CURRENTSKIN] ) lSQL.Append( "`CURRENTSKIN`=@PCURRENTSKIN, " );
            // If PROJECT_ID is the only modified column, no assignment was appended, so the method
            // returns without running any statement.
            if (lSQL.ToString().EndsWith(" SET ")) return;
            lSQL.Length = lSQL.Length - 2;
            lSQL.Append( " where `PROJECT_ID`=" + aRow.PROJECT_ID.ToString() );

            using ( FbCommand lCmd = Connection.PrepareQuery( lSQL.ToString() ) )
            {
                
                if ( aRow.IsModified[ColIdx.PROJECT_ID] ) lCmd.Parameters.Add( "@PPROJECT_ID", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.PROJECT_ID] ? null : (object)aRow.PROJECT_ID );
                // Parameters are added under the same flags as the SET list, and null-flagged
                // columns send a null value.
                if ( aRow.IsModified[ColIdx.NAME] ) { lCmd.Parameters.Add( "@PNAME", FbDbType.VarChar ).Value = ( aRow.IsNull[ColIdx.NAME] ? null : aRow.NAME ); }
                if ( aRow.IsModified[ColIdx.DESCRIPTION] ) { lCmd.Parameters.Add( "@PDESCRIPTION", FbDbType.VarChar ).Value = ( aRow.IsNull[ColIdx.DESCRIPTION] ? null : aRow.DESCRIPTION ); }
                if ( aRow.IsModified[ColIdx.DATESTARTED] ) { lCmd.Parameters.Add( "@PDATESTARTED", FbDbType.TimeStamp ).Value = ( aRow.IsNull[ColIdx.DATESTARTED] ? null : (object)aRow.DATESTARTED ); }
                if ( aRow.IsModified[ColIdx.ROOTFOLDER] ) { lCmd.Parameters.Add( "@PROOTFOLDER", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.ROOTFOLDER] ? null : (object)aRow.ROOTFOLDER ); }
                if ( aRow.IsModified[ColIdx.DEFAULTLANGUAGE] ) { lCmd.Parameters.Add( "@PDEFAULTLANGUAGE", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.DEFAULTLANGUAGE] ? null : (object)aRow.DEFAULTLANGUAGE ); }
                if ( aRow.IsModified[ColIdx.SHORTNAME] ) { lCmd.Parameters.Add( "@PSHORTNAME", FbDbType.VarChar ).Value =  ( aRow.IsNull[ColIdx.SHORTNAME] ? null : aRow.SHORTNAME ); }
                if ( aRow.IsModified[ColIdx.CURRENTSKIN] ) { lCmd.Parameters.Add( "@PCURRENTSKIN", FbDbType.Integer ).Value = ( aRow.IsNull[ColIdx.CURRENTSKIN] ? null : (object)aRow.CURRENTSKIN ); }

                Connection.Execute( lCmd, 1 );
            }
        }
    }   // Update method

    /// <summary>
    /// Collects every row still to be read from the current position, in read order, and each row
    /// passes through validation in CreateCurrentRow on the way.
    /// </summary>
    public override ArrayList AsArrayList()
    {
        ArrayList lTemp = new ArrayList();
        Row lRow;
        while ( (lRow = Read()) != null )
        {
            lTemp.Add( lRow );
        }
        return lTemp;
    }

    public Hashtable AsHashtable()
    {
        // Keys the table by PROJECT_ID, so each project maps to its own Row.
        return AsHashtable( ColIdx.PROJECT_ID );
    }

    public Hashtable AsHashtable( ColIdx aColIdx )
    {
        Hashtable lTemp = new Hashtable();
        Row lRow;
        while ( (lRow = Read()) != null )
        {
            // Only the first row for a key is kept when aColIdx repeats a value. Values come
            // through the indexer, so a null column is keyed by its default value.
            if (!lTemp.ContainsKey(lRow[aColIdx])) lTemp.Add( lRow[aColIdx], lRow );
        }
        return lTemp;
    }

    /// <summary>
    /// Holds one record's eight column values plus per-column null and modified flags, and these
    /// flags decide which columns Insert and Update send.
    /// </summary>
    public class Row : ADOPlus.Reader.Row
    {

        #region row "Constructors / Destructor

        /// <summary>
        /// Linked to this row, so raising a bit resets that field to its default and marks the
        /// column modified.
        /// </summary>
        protected ColBitArray _IsNull;
        /// <summary>
        /// Unlinked, so it only records which columns changed since it was last cleared.
        /// </summary>
        protected ColBitArray _IsModified;

        static Row()
        {
			// Indexed by ColIdx. Only NAME (200), DESCRIPTION (Int32.MaxValue) and SHORTNAME (16)
			// get limits, and only their setters read this array, so the zero entries for the
			// other columns are never checked.
			FieldSize = new int[8];
			FieldSize[1] =  200;
			FieldSize[2] =  Int32.MaxValue;
			FieldSize[6] =  16;
    	}
        #region static field size array
        public static int[] FieldSize;
        #endregion

        public ColBitArray IsNull
        {
            get { return _IsNull; }
        }

        public ColBitArray IsModified
        {
            get { return _IsModified; }
        }

        public Row()
        {
            // The null flags get this row as owner, so changes to them reset values and mark
            // columns modified. The modified flags get no owner, so setting them has no side
            // effects.
            _IsNull = new ColBitArray( this, 8 );
            _IsNull.Reset( true );
            _IsModified = new ColBitArray( null, 8 );
        }

        /// <summary>
        /// Copies one row by its ordinal in FieldList, which must follow ColIdx.
        /// </summary>
        public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
        {
            // Writing each null flag goes through ColBitArray, and so do the typed setters, and
            // both mark the column modified, which is why the flags are cleared at the end. The
            // unboxing casts need the reader to hold exactly an Int32, string or DateTime, or an
            // InvalidCastException follows.
            _IsNull[ColIdx.PROJECT_ID] = pReader.IsDBNull(0);
            if (_IsNull[ColIdx.PROJECT_ID] == false)
                PROJECT_ID = (int)pReader[0];

            _IsNull[ColIdx.NAME] = pReader.IsDBNull(1);
            if (_IsNull[ColIdx.NAME] == false)
                NAME = (string)pReader[1];

            _IsNull[ColIdx.DESCRIPTION] = pReader.IsDBNull(2);
            if (_IsNull[ColIdx.DESCRIPTION] == false)
                DESCRIPTION = (string)pReader[2];

            _IsNull[ColIdx.DATESTARTED] = pReader.IsDBNull(3);
            if (_IsNull[ColIdx.DATESTARTED] == false)
                DATESTARTED = (System.DateTime)pReader[3];

            _IsNull[ColIdx.ROOTFOLDER] = pReader.IsDBNull(4);
            if (_IsNull[ColIdx.ROOTFOLDER] == false)
                ROOTFOLDER = (int)pReader[4];

            _IsNull[ColIdx.DEFAULTLANGUAGE] = pReader.IsDBNull(5);
            if (_IsNull[ColIdx.DEFAULTLANGUAGE] == false)
                DEFAULTLANGUAGE = (int)pReader[5];

            _IsNull[ColIdx.SHORTNAME] = pReader.IsDBNull(6);
            if (_IsNull[ColIdx.SHORTNAME] == false)
                SHORTNAME = (string)pReader[6];

            _IsNull[ColIdx.CURRENTSKIN] = pReader.IsDBNull(7);
            if (_IsNull[ColIdx.CURRENTSKIN] == false)
                CURRENTSKIN = (int)pReader[7];

            // A freshly read row starts unmodified.
            _IsModified.Reset(false);
        }
        #endregion

        /// <summary>
        /// True when any column has been assigned, or has had its null flag changed, since the
        /// flags were last cleared.
        /// </summary>
        public bool IsRowModified()
        {
            return !_IsModified.AreAll( false );
        }

        #region Typed columns

        /// <summary>
        /// Alias for the key column, used in validation messages; setting it behaves exactly like
        /// setting PROJECT_ID.
        /// </summary>
        public int Key
        {
            get { return this.PROJECT_ID; }
            set { this.PROJECT_ID = value; }
        }

        #region PROJECT_ID

        private int _PROJECT_ID = 0;
        public int PROJECT_ID
        {
             get { return _PROJECT_ID; }
             set
             {
                 // Assigning the same value counts as a change only when the column is null. For
                 // example, a null PROJECT_ID set to 0 still clears the null flag and marks the
                 // column modified, although 0 equals the stored default.
                 if ( this._PROJECT_ID != value || this._IsNull[ColIdx.PROJECT_ID] )
                 {
                     // Clearing the null flag through ColBitArray also marks the column modified,
                     // and no field reset happens because the flag moves to false.
                     _IsNull[ColIdx.PROJECT_ID] = false;
                     _IsModified[ColIdx.PROJECT_ID] = true;
                     _PROJECT_ID = value;
                }
            }
        }
        #endregion

        #region NAME

        private string _NAME = "";
        public string NAME
        {
             get { return _NAME; }
             set
             {
                 // The length check runs first, so an over-long value throws and leaves the row
                 // unchanged; a 201-character name fails against the limit of 200. A null string
                 // cannot be assigned because Length is read first, so a column is made null
                 // through IsNull instead.
                 exception.e.IfTrue( value.Length > FieldSize[(int)ColIdx.NAME], "Value exceeds maximum length.\nReader: PROJECT\nColumn: NAME\nValue: " + value + "\n" );
                 if ( this._NAME != value || this._IsNull[ColIdx.NAME] )
                 {
                     _IsNull[ColIdx.NAME] = false;
                     _IsModified[ColIdx.NAME] = true;
                     _NAME = value;
                }
            }
        }
        #endregion

        #region DESCRIPTION

        private string _DESCRIPTION = "";
        public string DESCRIPTION
        {
             get { return _DESCRIPTION; }
             set
             {
                 // The limit here is Int32.MaxValue, which no string length can exceed, so this
                 // check never fires for DESCRIPTION.
                 exception.e.IfTrue( value.Length > FieldSize[(int)ColIdx.DESCRIPTION], "Value exceeds maximum length.\nReader: PROJECT\nColumn: DESCRIPTION\nValue: " + value + "\n" );
                 if ( this._DESCRIPTION != value || this._IsNull[ColIdx.DESCRIPTION] )
                 {
                     _IsNull[ColIdx.DESCRIPTION] = false;
                     _IsModified[ColIdx.DESCRIPTION] = true;
                     _DESCRIPTION = value;
                }
            }
        }
        #endregion

        #region DATESTARTED

        /// <summary>
        /// DateTime.MinValue is what a null DATESTARTED holds, both at construction and after
        /// Reset.
        /// </summary>
        private DateTime _DATESTARTED = DateTime.MinValue;
        public DateTime DATESTARTED
        {
             get { return _DATESTARTED; }
             set
             {
                 if ( this._DATESTARTED != value || this._IsNull[ColIdx.DATESTARTED] )
                 {
                     _IsNull[ColIdx.DATESTARTED] = false;
                     _IsModified[ColIdx.DATESTARTED] = true;
                     _DATESTARTED = value;
                }
            }
        }
        #endregion

        #region ROOTFOLDER

        private int _ROOTFOLDER = 0;
        public int ROOTFOLDER
        {
             get { return _ROOTFOLDER; }
             set
             {
                 if ( this._ROOTFOLDER != value || this._IsNull[ColIdx.ROOTFOLDER] )
                 {
                     _IsNull[ColIdx.ROOTFOLDER] = false;
                     _IsModified[ColIdx.ROOTFOLDER] = true;
                     _ROOTFOLDER = value;
                }
            }
        }
        #endregion

        #region DEFAULTLANGUAGE

        private int _DEFAULTLANGUAGE = 0;
        public int DEFAULTLANGUAGE
        {
             get { return _DEFAULTLANGUAGE; }
             set
             {
                 if ( this._DEFAULTLANGUAGE != value || this._IsNull[ColIdx.DEFAULTLANGUAGE] )
                 {
                     _IsNull[ColIdx.DEFAULTLANGUAGE] = false;
                     _IsModified[ColIdx.DEFAULTLANGUAGE] = true;
                     _DEFAULTLANGUAGE = value;
                }
            }
        }
        #endregion

        #region SHORTNAME

        private string _SHORTNAME = "";
        public string SHORTNAME
        {
             get { return _SHORTNAME; }
             set
             {
                 // Limit 16: a 16-character short name is accepted and a 17-character one throws
                 // before any flag changes.
                 exception.e.IfTrue( value.Length > FieldSize[(int)ColIdx.SHORTNAME], "Value exceeds maximum length.\nReader: PROJECT\nColumn: SHORTNAME\nValue: " + value + "\n" );
                 if ( this._SHORTNAME != value || this._IsNull[ColIdx.SHORTNAME] )
                 {
                     _IsNull[ColIdx.SHORTNAME] = false;
                     _IsModified[ColIdx.SHORTNAME] = true;
                     _SHORTNAME = value;
                }
            }
        }
        #endregion

        #region CURRENTSKIN

        private int _CURRENTSKIN = 0;
        public int CURRENTSKIN
        {
             get { return _CURRENTSKIN; }
             set
             {
                 // Here the field is stored before the flags change. The order does not matter,
                 // because clearing a null flag never calls Reset.
                 if ( _CURRENTSKIN != value || _IsNull[ColIdx.CURRENTSKIN] )
                 {
                     _CURRENTSKIN = value;
                     _IsNull[ColIdx.CURRENTSKIN] = false;
                     _IsModified[ColIdx.CURRENTSKIN] = true;
                }
            }
        }
        #endregion

        #endregion

        #region object access

        /// <summary>
        /// Called by the null-flag ColBitArray when a column becomes null, so the field returns to
        /// the same default it was initialised with. An index outside ColIdx leaves every field as
        /// it is.
        /// </summary>
        protected void Reset( ColIdx aColIdx )
        {
            switch ( aColIdx )
            {
                case ColIdx.PROJECT_ID:
                    _PROJECT_ID = 0;
                    break;
                case ColIdx.NAME:
                    _NAME = "";
                    break;
                case ColIdx.DESCRIPTION:
                    _DESCRIPTION = "";
                    break;
                case ColIdx.DATESTARTED:
                    _DATESTARTED = DateTime.MinValue;
                    break;
                case ColIdx.ROOTFOLDER:
                    _ROOTFOLDER = 0;
                    break;
                case ColIdx.DEFAULTLANGUAGE:
                    _DEFAULTLANGUAGE = 0;
                    break;
                case ColIdx.SHORTNAME:
                    _SHORTNAME = "";
                    break;
                case ColIdx.CURRENTSKIN:
                    _CURRENTSKIN = 0;
                    break;
            }
        }

        /// <summary>
        /// Boxes the typed value of a column and is used by AsHashtable for its keys. A null column
        /// yields its default (0, "" or DateTime.MinValue), not null.
        /// </summary>
        public object this[ ColIdx aColIdx ]
        {
            get
            {
                switch( aColIdx )
                {
                    case ColIdx.PROJECT_ID:
                        return this.PROJECT_ID;
                    case ColIdx.NAME:
                        return this.NAME;
                    case ColIdx.DESCRIPTION:
                        return this.DESCRIPTION;
                    case ColIdx.DATESTARTED:
                        return this.DATESTARTED;
                    case ColIdx.ROOTFOLDER:
                        return this.ROOTFOLDER;
                    case ColIdx.DEFAULTLANGUAGE:
                        return this.DEFAULTLANGUAGE;
                    case ColIdx.SHORTNAME:
                        return this.SHORTNAME;
                    case ColIdx.CURRENTSKIN:
                        return this.CURRENTSKIN;
                    default:
                        exception.e.Throw( "Unknown column." );
                        return null;
                }
            }
        }

        #endregion object access

        #region ColBitArray
        /// <summary>
        /// bit array that allows a row's columns to be accessed by column number
        /// </summary>
        public class ColBitArray : Torrerix.Core.BoolArray
        {
            /// <summary>
            /// The owner row whose fields and modified flags follow this array; when it is null,
            /// the array only stores bits.
            /// </summary>
            private Row _Row;

            public ColBitArray( Row aRow, int aSize )
                : base( aSize )
            {
                _Row = aRow;
            }


            public bool this[ ColIdx aCol ]
            {
                get
                {
                    return _BitArray[(int)aCol];
                }
                set
                {
                    // Side effects run only on an actual change, so setting a flag to its present
                    // value does nothing. On an owned array, a column turning null has its field
                    // reset first, then the column is marked modified, and the bit is stored last.
                    if ( this._BitArray[ (int)aCol ] != value )
                    {
                        if ( _Row != null )
                        {
                            if ( value == true )
                            {
                                _Row.Reset(aCol);
                            }
                            _Row.IsModified[aCol] = true;
                        }
                        _BitArray[ (int)aCol ] = value;
                    }
                }
            }

        }
        #endregion

    }   // Row class
    #region ColIdx
    /// <summary>
    /// Each value is the column's position in FieldList, its reader ordinal, its FieldSize index
    /// and its bit index in both flag arrays, so all eight values fit the eight-bit arrays.
    /// </summary>
    public enum ColIdx : int
    {
		PROJECT_ID = 0,
		NAME = 1,
		DESCRIPTION = 2,
		DATESTARTED = 3,
		ROOTFOLDER = 4,
		DEFAULTLANGUAGE = 5,
		SHORTNAME = 6,
		CURRENTSKIN = 7
    }
    #endregion
}   // PROJECTBase class
}
