/*
 * Maps the DOCITEM table to a typed Row with one property per column, and reads, inserts and
 * updates those rows through Firebird parameters. Each Row carries two flag arrays indexed by
 * ColIdx. IsNull changes reset or reinstate a column's value. IsModified is raised by the property
 * setters and tells Insert and Update which columns go into the SQL. A row built in
 * CreateCurrentRow passes DoValidate, and so the overridable Validate, before it becomes the
 * current row that Read returns; Insert and Update run the same validation first, and ByKey,
 * RowByKey, AsArrayList and AsHashtable all work through Read.
 */
using System;
using System.Collections;
using System.Text;
using Torrerix.Core;
using ADOPlus;

namespace ADOPlusGen
{
  /// <summary>Base reader for table DOCITEM</summary>
  public partial class DOCITEMBase : TableReader
  {
    /// <summary>DOCITEM (DOCITEMBase.Row) column indexes</summary>
    public enum ColIdx
    {
      /// <summary>table key</summary>
      DOCITEM_ID = 0,
      /// <summary>
      /// The numbers double as positions in the 11-entry FieldSize, IsNull and IsModified arrays,
      /// so they must stay 0 to 10 with no gaps; a new column also needs Reset, the indexer,
      /// FieldList, Insert and Update extended.
      /// </summary>
      DOC_ID = 1,
      TEMPLATE = 2,
      TITLE = 3,
      CREATED = 4,
      MODIFIED = 5,
      DATASIZE = 6,
      LOCKEDBY = 7,
      LANGUAGE = 8,
      ISINSYNC = 9,
      SUMMARY = 10,
    }

    /// <summary>DOCITEM row</summary>
    public partial class Row : ADOPlus.Reader.Row
    {
      /// <summary>Maximum lenghts of string values</summary>
      public static int[] FieldSize = new int[11];
      /// <summary>
      /// Only the string columns TITLE, ISINSYNC and SUMMARY get a limit; the int and DateTime
      /// entries stay 0 and no setter reads them.
      /// </summary>
      static Row()
      {
        FieldSize[3] = 255;
        FieldSize[9] = 1;
        FieldSize[10] = int.MaxValue;
      }

      /// <summary>See ColBitArray</summary>
      protected ColBitArray _IsNull;
      /// <summary>IsNull[ColIdx.CREATED DOCITEM_ID]</summary>
      public ColBitArray IsNull
      {
        get { return _IsNull; }
      }
      /// <summary>See ColBitArray</summary>
      protected ColBitArray _IsModified;
      /// <summary>IsModified[ColIdx.CREATED DOCITEM_ID]</summary>
      public ColBitArray IsModified
      {
        get { return _IsModified; }
      }
      /// <summary>
      /// Flag array whose indexer ties a flag change to its owning row when one is given: flipping
      /// a flag to true resets the column's backing value via Row.Reset, flipping it to false marks
      /// the column in IsModified. Row builds IsNull with itself as owner and IsModified with null,
      /// so IsModified changes have no side effects.
      /// </summary>
      public class ColBitArray : BoolArray
      {
        /// <summary>
        /// Owning row, or null for a plain flag array.
        /// </summary>
        private Row _Row;
        /// <summary>Creates a new column Bit array</summary>
        public ColBitArray(Row aRow, int aSize) : base(aSize)
        {
          _Row = aRow;
        }
        /// <summary>Column Bit set</summary>
        public bool this[ColIdx aCol]
        {
          get { return _BitArray[(int)aCol]; }
          set
          {
            // Comparing first means assigning the flag it already holds skips both the reset and
            // the modified mark.
            if (_BitArray[(int)aCol] != value) {
              if (_Row != null) {
                if (value) {
                  // Making a column null writes its default into the backing field, e.g. TITLE
                  // becomes an empty string, so the property no longer returns the old value.
                  _Row.Reset(aCol);
                }
                else {
                  // Clearing the null flag counts as a change even when the value itself is
                  // unchanged.
                  _Row.IsModified[aCol] = true;
                }
              }
              _BitArray[(int)aCol] = value;
            }
          }
        }
      }

