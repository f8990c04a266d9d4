/*
 * Reads and writes rows of the DEPENDS table, which has three integer columns, over a Firebird
 * connection. A select such as SelectByKey followed by Read turns each fetched record into a Row
 * through CreateCurrentRow, which validates it before it becomes the current row. Each Row tracks,
 * per column, whether it is null and whether it was changed. Insert and Update build their SQL
 * only from the changed columns. ColIdx numbers the columns and indexes both flag arrays and the
 * Row indexer.
 */
using System.Collections;
#pragma warning disable 1591 // disable warnings for missing XML code comments

namespace ADOPlusGen {
  //========================================================================
  //  DEPENDSBase (TableReader)
  //------------------------------------------------------------------------
  public partial class DEPENDSBase : ADOPlus.TableReader {
    // *** Constructors
    // ----------------------
    protected DEPENDSBase(ADOPlus.DBConnection aConnection) : base(aConnection) {
    }

    // *** Properties
    // --------------------
    public override string  KeyFieldName { get { return "DEPENDS_ID"; } }
    public override string  EntityName   { get { return "DEPENDS"; } }

    /// <summary>
    /// Reading every row runs CreateCurrentRow, and so validation, on each one, so the first
    /// invalid row throws out of the loop.
    /// </summary>
    public void Verify(ADOPlus.DBConnection aDB) {
      do {} while (Read() != null);
    }

    /// <summary>
    /// Uses a short-lived reader that is disposed when the call returns and gives back the first
    /// row for the key. The loops in this class stop on a null Read, so null is what comes back
    /// when nothing matches.
    /// </summary>
    public static DEPENDSBase.Row RowByKey(ADOPlus.DBConnection aConnection, int aKeyValue) {
      using (DEPENDSBase ss = new DEPENDSBase(aConnection)) return ss.ByKey(aKeyValue);
    }
    public static DEPENDSBase.Row RowByKey(ADOPlus.DBConnection aConnection, int aKeyValue, bool aMustExist) {
      using (DEPENDSBase ss = new DEPENDSBase(aConnection)) return ss.ByKey(aKeyValue, aMustExist);
    }
    // Select + Read:
    public DEPENDSBase.Row ByKey(int aKeyValue)                { SelectByKey(aKeyValue); return Read(); }
    /// <summary>
    /// The message uses the runtime type name, so RowByKey(c, 42, true) fails with "DEPENDSBase not
    /// found(42)".
    /// </summary>
    public DEPENDSBase.Row ByKey(int aKeyValue, bool aMustExist)
                                                      { if (aMustExist) return ByKey(aKeyValue, this.GetType().Name + " not found");
                                                                                                   else return                    ByKey(aKeyValue); }
    /// <summary>
    /// The key is appended in parentheses to the caller's message before the null check.
    /// </summary>
    public DEPENDSBase.Row ByKey(int aKeyValue, string aMsg)    { SelectByKey(aKeyValue); DEPENDSBase.Row Result = Read(); Torrerix.Core.exception.e.IfNull(Result, aMsg + "(" + aKeyValue + ")"); return Result; }

    /// <summary>
    /// Only EFailedRowValidation is caught; it is rethrown with the table name and row key on their
    /// own lines. Any other exception passes through unchanged.
    /// </summary>
    protected void DoValidate(DEPENDSBase.Row aRow) {
      try { Validate(aRow); }
      catch (ADOPlus.EFailedRowValidation e) { Torrerix.Core.exception.e.Throw(e.Message + "\nDEPENDS (" + aRow.Key + ")\n"); }
    }

    /// <summary>
    /// The base version accepts every row. An override signals a bad row by throwing
    /// EFailedRowValidation, which DoValidate relabels.
    /// </summary>
    public virtual void Validate(DEPENDSBase.Row aRow) {
      // Needs implementation in DEPENDS->Validate class.
    }
    // *** Methods
    // -----------------
    // - Reading
    protected override string FieldList { get {
      // Column order here matches the ColIdx numbering 0, 1, 2.
      return ("" + "\"DEPENDS_ID\", "+"\"DOCITEM_ID\", "+"\"DEPENDS_ON_DOC_ID\"");} }
    /// <summary>
    /// Validation runs before assignment, so a row that fails it never becomes _CurrentRow.
    /// </summary>
    protected override void CreateCurrentRow() {
      DEPENDSBase.Row r = new DEPENDSBase.Row(_Reader);
      DoValidate(r);
      _CurrentRow = r;
    }
    /// <summary>
    /// Next advances the base reader, and the cast is valid because CreateCurrentRow only stores
    /// DEPENDSBase.Row objects.
    /// </summary>
    public DEPENDSBase.Row Read() { Next(); return (DEPENDSBase.Row)_CurrentRow; }

