/*
 * Reads documents left-joined with their deployment records and turns each result record into a
 * typed Row that tracks, per column, whether it is null and whether it was changed. Read advances
 * the base reader and returns _CurrentRow, which CreateCurrentRow fills with a Row built from
 * _Reader once it has passed validation. ByKey, Verify, AsArrayList and AsHashtable all pull their
 * rows through Read. ColIdx ties together the select order, FieldList, FieldSize, both bit arrays
 * and the indexers, so all of them must keep the same 15 columns in the same order.
 */
using System;
using System.Collections;
using Torrerix.Core;
using ADOPlus;

namespace ADOPlusGen {

  public partial class ModifiedDocBase : SQLReader {

    protected ModifiedDocBase(DBConnection aConnection) : base( aConnection ) {}

    /// <summary>
    /// The key is qualified with its table because DOC and DEPLOYEDDOC both have a DOC_ID column,
    /// so a bare DOC_ID in a condition on this join would be ambiguous.
    /// </summary>
    public override string KeyFieldName { get { return "DOC.DOC_ID"; } }

    /// <summary>
    /// The left join keeps documents that have no DEPLOYEDDOC row, and for those MODIFIED and
    /// DEPLOY_ID come back as NULL. A document with several deployment rows appears once for each
    /// of them. The column order matches ColIdx.
    /// </summary>
    protected override string _SQL { get { return @"SELECT
       DOC.DOC_ID DOC_ID,
       FOLDER ,
       NAME ,
       UNIQUEREF ,
       DESCRIPTION ,
       DOCUMENT_TYPE ,
       ISHIDDEN,
       TEMPLATE_ID ,
       PROJECT ,
       INDEXVALUE,
       INCLUDEINRSSFEED,
       ALWAYSDEPLOY,
       DEPLOYEDDOC.MODIFIED MODIFIED,
       DEPLOYEDDOC.DEPLOY_ID  DEPLOY_ID,
       STYLESHEET
FROM DOC
LEFT JOIN DEPLOYEDDOC ON
       DEPLOYEDDOC.DOC_ID = DOC.DOC_ID
"; } }

    /// <summary>
    /// Reads every remaining row so that each one passes through CreateCurrentRow and Validate, and
    /// the first row that fails validation throws. The loop body is empty because the reading does
    /// the work, and the do form calls Read at least once.
    /// </summary>
    public void Verify( DBConnection aDB ) { 
      do {
      } while( Read() != null );
    }




    #region L O A D _ R O W
    /// <summary>
    /// Uses a short-lived reader on the given connection, fetches the first row for the key, and
    /// disposes the reader when the using block exits.
    /// </summary>
    public static ModifiedDocBase.Row RowByKey( DBConnection aConnection, int aKeyValue ) {
      using( ModifiedDocBase lDBF = new ModifiedDocBase( aConnection ) ) {
        return lDBF.ByKey( aKeyValue );
      }
    }
    /// <summary>
    /// Same as above, except that with aMustExist true a missing key throws instead of returning no
    /// row.
    /// </summary>
    public static ModifiedDocBase.Row RowByKey( DBConnection aConnection, int aKeyValue, Boolean aMustExist ) {
      using( ModifiedDocBase lDBF = new ModifiedDocBase( aConnection ) ) {
        return lDBF.ByKey( aKeyValue, aMustExist );
      }
    }
    #endregion

    #region B Y _ K E Y
    /// <summary>
    /// Selects by key and returns only the first row read, because the join can yield several rows
    /// for one DOC_ID and the rest are left unread.
    /// </summary>
    public ModifiedDocBase.Row ByKey( int aKeyValue ) {
      SelectByKey( aKeyValue );
      return Read();
    }

    /// <summary>
    /// The error text uses the runtime type name, so for a plain ModifiedDocBase and key 42 the
    /// message is "ModifiedDocBase not found(42)".
    /// </summary>
    public ModifiedDocBase.Row ByKey( int aKeyValue, Boolean aMustExist ) { 
      if( aMustExist ) {
        return ByKey( aKeyValue, this.GetType().Name + " not found" );
      }
      else {
        return ByKey( aKeyValue );
      }
    }

    /// <summary>
    /// Throws through exception.e.IfNull when no row comes back and appends the key in brackets, so
    /// aMsg "Doc missing" with key 7 gives "Doc missing(7)".
    /// </summary>
    public ModifiedDocBase.Row ByKey( int aKeyValue, string aMsg ) { 
      SelectByKey( aKeyValue );
      ModifiedDocBase.Row lRow = Read();
      exception.e.IfNull( lRow, aMsg + "(" + aKeyValue + ")" );
      return lRow;
    }
    #endregion

    #region V A L I D A T E
    /// <summary>
    /// Throws a validation failure again with the row's key added, so "bad name" for key 42 becomes
    /// "bad name\nModifiedDoc (42)\n". Other exception types pass through unchanged.
    /// </summary>
    protected void DoValidate( ModifiedDocBase.Row aRow ) {
      try { 
        Validate( aRow );
      }
      catch( EFailedRowValidation e ) {
        EFailedRowValidation.e.Throw( e.Message + "\nModifiedDoc (" + aRow.Key + ")\n" );
      }
    }

    /// <summary>
    /// Empty hook. A subclass overrides it and throws EFailedRowValidation to reject a row as it is
    /// read.
    /// </summary>
    public virtual void Validate( ModifiedDocBase.Row aRow ) {}
    #endregion

    #region S E L E C T
    /// <summary>
    /// Quoted column names in ColIdx order, matching the aliases in _SQL.
    /// </summary>
    protected override string FieldList { get {
      return @"""DOC_ID"", ""FOLDER"", ""NAME"", ""UNIQUEREF"", ""DESCRIPTION"", ""DOCUMENT_TYPE"", ""ISHIDDEN"", ""TEMPLATE_ID"", ""PROJECT"", ""INDEXVALUE"", ""INCLUDEINRSSFEED"", ""ALWAYSDEPLOY"", ""MODIFIED"", ""DEPLOY_ID"", ""STYLESHEET""";
    } }
    #endregion

    #region R E A D E R
    /// <summary>
    /// Validation runs before the assignment, so a row that fails never becomes _CurrentRow.
    /// </summary>
    protected override void CreateCurrentRow() {
      ModifiedDocBase.Row lRow = new ModifiedDocBase.Row( _Reader );
      DoValidate( lRow );
      _CurrentRow = lRow;
    }
   
    /// <summary>
    /// The loops in this class treat a null result as the end of the results.
    /// </summary>
    public ModifiedDocBase.Row Read() {
      base.Next();
      return (ModifiedDocBase.Row)_CurrentRow;
    }

    /// <summary>
    /// Collects rows from the current position to the end, so it consumes the reader, and rows
    /// already read are not included.
    /// </summary>
    public override System.Collections.ArrayList AsArrayList() {
      System.Collections.ArrayList lList = new System.Collections.ArrayList();
      ModifiedDocBase.Row lItem;
      while( ( lItem = Read() ) != null ) {
        lList.Add( lItem );
      }
      return lList;
    }

    public System.Collections.Hashtable AsHashtable() { return AsHashtable( ModifiedDocBase.ColIdx.DOC_ID ); }

    /// <summary>
    /// Only the first row for a key is kept, as ByKey does, so a DOC_ID repeated by the join
    /// for a document with more than one deployment row does not reach Hashtable.Add twice.
    /// </summary>
    public System.Collections.Hashtable AsHashtable( ModifiedDocBase.ColIdx aColIdx ) {
      System.Collections.Hashtable lHash = new System.Collections.Hashtable();
      ModifiedDocBase.Row lItem;
      while( ( lItem = Read() ) != null ) {
        if( !lHash.ContainsKey( lItem[ aColIdx ] ) ) lHash.Add( lItem[ aColIdx ], lItem );
      }
      return lHash;
    }

    #endregion
    public partial class Row : Reader.Row {
      /// <summary>
      /// Maximum string lengths indexed by ColIdx; only the string setters check them, and entries
      /// for numeric columns stay 0. DESCRIPTION uses int.MaxValue. The one-character flag columns
      /// allow a length of 1, so assigning "YN" to ISHIDDEN throws.
      /// </summary>
      public static int[] FieldSize;
      /// <summary>
      /// This array is bound to its row, so changing a bit here resets the column or marks it
      /// modified through ColBitArray.
      /// </summary>
      protected Row.ColBitArray _IsNull;
      /// <summary>
      /// This array is built with no row, so setting its bits has no side effects.
      /// </summary>
      protected Row.ColBitArray _IsModified;

      static Row() {
        FieldSize = new int[15];
        FieldSize[2] = 200;
        FieldSize[3] = 10;
        FieldSize[4] = int.MaxValue;
        FieldSize[6] = 1;
        FieldSize[10] = 1;
        FieldSize[11] = 1;
      }
      public Row.ColBitArray IsNull { get { return _IsNull; } }
      public Row.ColBitArray IsModified { get { return _IsModified; } }

      int _DOC_ID = 0;
      int _FOLDER = 0;
      string _NAME = "";
      string _UNIQUEREF = "";
      string _DESCRIPTION = "";
      int _DOCUMENT_TYPE = 0;
      string _ISHIDDEN = "";
      int _TEMPLATE_ID = 0;
      int _PROJECT = 0;
      int _INDEXVALUE = 0;
      string _INCLUDEINRSSFEED = "";
      string _ALWAYSDEPLOY = "";
      /// <summary>
      /// MODIFIED is a short, unlike the int columns, so reading it through the indexer gives a
      /// boxed short.
      /// </summary>
      short _MODIFIED = 0;
      int _DEPLOY_ID = 0;
      int _STYLESHEET = 0;

      /// <summary>
      /// Columns start as null while their fields hold the declared defaults (0 or ""). The first
      /// assignment to a column therefore clears its null bit and marks it modified, even when the
      /// value equals the default.
      /// </summary>
      public Row() { 
        _IsNull = new Row.ColBitArray( this, 15 );
        _IsNull.Reset( true );
        _IsModified = new ModifiedDocBase.Row.ColBitArray( null, 15 );
      }

      /// <summary>
      /// True when at least one column has been marked modified.
      /// </summary>
      public Boolean IsRowModified() { 
        return !( _IsModified.AreAll( false ) );
      }


      /// <summary>
      /// Alias for DOC_ID, the key column named by KeyFieldName.
      /// </summary>
      public int Key { get { return DOC_ID; } set { DOC_ID = value; } }
      public int DOC_ID {
        get { return _DOC_ID; }
        set {
          // Writes when the value differs or the column is still null, so assigning 0 on a fresh
          // row still clears the null bit and marks DOC_ID modified.
          if( ( _DOC_ID != value ) || _IsNull[ ColIdx.DOC_ID ] ) {
            _DOC_ID = value;
            _IsNull[ ColIdx.DOC_ID ] = false;
            _IsModified[ ColIdx.DOC_ID ] = true;
          }
        }
      }
      /// <summary>
      /// Same outcome as the single-condition setters, split into three branches. A new value is
      /// stored; an equal value only clears a null bit; an equal non-null value returns without
      /// marking anything. On a fresh row, FOLDER = 0 takes the second branch, and repeating it
      /// takes the third.
      /// </summary>
      public int FOLDER {
        get { return _FOLDER; }
        set {
          if( _FOLDER != value ) {
            _FOLDER = value;
            _IsNull[ ColIdx.FOLDER ] = false;
          }
          else if( _IsNull[ ColIdx.FOLDER ] ) {
            _IsNull[ ColIdx.FOLDER ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.FOLDER ] = true;
        }
      }
      public string NAME {
        get { return _NAME; }
        set {
          // The length check runs before any change, so a value over 200 characters throws and
          // leaves the row untouched. The value must not be null, since its Length is read first.
          exception.e.IfTrue( 
            ( value.Length > FieldSize[ (int)ColIdx.NAME ] ), 
            "Value exceeds maximum length.\nReader: ModifiedDoc\nColumn: NAME\nValue: " + value + "\n" 
          );
          if( _NAME != value ) {
            _NAME = value;
            _IsNull[ ColIdx.NAME ] = false;
          }
          else if( _IsNull[ ColIdx.NAME ] ) {
            _IsNull[ ColIdx.NAME ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.NAME ] = true;
        }
      }
      public string UNIQUEREF {
        get { return _UNIQUEREF; }
        set {
          exception.e.IfTrue( 
            ( value.Length > FieldSize[ (int)ColIdx.UNIQUEREF ] ), 
            "Value exceeds maximum length.\nReader: ModifiedDoc\nColumn: UNIQUEREF\nValue: " + value + "\n" 
          );
          // Limited to 10 characters by FieldSize.
          if( ( _UNIQUEREF != value ) || _IsNull[ ColIdx.UNIQUEREF ] ) {
            _UNIQUEREF = value;
            _IsNull[ ColIdx.UNIQUEREF ] = false;
            _IsModified[ ColIdx.UNIQUEREF ] = true;
          }
        }
      }
      public string DESCRIPTION {
        get { return _DESCRIPTION; }
        set {
          exception.e.IfTrue( 
            ( value.Length > FieldSize[ (int)ColIdx.DESCRIPTION ] ), 
            "Value exceeds maximum length.\nReader: ModifiedDoc\nColumn: DESCRIPTION\nValue: " + value + "\n" 
          );
          if( _DESCRIPTION != value ) {
            _DESCRIPTION = value;
            _IsNull[ ColIdx.DESCRIPTION ] = false;
          }
          else if( _IsNull[ ColIdx.DESCRIPTION ] ) {
            _IsNull[ ColIdx.DESCRIPTION ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.DESCRIPTION ] = true;
        }
      }
      public int DOCUMENT_TYPE {
        get { return _DOCUMENT_TYPE; }
        set {
          if( _DOCUMENT_TYPE != value ) {
            _DOCUMENT_TYPE = value;
            _IsNull[ ColIdx.DOCUMENT_TYPE ] = false;
          }
          else if( _IsNull[ ColIdx.DOCUMENT_TYPE ] ) {
            _IsNull[ ColIdx.DOCUMENT_TYPE ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.DOCUMENT_TYPE ] = true;
        }
      }
      public string ISHIDDEN {
        get { return _ISHIDDEN; }
        set {
          // One-character limit; an empty string passes the check.
          exception.e.IfTrue( 
            ( value.Length > FieldSize[ (int)ColIdx.ISHIDDEN ] ), 
            "Value exceeds maximum length.\nReader: ModifiedDoc\nColumn: ISHIDDEN\nValue: " + value + "\n" 
          );
          if( _ISHIDDEN != value ) {
            _ISHIDDEN = value;
            _IsNull[ ColIdx.ISHIDDEN ] = false;
          }
          else if( _IsNull[ ColIdx.ISHIDDEN ] ) {
            _IsNull[ ColIdx.ISHIDDEN ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.ISHIDDEN ] = true;
        }
      }
      public int TEMPLATE_ID {
        get { return _TEMPLATE_ID; }
        set {
          if( ( _TEMPLATE_ID != value ) || _IsNull[ ColIdx.TEMPLATE_ID ] ) {
            _TEMPLATE_ID = value;
            _IsNull[ ColIdx.TEMPLATE_ID ] = false;
            _IsModified[ ColIdx.TEMPLATE_ID ] = true;
          }
        }
      }
      public int PROJECT {
        get { return _PROJECT; }
        set {
          if( ( _PROJECT != value ) || _IsNull[ ColIdx.PROJECT ] ) {
            _PROJECT = value;
            _IsNull[ ColIdx.PROJECT ] = false;
            _IsModified[ ColIdx.PROJECT ] = true;
          }
        }
      }
      public int INDEXVALUE {
        get { return _INDEXVALUE; }
        set {
          if( ( _INDEXVALUE != value ) || _IsNull[ ColIdx.INDEXVALUE ] ) {
            _INDEXVALUE = value;
            _IsNull[ ColIdx.INDEXVALUE ] = false;
            _IsModified[ ColIdx.INDEXVALUE ] = true;
          }
        }
      }
      public string INCLUDEINRSSFEED {
        get { return _INCLUDEINRSSFEED; }
        set {
          exception.e.IfTrue( 
            ( value.Length > FieldSize[ (int)ColIdx.INCLUDEINRSSFEED ] ), 
            "Value exceeds maximum length.\nReader: ModifiedDoc\nColumn: INCLUDEINRSSFEED\nValue: " + value + "\n" 
          );
          if( _INCLUDEINRSSFEED != value ) {
            _INCLUDEINRSSFEED = value;
            _IsNull[ ColIdx.INCLUDEINRSSFEED ] = false;
          }
          else if( _IsNull[ ColIdx.INCLUDEINRSSFEED ] ) {
            _IsNull[ ColIdx.INCLUDEINRSSFEED ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.INCLUDEINRSSFEED ] = true;
        }
      }
      public string ALWAYSDEPLOY {
        get { return _ALWAYSDEPLOY; }
        set {
          exception.e.IfTrue( 
            ( value.Length > FieldSize[ (int)ColIdx.ALWAYSDEPLOY ] ), 
            "Value exceeds maximum length.\nReader: ModifiedDoc\nColumn: ALWAYSDEPLOY\nValue: " + value + "\n" 
          );
          if( _ALWAYSDEPLOY != value ) {
            _ALWAYSDEPLOY = value;
            _IsNull[ ColIdx.ALWAYSDEPLOY ] = false;
          }
          else if( _IsNull[ ColIdx.ALWAYSDEPLOY ] ) {
            _IsNull[ ColIdx.ALWAYSDEPLOY ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.ALWAYSDEPLOY ] = true;
        }
      }
      public short MODIFIED {
        get { return _MODIFIED; }
        set {
          if( _MODIFIED != value ) {
            _MODIFIED = value;
            _IsNull[ ColIdx.MODIFIED ] = false;
          }
          else if( _IsNull[ ColIdx.MODIFIED ] ) {
            _IsNull[ ColIdx.MODIFIED ] = false;
          }
          else {
            return;
          }
          _IsModified[ ColIdx.MODIFIED ] = true;
        }
      }
      public int DEPLOY_ID {
        get { return _DEPLOY_ID; }
        set {
          if( ( _DEPLOY_ID != value ) || _IsNull[ ColIdx.DEPLOY_ID ] ) {
            _DEPLOY_ID = value;
            _IsNull[ ColIdx.DEPLOY_ID ] = false;
            _IsModified[ ColIdx.DEPLOY_ID ] = true;
          }
        }
      }
      public int STYLESHEET {
        get { return _STYLESHEET; }
        set {
          if( ( _STYLESHEET != value ) || _IsNull[ ColIdx.STYLESHEET ] ) {
            _STYLESHEET = value;
            _IsNull[ ColIdx.STYLESHEET ] = false;
            _IsModified[ ColIdx.STYLESHEET ] = true;
          }
        }
      }

      /// <summary>
      /// Restores a column's field to its declared default. ColBitArray calls this when a column
      /// becomes null, so a null column reads as 0 or "" rather than its last value. A ColIdx value
      /// outside the enum is ignored.
      /// </summary>
      protected void Reset( ModifiedDocBase.ColIdx aColIdx ) {
        switch( aColIdx ) {
          case ModifiedDocBase.ColIdx.DOC_ID :
            _DOC_ID = 0;
            break;
          case ModifiedDocBase.ColIdx.FOLDER :
            _FOLDER = 0;
            break;
          case ModifiedDocBase.ColIdx.NAME :
            _NAME = "";
            break;
          case ModifiedDocBase.ColIdx.UNIQUEREF :
            _UNIQUEREF = "";
            break;
          case ModifiedDocBase.ColIdx.DESCRIPTION :
            _DESCRIPTION = "";
            break;
          case ModifiedDocBase.ColIdx.DOCUMENT_TYPE :
            _DOCUMENT_TYPE = 0;
            break;
          case ModifiedDocBase.ColIdx.ISHIDDEN :
            _ISHIDDEN = "";
            break;
          case ModifiedDocBase.ColIdx.TEMPLATE_ID :
            _TEMPLATE_ID = 0;
            break;
          case ModifiedDocBase.ColIdx.PROJECT :
            _PROJECT = 0;
            break;
          case ModifiedDocBase.ColIdx.INDEXVALUE :
            _INDEXVALUE = 0;
            break;
          case ModifiedDocBase.ColIdx.INCLUDEINRSSFEED :
            _INCLUDEINRSSFEED = "";
            break;
          case ModifiedDocBase.ColIdx.ALWAYSDEPLOY :
            _ALWAYSDEPLOY = "";
            break;
          case ModifiedDocBase.ColIdx.MODIFIED :
            _MODIFIED = 0;
            break;
          case ModifiedDocBase.ColIdx.DEPLOY_ID :
            _DEPLOY_ID = 0;
            break;
          case ModifiedDocBase.ColIdx.STYLESHEET :
            _STYLESHEET = 0;
            break;
        }
      }



      /// <summary>
      /// Returns the column boxed as object, and AsHashtable uses this for its keys. An int 42 and
      /// MODIFIED's short 42 are therefore different keys. A value outside ColIdx throws "Unknown
      /// column.".
      /// </summary>
      public object this[ ModifiedDocBase.ColIdx aColIdx ] { get {
        switch( aColIdx ) {
          case ModifiedDocBase.ColIdx.DOC_ID :
            return DOC_ID;
          case ModifiedDocBase.ColIdx.FOLDER :
            return FOLDER;
          case ModifiedDocBase.ColIdx.NAME :
            return NAME;
          case ModifiedDocBase.ColIdx.UNIQUEREF :
            return UNIQUEREF;
          case ModifiedDocBase.ColIdx.DESCRIPTION :
            return DESCRIPTION;
          case ModifiedDocBase.ColIdx.DOCUMENT_TYPE :
            return DOCUMENT_TYPE;
          case ModifiedDocBase.ColIdx.ISHIDDEN :
            return ISHIDDEN;
          case ModifiedDocBase.ColIdx.TEMPLATE_ID :
            return TEMPLATE_ID;
          case ModifiedDocBase.ColIdx.PROJECT :
            return PROJECT;
          case ModifiedDocBase.ColIdx.INDEXVALUE :
            return INDEXVALUE;
          case ModifiedDocBase.ColIdx.INCLUDEINRSSFEED :
            return INCLUDEINRSSFEED;
          case ModifiedDocBase.ColIdx.ALWAYSDEPLOY :
            return ALWAYSDEPLOY;
          case ModifiedDocBase.ColIdx.MODIFIED :
            return MODIFIED;
          case ModifiedDocBase.ColIdx.DEPLOY_ID :
            return DEPLOY_ID;
          case ModifiedDocBase.ColIdx.STYLESHEET :
            return STYLESHEET;
        }
        exception.e.Throw( "Unknown column." );
        return null;
      } }
      /// <summary>
      /// Per-column flags on top of BoolArray, indexed by ColIdx. When the array is bound to a row,
      /// any change of a bit also marks that column modified, and a change to true also resets the
      /// field. So _IsNull[col] = true both empties the value and records the change. Setting a bit
      /// to its current value does nothing.
      /// </summary>
      public class ColBitArray : Torrerix.Core.BoolArray {
        ModifiedDocBase.Row _Row;
        public ColBitArray( ModifiedDocBase.Row aRow, int aSize ) : 
            base( aSize ) {  _Row = aRow;  }
        public Boolean this[ ModifiedDocBase.ColIdx aCol ] { 
          get { return _BitArray[ (int)aCol ]; } 
          set {
            if( _BitArray[ (int)aCol ] != value ) {
              // Only the null array has a row. The modified array passes null, which keeps the
              // IsModified write below from recursing.
              if( _Row != null ) {
                if( value ) { _Row.Reset( aCol ); }
                _Row.IsModified[ aCol ] = true;
              }
              _BitArray[ (int)aCol ] = value;
            }
          }
        }
      }
    }
    /// <summary>
    /// Column positions used by FieldSize, both bit arrays and the indexers. The values 0 to 14
    /// follow the select order, so adding a column also means changing the 15 used for the array
    /// sizes.
    /// </summary>
    public enum ColIdx : int {
      DOC_ID,
      FOLDER,
      NAME,
      UNIQUEREF,
      DESCRIPTION,
      DOCUMENT_TYPE,
      ISHIDDEN,
      TEMPLATE_ID,
      PROJECT,
      INDEXVALUE,
      INCLUDEINRSSFEED,
      ALWAYSDEPLOY,
      MODIFIED,
      DEPLOY_ID,
      STYLESHEET
    }
  }
}