      /// <summary>Table key value</summary>
      public int Key
      {
        // Alias for DOCITEM_ID; setting it goes through that setter, so it also clears the null
        // flag and marks the key modified.
        get { return DOCITEM_ID; }
        set { DOCITEM_ID = value; }
      }

      #region Fields

      #region DOCITEM_ID
      private int _DOCITEM_ID = 0;
      /// <summary>table key</summary>
      public int DOCITEM_ID
      {
        get { return _DOCITEM_ID; }
        set
        {
          // A same-value assignment is skipped only while the column is not null. Example: on a
          // new Row _DOCITEM_ID is 0 and IsNull is true, so assigning 0 still clears IsNull and
          // marks DOCITEM_ID modified, which makes Insert send it.
          if (value == _DOCITEM_ID && !_IsNull[ColIdx.DOCITEM_ID]) return;
          _DOCITEM_ID = value;
          // When the flag was true, this assignment already sets IsModified through ColBitArray;
          // the next line covers the case where it was already false.
          _IsNull[ColIdx.DOCITEM_ID] = false;
          _IsModified[ColIdx.DOCITEM_ID] = true;
        }
      }
      #endregion DOCITEM_ID
      #region DOC_ID
      private int _DOC_ID = 0;
      public int DOC_ID
      {
        get { return _DOC_ID; }
        set
        {
          if (value == _DOC_ID && !_IsNull[ColIdx.DOC_ID]) return;
          _DOC_ID = value;
          _IsNull[ColIdx.DOC_ID] = false;
          _IsModified[ColIdx.DOC_ID] = true;
        }
      }
      #endregion DOC_ID
      #region TEMPLATE
      private int _TEMPLATE = 0;
      public int TEMPLATE
      {
        get { return _TEMPLATE; }
        set
        {
          if (value == _TEMPLATE && !_IsNull[ColIdx.TEMPLATE]) return;
          _TEMPLATE = value;
          _IsNull[ColIdx.TEMPLATE] = false;
          _IsModified[ColIdx.TEMPLATE] = true;
        }
      }
      #endregion TEMPLATE
      #region TITLE
      private string _TITLE = "";
      public string TITLE
      {
        get { return _TITLE; }
        set
        {
          // A null value fails at value.Length before the comparison, so a null column is
          // expressed through IsNull instead. The limit is FieldSize[3], 255; a 256-character
          // title makes the IfTrue condition true.
          exception.e.IfTrue(value.Length > FieldSize[3], "Value exceeds maximum length.\nReader: DOCITEM\nColumn: TITLE\nValue: " + value + "\n");
          if (_TITLE != value || IsNull[ColIdx.TITLE]) {
            _TITLE = value;
            _IsNull[ColIdx.TITLE] = false;
            _IsModified[ColIdx.TITLE] = true;
          }
        }
      }
      #endregion TITLE
      #region CREATED
      /// <summary>
      /// Matches the default Reset restores for CREATED, so a fresh row and a nulled one hold the
      /// same value.
      /// </summary>
      private DateTime _CREATED = DateTime.MinValue;
      public DateTime CREATED
      {
        get { return _CREATED; }
        set
        {
          // DateTime equality compares ticks only and ignores Kind, so a Utc and a Local value
          // with equal ticks count as the same and the assignment is skipped.
          if (_CREATED != value || _IsNull[ColIdx.CREATED]) {
            _CREATED = value;
            _IsNull[ColIdx.CREATED] = false;
            _IsModified[ColIdx.CREATED] = true;
          }
        }
      }
      #endregion CREATED
      #region MODIFIED
      private DateTime _MODIFIED = DateTime.MinValue;
      public DateTime MODIFIED
      {
        get { return _MODIFIED; }
        set
        {
          if (_MODIFIED != value || _IsNull[ColIdx.MODIFIED]) {
            _MODIFIED = value;
            _IsNull[ColIdx.MODIFIED] = false;
            _IsModified[ColIdx.MODIFIED] = true;
          }
        }
      }
      #endregion MODIFIED
      #region DATASIZE
      private int _DATASIZE = 0;
      public int DATASIZE
      {
        get { return _DATASIZE; }
        set
        {
          if (_DATASIZE != value || _IsNull[ColIdx.DATASIZE]) {
            _DATASIZE = value;
            _IsNull[ColIdx.DATASIZE] = false;
            _IsModified[ColIdx.DATASIZE] = true;
          }
        }
      }
      #endregion DATASIZE
      #region LOCKEDBY
      private int _LOCKEDBY = 0;
      public int LOCKEDBY
      {
        get { return _LOCKEDBY; }
        set
        {
          if (_LOCKEDBY != value || _IsNull[ColIdx.LOCKEDBY]) {
            _LOCKEDBY = value;
            _IsNull[ColIdx.LOCKEDBY] = false;
            _IsModified[ColIdx.LOCKEDBY] = true;
          }
        }
      }
      #endregion LOCKEDBY
      #region LANGUAGE
      private int _LANGUAGE = 0;
      public int LANGUAGE
      {
        get { return _LANGUAGE; }
        set
        {
          if (_LANGUAGE != value || _IsNull[ColIdx.LANGUAGE]) {
            _LANGUAGE = value;
            _IsNull[ColIdx.LANGUAGE] = false;
            _IsModified[ColIdx.LANGUAGE] = true;
          }
        }
      }
      #endregion LANGUAGE
      #region ISINSYNC
      private string _ISINSYNC = "";
      public string ISINSYNC
      {
        get { return _ISINSYNC; }
        set
        {
          // FieldSize[9] is 1, so only an empty or one-character string stays within the limit;
          // "ab" makes the condition true.
          exception.e.IfTrue(value.Length > FieldSize[9], "Value exceeds maximum length.\nReader: DOCITEM\nColumn: ISINSYNC\nValue: " + value + "\n");
          if (_ISINSYNC != value || IsNull[ColIdx.ISINSYNC]) {
            _ISINSYNC = value;
            _IsNull[ColIdx.ISINSYNC] = false;
            _IsModified[ColIdx.ISINSYNC] = true;
          }
        }
      }
      #endregion ISINSYNC
      #region SUMMARY
      private string _SUMMARY = "";
      public string SUMMARY
      {
        get { return _SUMMARY; }
        set
        {
          // value.Length is an int and can never exceed int.MaxValue, so for SUMMARY only the null
          // case matters here.
          exception.e.IfTrue(value.Length > FieldSize[10], "Value exceeds maximum length.\nReader: DOCITEM\nColumn: SUMMARY\nValue: " + value + "\n");
          if (_SUMMARY != value || IsNull[ColIdx.SUMMARY]) {
            _SUMMARY = value;
            _IsNull[ColIdx.SUMMARY] = false;
            _IsModified[ColIdx.SUMMARY] = true;
          }
        }
      }
      #endregion SUMMARY

