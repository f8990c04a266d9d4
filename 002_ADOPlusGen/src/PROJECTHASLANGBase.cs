using System.Collections;
using System.Text;
using System.Data;
using System.Data.Common;
using Torrerix.Core;
using ADOPlus;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlusGen {
  /// <summary>
  /// Defines the access class for the <c>PROJECTHASLANG</c> table.
  /// </summary>
  /// <remarks>
  /// Use a <see cref="PROJECTHASLANGBase"/> class instance to retrieve <see cref="Row"/>s from the <c>PROJECTHASLANG</c> table.
  /// </remarks>
  public class PROJECTHASLANGBase: TableReader
  {
    /// <summary>enum defining the <see cref="Row"/> access index</summary>
    public enum ColIdx {
      PROJECTHASLANG_ID = 0, PROJECT_ID = 1, LANGUAGE_ID = 2
    }

    /// <summary>Creates a new instance of the class.</summary>
    /// <param name="aConnection">the <see cref="DBConnection"/> to use</param>
    protected PROJECTHASLANGBase (DBConnection aConnection): base (aConnection) {}

    /// <summary>Default query field list. = "PROJECTHASLANG_ID", "PROJECT_ID", "LANGUAGE_ID"</summary>
    protected override string FieldList {
      // The column order must match ColIdx, because the Row constructor reads the columns by
      // ordinal.
      get {return "\"PROJECTHASLANG_ID\", \"PROJECT_ID\", \"LANGUAGE_ID\"";}
    }
    /// <summary>The table primary key field (PROJECTHASLANG_ID)</summary>
    public override string KeyFieldName {get{return "PROJECTHASLANG_ID";}}
    /// <summary>Retrieves the entity name.</summary>
    public override string EntityName {get{return "PROJECTHASLANG";}}
    /// <summary>Used to read all remaining rows of the table.</summary>
    /// <param name="aDB"></param>
    public void Verify (DBConnection aDB) {
      // Reading to the end sends every remaining row through CreateCurrentRow and so through
      // Validate, which raises an error on the first failing row.
      while (Read () != null) {}
    }


    /// <summary>Reads a <see cref="Row"/> by the primary key field.</summary>
    public static new Row RowByKey (DBConnection aConnection, int aKeyValue) {
      using (PROJECTHASLANGBase lDS = new PROJECTHASLANGBase(aConnection))
        return lDS.ByKey(aKeyValue);
    }

    /// <summary>Reads a <see cref="Row"/> by the primary key field.</summary>
    public static new Row RowByKey (DBConnection aConnection, int aKeyValue, bool aMustExist) {
      using (PROJECTHASLANGBase lDS = new PROJECTHASLANGBase(aConnection))
        return lDS.ByKey(aKeyValue, aMustExist);
    }

    /// <summary>Reads a <see cref="Row"/> by the primary key field.</summary>
    public new Row ByKey (int aKeyValue){
      SelectByKey(aKeyValue);
      return Read();
    }

    /// <summary>Same as <see cref="ByKey(int)"/> and raises an error if not found.</summary>
    public new Row ByKey (int aKeyValue, bool aMustExist) {
      if (aMustExist)
        return ByKey(aKeyValue, this.GetType().Name+" not found");
      else
        return ByKey(aKeyValue);
    }

    /// <summary>Same as <see cref="ByKey(int)"/> and raises an error if not found.</summary>
    public new Row ByKey (int aKeyValue, string aMsg) {
      SelectByKey(aKeyValue);
      Row lRow = Read();
      exception.e.IfNull(lRow, aMsg + " ("+aKeyValue+")");
      return lRow;
    }

    /// <summary>Through <see cref="Validate"/> checks the passed <see cref="Row"/>.</summary>
    /// <remarks>Will raise a <see cref="EFailedRowValidation"/> exception if validation fails.</remarks>
    protected void DoValidate (Row aRow) {
      try {
        Validate(aRow);
      }
      catch (EFailedRowValidation e) {
        // The error is raised again with the table and key added. For key 42 the message becomes
        // the original text followed by "\nPROJECTHASLANG (42)\n".
        EFailedRowValidation.e.Throw(e.Message+"\nPROJECTHASLANG (" + aRow.Key + ")\n");
      }
    }

    /// <summary>Place your table validation logic here.</summary>
    public virtual void Validate (Row aRow) {}

    /// <summary>Advances to the <see cref="Row"/> from the current table read position.</summary>
    /// <remarks>Use at any time, returns <c>null</c> when all table rows have been read.</remarks>
    public new Row Read () {
      base.Next();
      return (Row)_CurrentRow;
    }

    /// <summary>Creates a new <see cref="Row"/> based in the current table read position.</summary>
    /// <remarks>Use at any time. Also used internally when reading rows.</remarks>
    protected override void CreateCurrentRow () {
      Row lRow = new Row(_Reader);
      // Validation runs before the row becomes current, so a row that fails is never returned by
      // Read.
      DoValidate(lRow);
      _CurrentRow = lRow;
    }


    /// <summary>Executes a INSERT for a <see cref="Row"/>.</summary>
    public void Insert (Row aRow) {
      DoValidate(aRow);
      // Only modified columns are listed. A column never assigned is left out, so the database
      // supplies its value.
      StringBuilder lSb = new StringBuilder("INSERT INTO `PROJECTHASLANG` (");
      Row.ColBitArray lIsModified = aRow.IsModified;
      if (aRow.IsModified[ ColIdx.PROJECTHASLANG_ID ])
        lSb.Append("`PROJECTHASLANG_ID`, ");
      if (aRow.IsModified[ ColIdx.PROJECT_ID ])
        lSb.Append("`PROJECT_ID`, ");
      if (aRow.IsModified[ ColIdx.LANGUAGE_ID ])
        lSb.Append("`LANGUAGE_ID`, ");
      // Removes the trailing ", " left after the last column name.
      lSb.Length -= 2; lSb.Append(") VALUES (");
      // The parameter list is built from the same flags in the same order as the column list, so
      // positions match.
      if (aRow.IsModified[ ColIdx.PROJECTHASLANG_ID ])
        lSb.Append("@PPROJECTHASLANG_ID, ");
      if (aRow.IsModified[ ColIdx.PROJECT_ID ])
        lSb.Append("@PPROJECT_ID, ");
      if (aRow.IsModified[ ColIdx.LANGUAGE_ID ])
        lSb.Append("@PLANGUAGE_ID, ");
      lSb.Length -= 2; lSb.Append(")");
      using (FbCommand lCmd = Connection.PrepareQuery(lSb.ToString())) {
        if (lIsModified[ ColIdx.PROJECTHASLANG_ID ])
          lCmd.Parameters.Add("@PPROJECTHASLANG_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.PROJECTHASLANG_ID ] ? null : (object) aRow.PROJECTHASLANG_ID;
        if (lIsModified[ ColIdx.PROJECT_ID ])
          lCmd.Parameters.Add("@PPROJECT_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.PROJECT_ID ] ? null : (object) aRow.PROJECT_ID;
        if (lIsModified[ ColIdx.LANGUAGE_ID ])
          lCmd.Parameters.Add("@PLANGUAGE_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.LANGUAGE_ID ] ? null : (object) aRow.LANGUAGE_ID;
        Connection.Execute(lCmd, 1);
      }
    }

    /// <summary>Executes a UPDATE for a <see cref="Row"/> based in its <see cref="Row.IsModified"/> properties.</summary>
    public void Update (Row aRow) {
      DoValidate(aRow);
      // When nothing changed, no statement is run at all.
      if (aRow.IsRowModified()) {
        StringBuilder lSb = new StringBuilder("UPDATE `PROJECTHASLANG` SET ");
        // The key is never placed in SET. It only selects the row in the WHERE clause.
        if (aRow.IsModified[ ColIdx.PROJECT_ID ])
          lSb.Append("`PROJECT_ID`=@PPROJECT_ID, ");
        if (aRow.IsModified[ ColIdx.LANGUAGE_ID ])
          lSb.Append("`LANGUAGE_ID`=@PLANGUAGE_ID, ");
        if (lSb.ToString().EndsWith(" SET ")) return;
        lSb.Length -= 2; lSb.Append(" where `PROJECTHASLANG_ID`="+aRow.PROJECTHASLANG_ID);
        using (FbCommand lCmd = Connection.PrepareQuery(lSb.ToString())) {
          Row.ColBitArray lIsModified = aRow.IsModified;
          if (lIsModified[ ColIdx.PROJECTHASLANG_ID ])
            lCmd.Parameters.Add("@PPROJECTHASLANG_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.PROJECTHASLANG_ID ] ? null : (object) aRow.PROJECTHASLANG_ID;
        if (aRow.IsModified[ ColIdx.PROJECT_ID ])
          lCmd.Parameters.Add("@PPROJECT_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.PROJECT_ID ] ? null : (object) aRow.PROJECT_ID;;
        if (aRow.IsModified[ ColIdx.LANGUAGE_ID ])
          lCmd.Parameters.Add("@PLANGUAGE_ID", FbDbType.Integer).Value = aRow.IsNull[ ColIdx.LANGUAGE_ID ] ? null : (object) aRow.LANGUAGE_ID;;
               Connection.Execute(lCmd, 1);
        }
      }
    }


    /// <summary>Copies the current reading to a ArrayList</summary>
    /// <remarks>Data will be copied sequentially from the current reading position</remarks>
    public override ArrayList AsArrayList () {
      ArrayList lResult = new ArrayList();
      Row lRow;
      // Reading continues from the current position, so rows already consumed are not included.
      while ((lRow = Read()) != null)
        lResult.Add(lRow);
      return lResult;
    }
    /// <summary>Copies the current reading to a Hashtable using the PROJECTHASLANG_ID field as key</summary>
    /// <remarks>Data will be copied sequentially from the current reading position</remarks>
    public Hashtable AsHashtable() {
      return AsHashtable(PROJECTHASLANGBase.ColIdx.PROJECTHASLANG_ID);
    }

    /// <summary>Copies the current reading to a Hashtable using a <see cref="Row"/> indexed column value as key</summary>
    /// <remarks>Data will be copied sequentially from the current reading position</remarks>
    public Hashtable AsHashtable(PROJECTHASLANGBase.ColIdx aColIdx) {
      Hashtable lResult = new Hashtable();
      Row lRow;
      while ((lRow = Read()) != null)
        if (!lResult.ContainsKey(lRow[aColIdx])) lResult.Add(lRow[aColIdx], lRow);
      return lResult;
    }

    /// <summary>Represents a <c>PROJECTHASLANG</c> row.</summary>
    /// <remarks>
    ///   <para>Some tips:</para>
    ///   <list type="bullet">
    ///     <item>Uses <b>bool IsNull.ColIdx</b> to indicate if field is null.</item>
    ///     <item>Uses <b>bool IsModified.ColIdx</b> to indicate if the value has been modified.</item>
    ///     <item>Use <see cref="IsRowModified"/> to check if any value has been modified.</item>
    ///   </list>
    /// </remarks>
    public class Row: ADOPlus.Reader.Row {

      /// <summary>The fields size (length) defined in the database.</summary>
      public static int[] FieldSize = new int[3];

      /// <summary>Controls the <see cref="Row"/> null field values.</summary>
      protected ColBitArray _IsNull;
      /// <summary>Controls the <see cref="Row"/> modified field values.</summary>
      protected ColBitArray _IsModified;

           /// <summary>Controls if field value is null or not.</summary>
      public ColBitArray IsNull {get{return _IsNull;}}
      /// <summary>Controls if field value has been modified since it was read.</summary>
      public ColBitArray IsModified {get{return _IsModified;}}

      /// <summary>Communicates which fields in the <see cref="Row"/> have updated values.</summary>
      public class ColBitArray: BoolArray {
        private Row _Row;
        /// <summary>Default constructor.</summary>
        public ColBitArray(Row aRow, int aSize): base (aSize) {_Row = aRow;}
        /// <summary>Indexed access by column enum.</summary>
        public bool this[ColIdx aCol] {
          // Indexes by the enum's integer value, so ColIdx values must stay 0, 1, 2 to match the
          // array size of 3 and the reader ordinals.
          get {return _BitArray[(int)aCol];}
          set {
                    // Only a real change acts. Setting a null flag to true on the IsNull array
                    // clears the stored value to 0 and marks the column modified. The IsModified
                    // array has no row, so setting its own bits does not loop back into itself.
                    if (_BitArray[(int)aCol] != value) {
                        if (_Row != null) {
              // The value is cleared before the flag is stored, so a field marked null never keeps
              // a stale value.
              if (value) _Row.Reset(aCol);
                        _Row.IsModified[aCol] = true;
                        }
                        _BitArray[(int)aCol] = value;
            }
          }
        }
      }

      /// <summary>Creates a new row with all field set to null</summary>
      public Row() {
        _IsNull = new ColBitArray(this, 3);
        // A new row starts with every field null and nothing modified.
        _IsNull.Reset(true);
        // This array is built with no owning row so that setting its bits never calls back into
        // IsModified.
        _IsModified = new ColBitArray(null, 3);
      }

      /// <summary>used internally to create a row from the current reading position</summary>
      public Row(FbDataReader pReader): this() {
        ColBitArray _isNull = _IsNull;
                        // Setting the null flags and assigning the properties here marks columns
                        // as modified. The Reset(false) at the end clears those flags, so a
                        // freshly read row counts as unmodified.
                        _isNull[ ColIdx.PROJECTHASLANG_ID] = pReader.IsDBNull(0);
// A null column keeps the default 0. Ordinals 0 to 2 follow the order of FieldList.
if (!_isNull[ ColIdx.PROJECTHASLANG_ID]) { PROJECTHASLANG_ID = (int) pReader[0]; }
                      _isNull[ ColIdx.PROJECT_ID] = pReader.IsDBNull(1);
if (!_isNull[ ColIdx.PROJECT_ID]) { PROJECT_ID = (int) pReader[1]; }
        _isNull[ ColIdx.LANGUAGE_ID] = pReader.IsDBNull(2);
if (!_isNull[ ColIdx.LANGUAGE_ID]) { LANGUAGE_ID = (int) pReader[2]; }
                        // This must stay last, or every row read from the database would look
                        // changed and be rewritten on Update.
                        _IsModified.Reset(false);
      }

      /// <summary>Used to detect if any field has been modified.</summary>
      public bool IsRowModified () {
        // True when at least one column flag is set since construction or the last read, so an
        // all-false array means there is nothing to write.
        return ! _IsModified.AreAll(false);
      }

            /// <summary>Used internally to clear the value of a field.</summary>
      protected void Reset (ColIdx aColIdx) {
        switch (aColIdx) {
           // Fields are reset to 0 because int has no null, and IsNull records the real null
           // state.
           case ColIdx.PROJECTHASLANG_ID: _PROJECTHASLANG_ID = 0;  break;
            case ColIdx.PROJECT_ID: _PROJECT_ID = 0;  break;
            case ColIdx.LANGUAGE_ID: _LANGUAGE_ID = 0;  break;
        }
      }

            /// <summary>Used to access the <see cref="Row"/> properties by <see cref="ColIdx"/>.</summary>
      public object this[ColIdx aColIdx] {
        get {
          switch (aColIdx) {
                        // A null field returns its 0 placeholder here, so check IsNull to tell the
                        // two apart.
                        case ColIdx.PROJECT_ID: return PROJECT_ID;
              case ColIdx.PROJECTHASLANG_ID: return PROJECTHASLANG_ID;
              case ColIdx.LANGUAGE_ID: return LANGUAGE_ID;
            default:
              exception.e.Throw("Unknown column.");
              return null;
          }
        }
        set {
          switch (aColIdx) {
                        // The value is unboxed as int, so anything other than a boxed int throws
                        // an InvalidCastException.
                        case ColIdx.PROJECTHASLANG_ID: PROJECTHASLANG_ID = (int)value; break;
              case ColIdx.LANGUAGE_ID: LANGUAGE_ID = (int)value; break;
              case ColIdx.PROJECT_ID: PROJECT_ID = (int)value; break;
            default:
              exception.e.Throw("Unknown column.");
              break;
          }
        }
      }

      /// <summary>The value of the field <c>PROJECTHASLANG_ID</c>.</summary>
      /// <remarks>This is the table primary key.</remarks>
      public int Key {get{return PROJECTHASLANG_ID;} set{PROJECTHASLANG_ID = value;}}
      private int _PROJECTHASLANG_ID = 0;
      /// <summary>The value of the field <c>PROJECTHASLANG_ID</c>.</summary>
      /// <remarks>This is the table primary key.</remarks>
      public int PROJECTHASLANG_ID { get { return _PROJECTHASLANG_ID; } set {
        // The null check means assigning 0 to a null field still counts as a change. Assigning the
        // same non-null value changes nothing.
        if (_PROJECTHASLANG_ID != value || _IsNull[ ColIdx.PROJECTHASLANG_ID]) {
                    _PROJECTHASLANG_ID = value;
          _IsNull[ ColIdx.PROJECTHASLANG_ID] = false;
          _IsModified[ ColIdx.PROJECTHASLANG_ID] = true;
        }
      }}

      private int _PROJECT_ID = 0;
      /// <summary>The value of the field <c>PROJECT_ID</c>.</summary>
      public int PROJECT_ID { get { return _PROJECT_ID; } set {
        if (_PROJECT_ID != value || _IsNull[ ColIdx.PROJECT_ID]) {
                    _PROJECT_ID = value;
          _IsNull[ ColIdx.PROJECT_ID] = false;
          _IsModified[ ColIdx.PROJECT_ID] = true;
        }
      }}

      private int _LANGUAGE_ID = 0;
      /// <summary>The value of the field <c>LANGUAGE_ID</c>.</summary>
      public int LANGUAGE_ID { get { return _LANGUAGE_ID; } set {
        if (_LANGUAGE_ID != value || _IsNull[ ColIdx.LANGUAGE_ID]) {
                    _LANGUAGE_ID = value;
          _IsNull[ ColIdx.LANGUAGE_ID] = false;
          _IsModified[ ColIdx.LANGUAGE_ID] = true;
        }
      }}

          }

  }

}