    // - Writing (part of Row)
    public void Insert(DEPENDSBase.Row aRow) {
      // A row is validated before any SQL is built, so an invalid row never reaches the database.
      DoValidate(aRow);
      System.Text.StringBuilder q = new System.Text.StringBuilder("INSERT INTO `DEPENDS` (");
      DEPENDSBase.Row.ColBitArray modified = aRow.IsModified;
      // Only columns flagged as modified are listed, so untouched columns are left to the
      // database.
      if (modified[DEPENDSBase.ColIdx.DEPENDS_ID]) q.Append("`DEPENDS_ID`, ");
      if (modified[DEPENDSBase.ColIdx.DOCITEM_ID]) q.Append("`DOCITEM_ID`, ");
      if (modified[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]) q.Append("`DEPENDS_ON_DOC_ID`, ");
      // Dropping two characters removes the trailing ", " left by the last appended column.
      q.Length -= 2; q.Append(") VALUES (");
      // Placeholders follow the same flags in the same order as the column list, so the positions
      // line up.
      if (modified[DEPENDSBase.ColIdx.DEPENDS_ID]) q.Append("@PDEPENDS_ID, ");
      if (modified[DEPENDSBase.ColIdx.DOCITEM_ID]) q.Append("@PDOCITEM_ID, ");
      if (modified[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]) q.Append("@PDEPENDS_ON_DOC_ID, ");
      q.Length -= 2; q.Append(")");
      using (FirebirdSql.Data.FirebirdClient.FbCommand command = Connection.PrepareQuery(q.ToString())) {
        // A column flagged null is sent as a null parameter value instead of its zero field value.
        if (aRow.IsModified[DEPENDSBase.ColIdx.DEPENDS_ID]) { command.Parameters.Add("@PDEPENDS_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DEPENDSBase.ColIdx.DEPENDS_ID] ? null : (object)aRow.DEPENDS_ID; }
        if (aRow.IsModified[DEPENDSBase.ColIdx.DOCITEM_ID]) { command.Parameters.Add("@PDOCITEM_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DEPENDSBase.ColIdx.DOCITEM_ID] ? null : (object)aRow.DOCITEM_ID; }
        if (aRow.IsModified[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]) { command.Parameters.Add("@PDEPENDS_ON_DOC_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID] ? null : (object)aRow.DEPENDS_ON_DOC_ID; }
        Connection.Execute(command, 1);
      }
    }
    public void Update(DEPENDSBase.Row aRow) {
      DoValidate(aRow);
      // An unchanged row costs no statement at all.
      if (!aRow.IsRowModified()) return; 
      System.Text.StringBuilder q = new System.Text.StringBuilder("UPDATE `DEPENDS` SET ");
      // DEPENDS_ID is never placed in SET, because it selects the record in the WHERE clause.
      if (aRow.IsModified[DEPENDSBase.ColIdx.DOCITEM_ID]) q.Append("`DOCITEM_ID`=@PDOCITEM_ID, ");
      if (aRow.IsModified[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]) q.Append("`DEPENDS_ON_DOC_ID`=@PDEPENDS_ON_DOC_ID, ");
      // When only DEPENDS_ID changed, nothing follows " SET ", so no statement is run.
      if (q.ToString().EndsWith(" SET ")) return;
      // Example: with only DOCITEM_ID modified and key 7, the text becomes "UPDATE `DEPENDS` SET
      // `DOCITEM_ID`=@PDOCITEM_ID where `DEPENDS_ID`=7".
      q.Length -= 2; q.Append(" where `DEPENDS_ID`=" + aRow.DEPENDS_ID.ToString());
      using (FirebirdSql.Data.FirebirdClient.FbCommand command = Connection.PrepareQuery(q.ToString())) {
        if (aRow.IsModified[DEPENDSBase.ColIdx.DEPENDS_ID]) command.Parameters.Add("@PDEPENDS_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DEPENDSBase.ColIdx.DEPENDS_ID] ? null : (object)aRow.DEPENDS_ID;
        if (aRow.IsModified[DEPENDSBase.ColIdx.DOCITEM_ID]) command.Parameters.Add("@PDOCITEM_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DEPENDSBase.ColIdx.DOCITEM_ID] ? null : (object)aRow.DOCITEM_ID;
        if (aRow.IsModified[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]) command.Parameters.Add("@PDEPENDS_ON_DOC_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID] ? null : (object)aRow.DEPENDS_ON_DOC_ID;
        Connection.Execute(command, 1);
      }
    }

    // - Transforming
    public override System.Collections.ArrayList             AsArrayList()                        { ArrayList result = new ArrayList();                                                                                 DEPENDSBase.Row row; while ((row = Read()) != null) result.Add(row);               return result; }
    /// <summary>
    /// Keys are the boxed DEPENDS_ID values of the remaining rows of the current selection.
    /// </summary>
    public        System.Collections.Hashtable               AsHashtable()                        { return AsHashtable(DEPENDSBase.ColIdx.DEPENDS_ID); }
    /// <summary>
    /// Only the first row for a key is kept, so grouping by a non-unique column such as
    /// DOCITEM_ID gives one row per value.
    /// </summary>
    public        System.Collections.Hashtable               AsHashtable(DEPENDSBase.ColIdx aColIdx)  { Hashtable result = new Hashtable();                                                                    DEPENDSBase.Row row; while ((row = Read()) != null) if (!result.ContainsKey(row[aColIdx])) result.Add(row[aColIdx], row); return result; }
    // *** Embedded classes (2)
    // --------------------------
    public partial class Row : ADOPlus.Reader.Row {
      public static int[] FieldSize = new int[3];

      // Attributes
      protected DEPENDSBase.Row.ColBitArray _IsNull;
      /// <summary>
      /// Plain flags, not tied to the row, so setting one never touches a field value.
      /// </summary>
      protected DEPENDSBase.Row.ColBitArray _IsModified;
      public DEPENDSBase.Row.ColBitArray IsNull { get { return _IsNull; } }
      public DEPENDSBase.Row.ColBitArray IsModified { get { return _IsModified; } }

      // Fields
      private int _DEPENDS_ID = new int();
      private int _DOCITEM_ID = new int();
      private int _DEPENDS_ON_DOC_ID = new int();

      public Row() : base() {
        // _IsNull is bound to this row, so flipping a null flag through its indexer also zeroes
        // the field and marks it modified.
        _IsNull = new DEPENDSBase.Row.ColBitArray(this, 3); _IsNull.Reset(true);
        _IsModified = new DEPENDSBase.Row.ColBitArray(null, 3);
      }
      /// <summary>
      /// True when at least one column flag is set in _IsModified.
      /// </summary>
      public bool IsRowModified() { return !_IsModified.AreAll(false); }
      public int Key { get { return DEPENDS_ID; } set { DEPENDS_ID = value; } }
      /// <summary>
      /// Assigns only on a real change or while the column is null. Example: on a fresh row,
      /// setting DEPENDS_ID to 0 still clears the null flag and marks the column modified.
      /// </summary>
      public int DEPENDS_ID                 { get { return _DEPENDS_ID;           } set { if (_DEPENDS_ID       != value || _IsNull[DEPENDSBase.ColIdx.DEPENDS_ID]       ) { _DEPENDS_ID         = value;         _IsNull[DEPENDSBase.ColIdx.DEPENDS_ID]       = false; _IsModified[DEPENDSBase.ColIdx.DEPENDS_ID]       = true; } } }
      public int DOCITEM_ID                 { get { return _DOCITEM_ID;           } set { if (_DOCITEM_ID       != value || _IsNull[DEPENDSBase.ColIdx.DOCITEM_ID]       ) { _DOCITEM_ID         = value;         _IsNull[DEPENDSBase.ColIdx.DOCITEM_ID]       = false; _IsModified[DEPENDSBase.ColIdx.DOCITEM_ID]       = true; } } }
      public int DEPENDS_ON_DOC_ID          { get { return _DEPENDS_ON_DOC_ID;    } set { if (_DEPENDS_ON_DOC_ID!= value || _IsNull[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]) { _DEPENDS_ON_DOC_ID  = value;         _IsNull[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]= false; _IsModified[DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID]= true; } } }


      /// <summary>
      /// Gives a column back its default of 0 when it is flagged null.
      /// </summary>
      protected void Reset(DEPENDSBase.ColIdx aColIdx) {
        switch (aColIdx) {
          case DEPENDSBase.ColIdx.DEPENDS_ID: _DEPENDS_ID = 0; break;
          case DEPENDSBase.ColIdx.DOCITEM_ID: _DOCITEM_ID = 0; break;
          case DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID: _DEPENDS_ON_DOC_ID = 0; break;
        }
      }
      /// <summary>
      /// Returns a boxed int, so Hashtable keys built from it compare by value.
      /// </summary>
      public object this[DEPENDSBase.ColIdx aColIdx] { get {
        switch (aColIdx) {
          case DEPENDSBase.ColIdx.DEPENDS_ID: return DEPENDS_ID;
          case DEPENDSBase.ColIdx.DOCITEM_ID: return DOCITEM_ID;
          case DEPENDSBase.ColIdx.DEPENDS_ON_DOC_ID: return DEPENDS_ON_DOC_ID;
        } Torrerix.Core.exception.e.Throw("Unknown column."); return null; } }

      public class ColBitArray : Torrerix.Core.BoolArray {
        private DEPENDSBase.Row _Row;
        public ColBitArray(DEPENDSBase.Row aRow, int aSize) : base(aSize) { _Row = aRow; }
        /// <summary>
        /// On a change, an array bound to a row zeroes the field when the bit turns true and marks
        /// the column modified either way. This does not recurse, because IsModified's array is
        /// bound to no row.
        /// </summary>
        public bool  this[DEPENDSBase.ColIdx aCol]  { get { return _BitArray[(int)aCol]; } set {
          if (_BitArray[(int)aCol] != value)    {
            if (_Row != null) {
              if (value) _Row.Reset(aCol);
              _Row.IsModified[aCol] = true;
            }
            _BitArray[(int)aCol] = value; } } }
      }
    }
    // *** ColIdx  (DEPENDSBase)
    // ---------------------------
    public enum ColIdx { DEPENDS_ID = 0, DOCITEM_ID = 1, DEPENDS_ON_DOC_ID = 2 }
  }
  #pragma warning restore 1591
} // end of namespace: ADOPlusGen
//========== DEPENDSBase ============================================================