      #endregion Fields

      /// <summary>Resets column defaults</summary>
      protected void Reset(ColIdx aColIdx)
      {
        // Writes the default straight into the backing field, bypassing the setters, so neither
        // flag array changes here; the defaults match the field initializers. A ColIdx value not
        // listed does nothing.
        switch (aColIdx) {
          case ColIdx.DOCITEM_ID: _DOCITEM_ID = 0; break;
          case ColIdx.DOC_ID: _DOC_ID = 0; break;
          case ColIdx.TEMPLATE: _TEMPLATE = 0; break;
          case ColIdx.TITLE: _TITLE = ""; break;
          case ColIdx.CREATED: _CREATED = DateTime.MinValue; break;
          case ColIdx.MODIFIED: _MODIFIED = DateTime.MinValue; break;
          case ColIdx.DATASIZE: _DATASIZE = 0; break;
          case ColIdx.LOCKEDBY: _LOCKEDBY = 0; break;
          case ColIdx.LANGUAGE: _LANGUAGE = 0; break;
          case ColIdx.ISINSYNC: _ISINSYNC = ""; break;
          case ColIdx.SUMMARY: _SUMMARY = ""; break;
        }
      }

      /// <summary>Gets column value</summary>
      public object this[ColIdx aColIdx]
      {
        get
        {
          // Values come boxed through the properties, so a null column yields its default (0, ""
          // or DateTime.MinValue) rather than null; check IsNull when the distinction matters.
          // AsHashtable uses these boxed values as keys.
          switch (aColIdx) {
            case ColIdx.DOCITEM_ID: return DOCITEM_ID;
            case ColIdx.DOC_ID: return DOC_ID;
            case ColIdx.TEMPLATE: return TEMPLATE;
            case ColIdx.TITLE: return TITLE;
            case ColIdx.CREATED: return CREATED;
            case ColIdx.MODIFIED: return MODIFIED;
            case ColIdx.DATASIZE: return DATASIZE;
            case ColIdx.LOCKEDBY: return LOCKEDBY;
            case ColIdx.LANGUAGE: return LANGUAGE;
            case ColIdx.ISINSYNC: return ISINSYNC;
            case ColIdx.SUMMARY: return SUMMARY;
            default:
              exception.e.Throw("Unknown column.");
              return null;
          }
        }
      }
      public bool IsRowModified()
      {
        // True as soon as any column's modified flag is set, i.e. when not all flags are false;
        // Update does nothing for a row where this is false.
        return _IsModified.AreAll(false) == false;
      }
      public Row()
      {
        // A new row starts with every column null, so a column counts as set only once a setter or
        // a false IsNull assignment touches it.
        _IsNull = new ColBitArray(this, 11);
        _IsNull.Reset(true); // all true
        // No owner row, so setting these flags never triggers a reset or another flag.
        _IsModified = new ColBitArray(null, 11);
      }
    } // Row

