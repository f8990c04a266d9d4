/*
 * Maps rows of a query that joins DOC to its DOCITEM records into typed Row objects, and tracks
 * for each of the 17 columns whether it is null and whether it has been changed. The outer reader
 * supplies the SQL, the key column and the field list. Its Read, ByKey, AsArrayList and
 * AsHashtable methods step through results with Next, and CreateCurrentRow validates each row
 * before exposing it. Row keeps one backing field per column, guarded by the _IsNull and
 * _IsModified bit arrays, which are indexed by ColIdx. Because ColIdx values double as positions
 * in FieldSize and the bit arrays, all three must stay in the same order as the SELECT list.
 */
namespace ADOPlusGen {
  using System.Collections;
  using ADOPlus;
  using Torrerix.Core;
  public partial class DocDetailBase : SQLReader {
    public partial class Row:Reader.Row {
      /// <summary>
      /// Maximum string lengths, indexed by ColIdx value; only string columns get an entry, so
      /// integer columns stay 0 and are never length-checked.
      /// </summary>
      public static int[] FieldSize;
      /// <summary>
      /// Holds one bit per column; it is bound to this row, so setting a bit to true also clears
      /// the backing field through Reset and marks the column modified.
      /// </summary>
      protected ColBitArray _IsNull;
      /// <summary>
      /// Holds one bit per column that records which columns were assigned a new value;
      /// IsRowModified reads it.
      /// </summary>
      protected ColBitArray _IsModified;
      static Row () {
        FieldSize = new int[17];
        // NAME (index 2) accepts up to 200 characters, so a 201-character value makes the setter
        // raise an error before anything is stored.
        FieldSize[ 2] = 200;
        FieldSize[ 3] = 10;
        // int.MaxValue means DESCRIPTION has no practical length limit, because a string's Length
        // can never exceed it.
        FieldSize[ 4] = int.MaxValue;
        FieldSize[ 6] = 1;
        FieldSize[10] = 1;
        FieldSize[14] = 1;
      }
      private int _DOC_ID = 0;
      private int _FOLDER = 0;
      private string _NAME = "";
      private string _UNIQUEREF = "";
      private string _DESCRIPTION = "";
      private int _DOCUMENT_TYPE = 0;
      private string _ISHIDDEN = "";
      private int _TEMPLATE_ID = 0;
      private int _PROJECT = 0;
      private int _INDEXVALUE = 0;
      private string _INCLUDEINRSSFEED = "";
      private int _DOCITEM_ID = 0;
      private int _DATASIZE = 0;
      private int _LANGUAGE = 0;
      private string _ALWAYSDEPLOY = "";
      private int _STYLESHEET = 0;
      private int _DEFAULTLANGUAGE = 0;
      public Row () {
        // The array is built with this row as owner, so later changes to a null bit can call back
        // into Reset and IsModified.
        _IsNull = new ColBitArray (this, 17);
        // Every column starts flagged as null, which is why the first assignment of a value that
        // equals the default, such as 0 or "", still counts as a change.
        _IsNull.Reset (true);
        // No owner row is given, so flipping a modified bit never calls back into the row and
        // cannot loop.
        _IsModified = new ColBitArray (null, 17);
      }
      public bool IsRowModified () {
        // Returns true as soon as any of the 17 modified bits is set.
        return !_IsModified.AreAll (false);
      }      
      /// <summary>
      /// Alias for DOC_ID; setting it goes through the DOC_ID setter, so it updates the null and
      /// modified flags the same way.
      /// </summary>
      public int Key {
        get {
          return DOC_ID;
        }
        set {
          DOC_ID = value;
        }
      }
      public int DOC_ID {
        get {
          return _DOC_ID;
        }
        set {
          // Values are stored only when they differ or the column is still null. On a new row,
          // setting DOC_ID to 0 clears the null flag and marks the column modified, but setting 0
          // again afterwards does nothing.
          if (_DOC_ID != value || _IsNull[ColIdx.DOC_ID]) {
            _DOC_ID = value;
            // Clearing the null bit passes through ColBitArray, which does not reset the field on
            // false but does mark the column modified itself.
            _IsNull[ ColIdx.DOC_ID] = false;
            _IsModified[ ColIdx.DOC_ID] = true;
          }
        }
      }
      public int FOLDER {
        get {
          return _FOLDER;
        }
        set {
          if (_FOLDER != value || _IsNull[ ColIdx.FOLDER]) {
            _FOLDER = value;
            _IsNull[ ColIdx.FOLDER] = false;
            _IsModified[ ColIdx.FOLDER] = true;
          }
        }
      }
      public string NAME {
        get {
          return _NAME;
        }
        set {
          // Fails when the new value is longer than the column allows, before the stored value or
          // any flags change.
          exception.e.IfTrue (value.Length > FieldSize[ 2], "Value exceeds maximum length.\nReader: DocDetail\nColumn: NAME\nValue: " + value + "\n");
          if (_NAME != value || _IsNull[ ColIdx.NAME]) {
            _NAME = value;
            _IsNull[ ColIdx.NAME] = false;
            _IsModified[ ColIdx.NAME] = true;
          }
        }
      }
      public string UNIQUEREF {
        get {
          return _UNIQUEREF;
        }
        set {
          exception.e.IfTrue (value.Length > FieldSize[ 3], "Value exceeds maximum length.\nReader: DocDetail\nColumn: UNIQUEREF\nValue: " + value + "\n");
          if (_UNIQUEREF != value || _IsNull[ ColIdx.UNIQUEREF]) {
            _UNIQUEREF = value;
            _IsNull[ ColIdx.UNIQUEREF] = false;
            _IsModified[ ColIdx.UNIQUEREF] = true;
          }
        }
      }
      public string DESCRIPTION {
        get {
          return _DESCRIPTION;
        }
        set {
          exception.e.IfTrue (value.Length > FieldSize[ 4], "Value exceeds maximum length.\nReader: DocDetail\nColumn: DESCRIPTION\nValue: " + value + "\n");
          if (_DESCRIPTION != value || _IsNull[ ColIdx.DESCRIPTION]) {
            _DESCRIPTION = value;
            _IsNull[ ColIdx.DESCRIPTION] = false;
            _IsModified[ ColIdx.DESCRIPTION] = true;
          }
        }
      }
      public int DOCUMENT_TYPE {
        get {
          return _DOCUMENT_TYPE;
        }
        set {
          if (_DOCUMENT_TYPE != value || _IsNull[ ColIdx.DOCUMENT_TYPE]) {
            _DOCUMENT_TYPE = value;
            _IsNull[ ColIdx.DOCUMENT_TYPE] = false;
            _IsModified[ ColIdx.DOCUMENT_TYPE] = true;
          }
        }
      }
      public string ISHIDDEN {
        get {
          return _ISHIDDEN;
        }
        set {
          exception.e.IfTrue (value.Length > FieldSize[ 6], "Value exceeds maximum length.\nReader: DocDetail\nColumn: ISHIDDEN\nValue: " + value + "\n");
          if (_ISHIDDEN != value || _IsNull[ ColIdx.ISHIDDEN]) {
            _ISHIDDEN = value;
            _IsNull[ ColIdx.ISHIDDEN] = false;
            _IsModified[ ColIdx.ISHIDDEN] = true;
          }
        }
      }
      public int TEMPLATE_ID {
        get {
          return _TEMPLATE_ID;
        }
        set {
          if (_TEMPLATE_ID != value || _IsNull[ ColIdx.TEMPLATE_ID]) {
            _TEMPLATE_ID = value;
            _IsNull[ ColIdx.TEMPLATE_ID] = false;
            _IsModified[ ColIdx.TEMPLATE_ID] = true;
          }
        }
      }
      public int PROJECT {
        get {
          return _PROJECT;
        }
        set {
          if (_PROJECT != value || _IsNull[ ColIdx.PROJECT]) {
            _PROJECT = value;
            _IsNull[ ColIdx.PROJECT] = false;
            _IsModified[ ColIdx.PROJECT] = true;
          }
        }
      }
      public int INDEXVALUE {
        get {
          return _INDEXVALUE;
        }
        set {
          if (_INDEXVALUE != value || _IsNull[ ColIdx.INDEXVALUE]) {
            _INDEXVALUE = value;
            _IsNull[ ColIdx.INDEXVALUE] = false;
            _IsModified[ ColIdx.INDEXVALUE] = true;
          }
        }
      }
      public string INCLUDEINRSSFEED {
        get {
          return _INCLUDEINRSSFEED;
        }
        set {
          exception.e.IfTrue (value.Length > FieldSize[10], "Value exceeds maximum length.\nReader: DocDetail\nColumn: INCLUDEINRSSFEED\nValue: " + value + "\n");
          if (_INCLUDEINRSSFEED != value || _IsNull[ ColIdx.INCLUDEINRSSFEED]) {
            _INCLUDEINRSSFEED = value;
            _IsNull[ ColIdx.INCLUDEINRSSFEED] = false;
            _IsModified[ ColIdx.INCLUDEINRSSFEED] = true;
          }
        }
      }
      public int DOCITEM_ID {
        get {
          return _DOCITEM_ID;
        }
        set {
          if (_DOCITEM_ID != value || _IsNull[ ColIdx.DOCITEM_ID]) {
            _DOCITEM_ID = value;
            _IsNull[ ColIdx.DOCITEM_ID] = false;
            _IsModified[ ColIdx.DOCITEM_ID] = true;
          }
        }
      }
      public int DATASIZE {
        get {
          return _DATASIZE;
        }
        set {
          if (_DATASIZE != value || _IsNull[ ColIdx.DATASIZE]) {
            _DATASIZE = value;
            _IsNull[ ColIdx.DATASIZE] = false;
            _IsModified[ ColIdx.DATASIZE] = true;
          }
        }
      }
      public int LANGUAGE {
        get {
          return _LANGUAGE;
        }
        set {
          if (_LANGUAGE != value || _IsNull[ ColIdx.LANGUAGE]) {
            _LANGUAGE = value;
            _IsNull[ ColIdx.LANGUAGE] = false;
            _IsModified[ ColIdx.LANGUAGE] = true;
          }
        }
      }
      public string ALWAYSDEPLOY {
        get {
          return _ALWAYSDEPLOY;
        }
        set {
          exception.e.IfTrue (value.Length > FieldSize[14], "Value exceeds maximum length.\nReader: DocDetail\nColumn: ALWAYSDEPLOY\nValue: " + value + "\n");
          if (_ALWAYSDEPLOY != value || _IsNull[ ColIdx.ALWAYSDEPLOY]) {
            _ALWAYSDEPLOY = value;
            _IsNull[ ColIdx.ALWAYSDEPLOY] = false;
            _IsModified[ ColIdx.ALWAYSDEPLOY] = true;
          }
        }
      }
      public int STYLESHEET {
        get {
          return _STYLESHEET;
        }
        set {
          if (_STYLESHEET != value || _IsNull[ ColIdx.STYLESHEET]) {
            _STYLESHEET = value;
            _IsNull[ ColIdx.STYLESHEET] = false;
            _IsModified[ ColIdx.STYLESHEET] = true;
          }
        }
      }
      public int DEFAULTLANGUAGE {
        get {
          return _DEFAULTLANGUAGE;
        }
        set {
          if (_DEFAULTLANGUAGE != value || _IsNull[ ColIdx.DEFAULTLANGUAGE]) {
            _DEFAULTLANGUAGE = value;
            _IsNull[ ColIdx.DEFAULTLANGUAGE] = false;
            _IsModified[ ColIdx.DEFAULTLANGUAGE] = true;
          }
        }
      }
      /// <summary>
      /// Restores a column's backing field to its type default, 0 or "". The ColBitArray indexer
      /// calls it when a column is flagged null, so the getters then return the default.
      /// </summary>
      protected void Reset (ColIdx aColIdx) {
        switch(aColIdx) {
          case ColIdx.DOC_ID:
            _DOC_ID = 0;
            break;
          case ColIdx.FOLDER:
            _FOLDER = 0;
            break;
          case ColIdx.NAME:
            _NAME = "";
            break;
          case ColIdx.UNIQUEREF:
            _UNIQUEREF = "";
            break;
          case ColIdx.DESCRIPTION:
            _DESCRIPTION = "";
            break;
          case ColIdx.DOCUMENT_TYPE:
            _DOCUMENT_TYPE = 0;
            break;
          case ColIdx.ISHIDDEN:
            _ISHIDDEN = "";
            break;
          case ColIdx.TEMPLATE_ID:
            _TEMPLATE_ID = 0;
            break;
          case ColIdx.PROJECT:
            _PROJECT = 0;
            break;
          case ColIdx.INDEXVALUE:
            _INDEXVALUE = 0;
            break;
          case ColIdx.INCLUDEINRSSFEED:
            _INCLUDEINRSSFEED = "";
            break;
          case ColIdx.DOCITEM_ID:
            _DOCITEM_ID = 0;
            break;
          case ColIdx.DATASIZE:
            _DATASIZE = 0;
            break;
          case ColIdx.LANGUAGE:
            _LANGUAGE = 0;
            break;
          case ColIdx.ALWAYSDEPLOY:
            _ALWAYSDEPLOY = "";
            break;
          case ColIdx.STYLESHEET:
            _STYLESHEET = 0;
            break;
          case ColIdx.DEFAULTLANGUAGE:
            _DEFAULTLANGUAGE = 0;
            break;
        }
      }
      /// <summary>
      /// A bit array addressed by column; when it has an owner row, each change of a bit is
      /// reflected in that row.
      /// </summary>
      public class ColBitArray:BoolArray {
        private Row _Row;
        public ColBitArray (Row aRow, int aSize):base(aSize) {
          _Row = aRow;
        }
        public bool this [ColIdx aCol] {
          get {
            return _BitArray[(int) aCol];
          }
          set {
            // Only real changes of a bit are acted on, so setting a flag to its current value
            // leaves the row and its modified flags untouched.
            if (_BitArray[(int) aCol] != value) {
              if (_Row != null) {
                if (value) {
                  // Marking a column null wipes its value. For example, IsNull[ColIdx.NAME] = true
                  // turns NAME into "" and marks NAME modified.
                  _Row.Reset (aCol);
                }
                // Any change to a null bit, in either direction, counts as a modification of that
                // column.
                _Row.IsModified[aCol] = true;
              }
              _BitArray[(int) aCol] = value;
            }
          }
        }
      }
      public ColBitArray IsNull {
        get {
          return _IsNull;
        } 
      }
      public ColBitArray IsModified {
        get {
          return _IsModified;
        } 
      }
      /// <summary>
      /// Gives untyped access by column through the typed getters, so integer columns come back
      /// boxed. AsHashtable uses it to pick the key column.
      /// </summary>
      public object this [ColIdx aColIdx] {
        get {
          switch (aColIdx) {
            case ColIdx.DOC_ID:
              return DOC_ID;
            case ColIdx.FOLDER:
              return FOLDER;
            case ColIdx.NAME:
              return NAME;
            case ColIdx.UNIQUEREF:
              return UNIQUEREF;
            case ColIdx.DESCRIPTION:
              return DESCRIPTION;
            case ColIdx.DOCUMENT_TYPE:
              return DOCUMENT_TYPE;
            case ColIdx.ISHIDDEN:
              return ISHIDDEN;
            case ColIdx.TEMPLATE_ID:
              return TEMPLATE_ID;
            case ColIdx.PROJECT:
              return PROJECT;
            case ColIdx.INDEXVALUE:
              return INDEXVALUE;
            case ColIdx.INCLUDEINRSSFEED:
              return INCLUDEINRSSFEED;
            case ColIdx.DOCITEM_ID:
              return DOCITEM_ID;
            case ColIdx.DATASIZE:
              return DATASIZE;
            case ColIdx.LANGUAGE:
              return LANGUAGE;
            case ColIdx.ALWAYSDEPLOY:
              return ALWAYSDEPLOY;
            case ColIdx.STYLESHEET:
              return STYLESHEET;
            case ColIdx.DEFAULTLANGUAGE:
              return DEFAULTLANGUAGE;
            default:
              // The return after the throw is there only so every path returns a value.
              exception.e.Throw ("Unknown column.");
              return null;
          }
        }
      }
    }
    /// <summary>
    /// Protected, so outside code gets rows through RowByKey or through derived readers.
    /// </summary>
    protected DocDetailBase (DBConnection aConnection):base (aConnection) {
    }
    public override string KeyFieldName {
      get {
        // Qualified with the table name because both DOC and DOCITEM have a DOC_ID column in the
        // join.
        return "DOC.DOC_ID";
      }
    }
    protected override string _SQL {
      get {
        // The LEFT JOIN keeps documents that have no DOCITEM, and it repeats a document once for
        // each of its items. The column order here must match ColIdx.
        return @"     SELECT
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
       DOCITEM.DOCITEM_ID DOCITEM_ID,
       DOCITEM.DATASIZE DATASIZE,
       DOCITEM.LANGUAGE LANGUAGE,
       ALWAYSDEPLOY,
       STYLESHEET,
       DEFAULTLANGUAGE
FROM DOC
LEFT JOIN DOCITEM ON
			DOCITEM.DOC_ID = DOC.DOC_ID
";
      }
    }
    /// <summary>
    /// Reading every row runs each one through CreateCurrentRow and so through Validate; a row that
    /// fails validation stops the loop with an error.
    /// </summary>
    public void Verify (DBConnection aDB) {
      while (Read () != null)
        ;
    }
    public static Row RowByKey (DBConnection aConnection, int aKeyValue) {
      // The reader is disposed as soon as the lookup returns, so the returned Row must not depend
      // on the reader staying open.
      using (DocDetailBase reader = new DocDetailBase (aConnection)) {
        return reader.ByKey (aKeyValue);
      }
    }
    public Row ByKey (int aKeyValue) {
      // Returns only the first row for the key, so a document with several items yields just one
      // of them, or null if the key is absent.
      SelectByKey (aKeyValue);
      return Read ();
    }
    public static Row RowByKey (DBConnection aConnection, int aKeyValue, bool aMustExist) {
      using (DocDetailBase reader = new DocDetailBase (aConnection)) {
        return reader.ByKey (aKeyValue, aMustExist);
      }
    }
    public Row ByKey (int aKeyValue, bool aMustExist) {
      // Uses the runtime type's name, so a derived reader reports its own name. Looking up a
      // missing key 42 fails with "<TypeName> not found(42)".
      if (aMustExist)
        return ByKey (aKeyValue, GetType ().Name + " not found");
      // When aMustExist is false, a missing key gives null instead of an error.
      return ByKey (aKeyValue);
    }
    public Row ByKey (int aKeyValue, string aMsg) {
      SelectByKey (aKeyValue);
      Row rv = Read ();
      // The key value is appended to the caller's message in parentheses so the failing lookup can
      // be identified.
      exception.e.IfNull (rv, aMsg + "(" + aKeyValue + ")");
      return rv;
    }
    protected void DoValidate (Row aRow) {
      try {
        Validate (aRow);
      }
      catch (EFailedRowValidation e) {
        // Only EFailedRowValidation is caught; it is rethrown with the row's key added to the
        // message. Other exceptions pass through unchanged.
        exception.e.Throw ("\nDocDetail (" + aRow.Key + ")\n" + e.Message);
      }
    }
    /// <summary>
    /// Does nothing by default; derived readers override it to reject rows as they are read.
    /// </summary>
    public virtual void Validate (Row aRow) {}
    protected override string FieldList {
      get {
        // Quoted column names in the same order as ColIdx and the SELECT list.
        return @"""DOC_ID"", ""FOLDER"", ""NAME"", ""UNIQUEREF"", ""DESCRIPTION"", ""DOCUMENT_TYPE"", ""ISHIDDEN"", ""TEMPLATE_ID"", ""PROJECT"", ""INDEXVALUE"", ""INCLUDEINRSSFEED"", ""DOCITEM_ID"", ""DATASIZE"", ""LANGUAGE"", ""ALWAYSDEPLOY"", ""STYLESHEET"", ""DEFAULTLANGUAGE""";
      }
    }
    protected override void CreateCurrentRow () {
      // Each row is validated before it becomes current, so a rejected row is never exposed
      // through Read.
      Row row = new Row (_Reader);
      DoValidate (row);
      _CurrentRow = row;
    }
    public Row Read () {
      // The loops in this class rely on Read returning null once the rows run out.
      base.Next ();
      return (Row) _CurrentRow;
    }
    public override ArrayList AsArrayList () {
      // Collects only the rows not yet read, starting from the reader's current position.
      ArrayList rv = new ArrayList ();
      Row row;
      while ((row = Read ()) != null)
        rv.Add (row);
      return rv;
    }
    public Hashtable AsHashtable () {
      // The default key is DOC_ID. When a document has several items the join repeats its DOC_ID,
      // and only the first row for it is kept (see the join in _SQL).
      return AsHashtable (ColIdx.DOC_ID);
    }
    public Hashtable AsHashtable (ColIdx aColIdx) {
      Hashtable rv = new Hashtable ();
      Row row;
      while ((row = Read ()) != null) {
        // Only the first row for a key is kept, as ByKey does, so a DOC_ID repeated by the join
        // does not reach Hashtable.Add twice.
        if (!rv.ContainsKey (row[aColIdx]))
          rv.Add (row[aColIdx], row);
      }
      return rv;
    }
    /// <summary>
    /// Column positions used by the bit arrays, FieldSize, Reset and the indexer; there are 17 of
    /// them, matching the sizes given to those arrays.
    /// </summary>
    public enum ColIdx:int {
      DOC_ID = 0,
      FOLDER = 1,
      NAME = 2,
      UNIQUEREF = 3,
      DESCRIPTION = 4,
      DOCUMENT_TYPE = 5,
      ISHIDDEN = 6,
      TEMPLATE_ID = 7,
      PROJECT = 8,
      INDEXVALUE = 9,
      INCLUDEINRSSFEED = 10,
      DOCITEM_ID = 11,
      DATASIZE = 12,
      LANGUAGE = 13,
      ALWAYSDEPLOY = 14,
      STYLESHEET = 15,
      DEFAULTLANGUAGE = 16,
    }
  }
}
