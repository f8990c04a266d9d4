/*
 * Reads, inserts and updates rows of the Dual table through a TableReader subclass and its nested
 * Row type. CreateCurrentRow builds a Row from the data reader and validates it before it becomes
 * the current row that Read returns. Row tracks per-column null and modified flags in two bit
 * arrays, and Insert and Update use the modified flags to choose which columns go into the SQL.
 * The static RowByKey helpers create a reader, fetch one row and dispose the reader.
 */
using System;
using System.Collections;
using System.Text;
using ADOPlus;
using Torrerix.Core;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlusGen
{
  public class DualBase : TableReader
  {
    protected DualBase(DBConnection aConnection): base(aConnection) {}

    public override String KeyFieldName { get { return "Dual_ID";} }

    public override String EntityName { get { return "Dual"; } }

    public void Verify(DBConnection aDB)
    {
      while (Read() != null){};
    }

    public static DualBase.Row RowByKey(DBConnection aConnection, int aKeyValue)
    {
      using (DualBase DB = new DualBase(aConnection))
      {
        return DB.ByKey(aKeyValue);
      }
    }

    public static DualBase.Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
    {
      using (DualBase DB = new DualBase(aConnection))
      {
        return DB.ByKey(aKeyValue, aMustExist);
      }
    }

    public DualBase.Row ByKey(int aKeyValue)
    {
      SelectByKey(aKeyValue);
      return Read();
    }
    
    public DualBase.Row ByKey(int aKeyValue, bool aMustExist)
    {
      // When aMustExist is true, the checked overload gets a message from the runtime type name,
      // e.g. "DualBase not found", and the key is appended as "(5)".
      return aMustExist ? ByKey(aKeyValue, GetType().Name + " not found") : ByKey(aKeyValue);
    }
    
    public DualBase.Row ByKey(int aKeyValue, String aMsg)
    {
      SelectByKey(aKeyValue);
      DualBase.Row lRow = Read();
      exception.e.IfNull(lRow, aMsg + "(" + aKeyValue + ")");
      return lRow; 
    }

    protected void DoValidate(DualBase.Row aRow)
    {
      try
      {
        Validate(aRow);
      }
      catch(EFailedRowValidation E)
      {
        // Rethrows a validation failure with the table name and row key appended to its message.
        exception.e.Throw(E.Message + "\nDual (" + aRow.Key + ")\n");
      }
    }

    public virtual void Validate(DualBase.Row aRow) { }

    protected override string FieldList { get { return "\"Dual_ID\""; } }

    protected override void CreateCurrentRow()
    {
      DualBase.Row lRow = new DualBase.Row(_Reader);
      DoValidate(lRow);
      _CurrentRow = lRow;
    }

    public DualBase.Row Read()
    {
      base.Next();
      return (DualBase.Row)_CurrentRow;
    }

    public void Insert(DualBase.Row aRow)
    {
      DoValidate(aRow);
      StringBuilder lSQL = 
        new StringBuilder("INSERT INTO `Dual` (");
        // Only modified columns are listed, so an unmodified column keeps the database default.
        if (aRow.IsModified[ColIdx.Dual_ID]) lSQL.Append("`Dual_ID`, ");
      
      { lSQL.Length = lSQL.Length - 2; lSQL.Append(") VALUES (");
      if (aRow.IsModified[ColIdx.Dual_ID]) lSQL.Append("@PDual_ID, ");
      
      }
      // Trims the trailing ", " left by the last placeholder.
      lSQL.Length = lSQL.Length - 2; 
      lSQL.Append(")");
      string lQuery = lSQL.ToString();
      using (FbCommand Q = Connection.PrepareQuery(lQuery))
      {
        // A column flagged null is sent as a database null, otherwise as its integer value.
        if (aRow.IsModified[ColIdx.Dual_ID]) Q.Parameters.Add("@PDual_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.Dual_ID] ? null : (object)aRow.Dual_ID;
        
        Connection.Execute(Q, 1);
      }
    }

    public void Update(DualBase.Row aRow)
    {
      DoValidate(aRow);
      if (aRow.IsRowModified())
      {
        StringBuilder lSQL = new StringBuilder("UPDATE `Dual` SET ");

          if (aRow.IsModified[ColIdx.Dual_ID]) lSQL.Append("`Dual_ID`=@PDual_ID, ");
        
        { lSQL.Length = lSQL.Length - 2; lSQL.Append(" where `Dual_ID`=" + (aRow._KeyAsRead ?? aRow.Dual_ID)); }
        FbCommand Q = Connection.PrepareQuery(lSQL.ToString());
        try
        {
          if (aRow.IsModified[DualBase.ColIdx.Dual_ID]) Q.Parameters.Add("@PDual_ID", FbDbType.Integer).Value = aRow.IsNull[DualBase.ColIdx.Dual_ID] ? null : (object)aRow.Dual_ID;
        
          Connection.Execute(Q, 1);
        } 
        finally { if (Q != null) Q.Dispose(); }
        // After the update the remembered key follows the new value, so a later update still finds
        // the row; rows never read keep a null key.
        if (aRow._KeyAsRead != null) aRow._KeyAsRead = aRow.Dual_ID;
      }
    }

    public override ArrayList AsArrayList()
    {
      ArrayList L = new ArrayList();
      // Adds rows until Read returns null.
      for (DualBase.Row R; (R = Read()) != null; L.Add(R));
      return L;
    }
    
    public Hashtable AsHashtable()
    {
      return AsHashtable(ColIdx.Dual_ID);
    }

    public Hashtable AsHashtable(ColIdx aColIdx)
    {
      Hashtable H = new Hashtable();
      for (DualBase.Row R; (R = Read()) != null; )
        if (!H.ContainsKey(R[aColIdx])) H.Add(R[aColIdx], R);
      return H;
    }

    public class Row : Reader.Row
    {
      public static int[] FieldSize = new int[1];
      protected ColBitArray _IsNull;
      protected ColBitArray _IsModified;

      public ColBitArray IsNull {get {return _IsNull;}}
      public ColBitArray IsModified {get {return _IsModified;}}

      public Row()
      {
        // A new row starts with every column null. _IsNull holds this row, so changing a null flag
        // resets the field and marks it modified; _IsModified holds no row, so its writes have no
        // side effects.
        _IsNull = new ColBitArray(this, 1); _IsNull.Reset(true);
        _IsModified = new ColBitArray(null, 1);
      }

      public Row(FbDataReader pReader): this()
      {
      if (!(_IsNull[ColIdx.Dual_ID] = pReader.IsDBNull(0))) Dual_ID = (int)pReader[0];

      if (!_IsNull[ColIdx.Dual_ID]) _KeyAsRead = _Dual_ID;
      _IsModified.Reset(false);
      }

      public bool IsRowModified()
      {
        return !_IsModified.AreAll(false);
      }

      public int Key
      {
        get { return Dual_ID; }
        set { Dual_ID = value; }
      }

      private int _Dual_ID = 0;

      // Key value as stored in the database, used to locate the row on update.
      internal object _KeyAsRead = null;

      public int Dual_ID
      {
        get
        {
          return _Dual_ID;
        }
        set
        {
          // Writing the same value does nothing unless the column is null, so setting 0 on a new
          // row still clears null and marks it modified.
          if (_Dual_ID != value || _IsNull[ColIdx.Dual_ID])
          {
            { _Dual_ID = value; }
            _IsNull[ColIdx.Dual_ID] = false;
            _IsModified[ColIdx.Dual_ID] = true;
          }
        }
      }

      protected void Reset(ColIdx aColIdx)
      {
        switch (aColIdx)
        {
          // Called when a column becomes null, restoring the field to its default of 0.
          case ColIdx.Dual_ID: _Dual_ID = 0; return;

          default: break;
        }
      }

      public object this[ColIdx aColIdx]
      {
        get
        {
          switch(aColIdx)
          {
            case ColIdx.Dual_ID: return this.Dual_ID;

            default: exception.e.Throw("Unknown column.");  break;
          }
          return null;
        }
        set
        {
          switch(aColIdx)
          {
            case ColIdx.Dual_ID: this.Dual_ID = (int)value; break;

            default: exception.e.Throw("Unknown column.");  break;
          }
        }
      }

      public class ColBitArray : BoolArray
      {
        private Row _Row;
        public ColBitArray(Row aRow, int aSize): base(aSize) { _Row = aRow; }
        public bool this[ColIdx aCol]
        {
          get { return _BitArray[(int)aCol]; }
          set
          {
            // Only a real change acts: setting a flag true on a row-owned array resets that column
            // and marks it modified.
            if (_BitArray[(int)aCol] != value)
            {
              if (_Row != null)
              {
                if (value) _Row.Reset(aCol);
                _Row.IsModified[aCol] = true;
              }
              _BitArray[(int)aCol] = value;
            }
          }
        }
      }
    }

    public enum ColIdx
    {
      Dual_ID = 0,
    }
  }
}