    /// <summary>Constructor</summary>
    protected DOCITEMBase(DBConnection aConnection) : base(aConnection)
    {
    }
    public override string KeyFieldName { get { return "DOCITEM_ID"; } }
    public override string EntityName { get { return "DOCITEM"; } }

    /// <summary>Reads all records in order to verify consistency and validity</summary>
    public void Verify(DBConnection aDB)
    {
      while (Read() != null) ;
    }
    /// <summary>Forwards to a row of a new instance of a reader defined by aKeyValue</summary>
    public static Row RowByKey(DBConnection aConnection, Int32 aKeyValue)
    {
      // The temporary reader is disposed when the using block ends, after ByKey has produced the
      // row.
      using (DOCITEMBase r = new DOCITEMBase(aConnection)) {
        return r.ByKey(aKeyValue);
      }
    }
    /// <summary>Forwards to a row of a new instance of a reader defined by aKeyValue</summary>
    /// <param name="aMustExist">true = Throws an exception if not found</param>
    public static Row RowByKey(DBConnection aConnection, Int32 aKeyValue, bool aMustExist)
    {
      using (DOCITEMBase r = new DOCITEMBase(aConnection)) {
        return r.ByKey(aKeyValue, aMustExist);
      }
    }
    /// <summary>Forwards to a row of the current reader defined by aKeyValue</summary>
    public Row ByKey(Int32 aKeyValue)
    {
      // Selection and read happen on this reader, so its current row becomes the keyed row.
      SelectByKey(aKeyValue);
      return Read();
    }
    /// <summary>Forwards to a row of the current reader defined by aKeyValue</summary>
    /// <param name="aMustExist">true = Throws an exception if not found</param>
    public Row ByKey(Int32 aKeyValue, bool aMustExist)
    {
      // GetType().Name is the runtime type, so on a subclass instance the message names the
      // subclass.
      if (aMustExist) return ByKey(aKeyValue, GetType().Name + " not found");
      return ByKey(aKeyValue);
    }
    /// <summary>Forwards to a row of the current reader defined by aKeyValue</summary>
    /// <param name="aMsg">Exception message if not found</param>
    public Row ByKey(Int32 aKeyValue, string aMsg)
    {
      SelectByKey(aKeyValue);
      Row R = Read();
      // The key is appended to the message, e.g. key 42 on a DOCITEMBase gives "DOCITEMBase not
      // found(42)", with no space before the parenthesis.
      exception.e.IfNull(R, aMsg + "(" + aKeyValue + ")");
      return R;
    }

    /// <summary>
    /// Wraps the overridable Validate: an EFailedRowValidation has its message extended with the
    /// table and key and is handed to EFailedRowValidation.e.Throw, e.g. message "bad" on key 7
    /// becomes "bad\nDOCITEM (7)\n". Exceptions of other types propagate unchanged. Insert, Update
    /// and CreateCurrentRow call it before writing or publishing the row.
    /// </summary>
    protected void DoValidate(Row aRow)
    {
      try {
        Validate(aRow);
      }
      catch (EFailedRowValidation ex) {
        EFailedRowValidation.e.Throw(ex.Message + "\nDOCITEM (" + aRow.Key + ")\n");
      }
    }

    /// <summary>Validates a row, throws exceptions on invalid values. Override for customized validation.</summary>
    public virtual void Validate(Row aRow)
    {
    }
    /// <summary>
    /// Column names in ColIdx order, each double-quoted.
    /// </summary>
    protected override string FieldList
    {
      get { return "\"DOCITEM_ID\", \"DOC_ID\", \"TEMPLATE\", \"TITLE\", \"CREATED\", \"MODIFIED\", \"DATASIZE\", \"LOCKEDBY\", \"LANGUAGE\", \"ISINSYNC\", \"SUMMARY\""; }
    }
    protected override void CreateCurrentRow()
    {
      Row CurrentRow = new Row(_Reader);
      // Validation runs before the assignment, so if it throws, _CurrentRow keeps the previous
      // row.
      DoValidate(CurrentRow);
      _CurrentRow = CurrentRow;
    }
    /// <summary>Selects a record or Next... to actual record</summary>
    public new Row Read()
    {
      // Advances with base.Next and casts whatever _CurrentRow holds; the loops in Verify,
      // AsArrayList and AsHashtable stop when this returns null.
      base.Next();
      return (Row)_CurrentRow;
    }
    /// <summary>Inserts a new record into the database</summary>
    public void Insert(Row aRow)
    {
      System.Text.StringBuilder sql;
      // Validation runs before any SQL is built.
      DoValidate(aRow);
      sql = new System.Text.StringBuilder("INSERT INTO `DOCITEM` (");
      // Only columns flagged modified are listed, so unset columns are left to the database.
      // Example: with only TITLE and CREATED set the statement is INSERT INTO `DOCITEM` (`TITLE`,
      // `CREATED`) VALUES (@PTITLE, @PCREATED).
      if (aRow.IsModified[DOCITEMBase.ColIdx.DOCITEM_ID]) sql.Append("`DOCITEM_ID`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.DOC_ID]) sql.Append("`DOC_ID`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.TEMPLATE]) sql.Append("`TEMPLATE`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.TITLE]) sql.Append("`TITLE`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.CREATED]) sql.Append("`CREATED`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.MODIFIED]) sql.Append("`MODIFIED`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.DATASIZE]) sql.Append("`DATASIZE`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.LOCKEDBY]) sql.Append("`LOCKEDBY`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.LANGUAGE]) sql.Append("`LANGUAGE`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.ISINSYNC]) sql.Append("`ISINSYNC`, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.SUMMARY]) sql.Append("`SUMMARY`, ");
      // Drops the trailing ", " after the last column; this assumes at least one column was
      // appended.
      sql.Length -= 2;
      sql.Append(") VALUES (");
      if (aRow.IsModified[DOCITEMBase.ColIdx.DOCITEM_ID]) sql.Append("@PDOCITEM_ID, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.DOC_ID]) sql.Append("@PDOC_ID, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.TEMPLATE]) sql.Append("@PTEMPLATE, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.TITLE]) sql.Append("@PTITLE, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.CREATED]) sql.Append("@PCREATED, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.MODIFIED]) sql.Append("@PMODIFIED, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.DATASIZE]) sql.Append("@PDATASIZE, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.LOCKEDBY]) sql.Append("@PLOCKEDBY, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.LANGUAGE]) sql.Append("@PLANGUAGE, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.ISINSYNC]) sql.Append("@PISINSYNC, ");
      if (aRow.IsModified[DOCITEMBase.ColIdx.SUMMARY]) sql.Append("@PSUMMARY, ");
      sql.Length -= 2;
      sql.Append(")");
      using (var q = Connection.PrepareQuery(sql.ToString())) {
        // Parameters are added under the same flags as the placeholders, so names and values line
        // up; a column flagged modified but still null binds a database null.
        if (aRow.IsModified[DOCITEMBase.ColIdx.DOCITEM_ID])  q.Parameters.Add("@PDOCITEM_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.DOCITEM_ID] ? null : (object)aRow.DOCITEM_ID;
        if (aRow.IsModified[DOCITEMBase.ColIdx.DOC_ID])       q.Parameters.Add("@PDOC_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.DOC_ID] ? null : (object)aRow.DOC_ID;
        if (aRow.IsModified[DOCITEMBase.ColIdx.TEMPLATE])    q.Parameters.Add("@PTEMPLATE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.TEMPLATE] ? null : (object)aRow.TEMPLATE;
        if (aRow.IsModified[DOCITEMBase.ColIdx.TITLE])        q.Parameters.Add("@PTITLE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[DOCITEMBase.ColIdx.TITLE] ? null : (object)aRow.TITLE;
        if (aRow.IsModified[DOCITEMBase.ColIdx.CREATED])      q.Parameters.Add("@PCREATED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = aRow.IsNull[DOCITEMBase.ColIdx.CREATED] ? null : (object)aRow.CREATED;
        if (aRow.IsModified[DOCITEMBase.ColIdx.MODIFIED]) { var p = q.Parameters.Add("@PMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);                                            p.Value = aRow.IsNull[DOCITEMBase.ColIdx.MODIFIED] ? null : (object)aRow.MODIFIED; }
        if (aRow.IsModified[DOCITEMBase.ColIdx.DATASIZE])     q.Parameters.Add("@PDATASIZE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.DATASIZE] ? null : (object)aRow.DATASIZE;
        if (aRow.IsModified[DOCITEMBase.ColIdx.LOCKEDBY])     q.Parameters.Add("@PLOCKEDBY", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.LOCKEDBY] ? null : (object)aRow.LOCKEDBY;
        if (aRow.IsModified[DOCITEMBase.ColIdx.LANGUAGE])     q.Parameters.Add("@PLANGUAGE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.LANGUAGE] ? null : (object)aRow.LANGUAGE;
        if (aRow.IsModified[DOCITEMBase.ColIdx.ISINSYNC])     q.Parameters.Add("@PISINSYNC", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[DOCITEMBase.ColIdx.ISINSYNC] ? null : (object)aRow.ISINSYNC;
        if (aRow.IsModified[DOCITEMBase.ColIdx.SUMMARY])      q.Parameters.Add("@PSUMMARY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[DOCITEMBase.ColIdx.SUMMARY] ? null : (object)aRow.SUMMARY;
        Connection.Execute(q, 1);
      }
    }
    /// <summary>Updates a record into the database</summary>
    public void Update(Row aRow)
    {
      System.Text.StringBuilder sql;
      DoValidate(aRow);
      if (aRow.IsRowModified()) {
        sql = new System.Text.StringBuilder("UPDATE `DOCITEM` SET ");
        // DOCITEM_ID is never in the SET list; the row is found by the Row's current DOCITEM_ID in
        // the WHERE clause, so changing the key before Update targets the row with the new key.
        if (aRow.IsModified[DOCITEMBase.ColIdx.DOC_ID]) sql.Append("`DOC_ID`=@PDOC_ID, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.TEMPLATE]) sql.Append("`TEMPLATE`=@PTEMPLATE, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.TITLE]) sql.Append("`TITLE`=@PTITLE, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.CREATED]) sql.Append("`CREATED`=@PCREATED, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.MODIFIED]) sql.Append("`MODIFIED`=@PMODIFIED, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.DATASIZE]) sql.Append("`DATASIZE`=@PDATASIZE, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.LOCKEDBY]) sql.Append("`LOCKEDBY`=@PLOCKEDBY, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.LANGUAGE]) sql.Append("`LANGUAGE`=@PLANGUAGE, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.ISINSYNC]) sql.Append("`ISINSYNC`=@PISINSYNC, ");
        if (aRow.IsModified[DOCITEMBase.ColIdx.SUMMARY]) sql.Append("`SUMMARY`=@PSUMMARY, ");
        // When the key is the only modified column the SET list stays empty and no statement is
        // executed.
        if (sql.ToString().EndsWith(" SET ")) return;
        sql.Length -= 2;
        // The key is concatenated as an int literal rather than bound as a parameter.
        sql.Append(" where `DOCITEM_ID`=" + aRow.DOCITEM_ID);
        using (var q = Connection.PrepareQuery(sql.ToString())) {
          if (aRow.IsModified[DOCITEMBase.ColIdx.DOCITEM_ID])  q.Parameters.Add("@PDOCITEM_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.DOCITEM_ID] ? null : (object)aRow.DOCITEM_ID;
          if (aRow.IsModified[DOCITEMBase.ColIdx.DOC_ID])       q.Parameters.Add("@PDOC_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.DOC_ID] ? null : (object)aRow.DOC_ID;
          if (aRow.IsModified[DOCITEMBase.ColIdx.TEMPLATE])    q.Parameters.Add("@PTEMPLATE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.TEMPLATE] ? null : (object)aRow.TEMPLATE;
          if (aRow.IsModified[DOCITEMBase.ColIdx.TITLE])        q.Parameters.Add("@PTITLE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[DOCITEMBase.ColIdx.TITLE] ? null : (object)aRow.TITLE;
          if (aRow.IsModified[DOCITEMBase.ColIdx.CREATED])      q.Parameters.Add("@PCREATED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = aRow.IsNull[DOCITEMBase.ColIdx.CREATED] ? null : (object)aRow.CREATED;
          if (aRow.IsModified[DOCITEMBase.ColIdx.MODIFIED]) { var p = q.Parameters.Add("@PMODIFIED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp);                                            p.Value = aRow.IsNull[DOCITEMBase.ColIdx.MODIFIED] ? null : (object)aRow.MODIFIED; }
          if (aRow.IsModified[DOCITEMBase.ColIdx.DATASIZE])     q.Parameters.Add("@PDATASIZE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.DATASIZE] ? null : (object)aRow.DATASIZE;
          if (aRow.IsModified[DOCITEMBase.ColIdx.LOCKEDBY])     q.Parameters.Add("@PLOCKEDBY", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.LOCKEDBY] ? null : (object)aRow.LOCKEDBY;
          if (aRow.IsModified[DOCITEMBase.ColIdx.LANGUAGE])     q.Parameters.Add("@PLANGUAGE", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[DOCITEMBase.ColIdx.LANGUAGE] ? null : (object)aRow.LANGUAGE;
          if (aRow.IsModified[DOCITEMBase.ColIdx.ISINSYNC])     q.Parameters.Add("@PISINSYNC", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[DOCITEMBase.ColIdx.ISINSYNC] ? null : (object)aRow.ISINSYNC;
          if (aRow.IsModified[DOCITEMBase.ColIdx.SUMMARY])      q.Parameters.Add("@PSUMMARY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[DOCITEMBase.ColIdx.SUMMARY] ? null : (object)aRow.SUMMARY;
          Connection.Execute(q, 1);
        }
      }
    }
    public override ArrayList AsArrayList()
    {
      // Collects the rows from the reader's current position onward, leaving the reader at its
      // end.
      ArrayList L = new ArrayList();
      Row R;
      while ((R = Read()) != null) {
        L.Add(R);
      }
      return L;
    }
    public Hashtable AsHashtable()
    {
      // Keyed by the table key DOCITEM_ID.
      return AsHashtable(DOCITEMBase.ColIdx.DOCITEM_ID);
    }
    public Hashtable AsHashtable(DOCITEMBase.ColIdx aColIdx)
    {
      // Keys are boxed column values from the row indexer, compared with Equals, so a lookup must
      // use the same type: H[5] finds DOCITEM_ID 5 but H[5L] does not. A null column is keyed by
      // its default value.
      Hashtable H = new Hashtable();
      Row R;
      while ((R = Read()) != null) {
        // Only the first row for a key is kept. Keying by a non-unique column such as LANGUAGE
        // skips the later rows with that value.
        if (!H.ContainsKey(R[aColIdx])) H.Add(R[aColIdx], R);
      }
      return H;
    }
  } // DOCITEMBase
} // ADOPlusGen
