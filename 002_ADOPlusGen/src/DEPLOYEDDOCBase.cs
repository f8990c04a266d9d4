namespace ADOPlusGen
{
  using System;
  using System.Collections;
  using ADOPlus;
  using Torrerix.Core;
  using FirebirdSql.Data.FirebirdClient;

  /// <summary>
  /// A TableReader object that maps to <code>DEPLOYEDDOC</code>.
  /// </summary>
  public partial class DEPLOYEDDOCBase : TableReader
  {
    /// <summary>
    /// Column indices
    /// </summary>
    public enum ColIdx
    {
      /// <summary>
      /// These values index the null and modified flag arrays, so they must stay 0 to 3 and match
      /// the four-element arrays.
      /// </summary>
      DEPLOYEDDOC_ID = 0,
      DOC_ID = 1,
      DEPLOY_ID = 2,
      MODIFIED = 3,
    }

    /// <summary>
    /// Constructor
    /// </summary>
    protected DEPLOYEDDOCBase(DBConnection aConnection) :
        base(aConnection)
    { }

    public override string KeyFieldName
    {
      get { return "DEPLOYEDDOC_ID"; }
    }

    public override string EntityName
    {
      get { return "DEPLOYEDDOC"; }
    }

    /// <summary>
    /// Reads every row so that each one passes through DoValidate; an invalid row stops the loop
    /// with EFailedRowValidation.
    /// </summary>
    public void Verify(DBConnection aDB)
    {
      while( Read() != null );
    }

    /// <summary>
    /// Returns a Row with the primary key = <paramref name="aKeyValue"/> created using <paramref name="aConnection"/>
    /// </summary>
    static public Row RowByKey(DBConnection aConnection, int aKeyValue)
    {
      // The reader is disposed once the single row has been read.
      using( DEPLOYEDDOCBase cmd = new DEPLOYEDDOCBase(aConnection) )
        return cmd.ByKey(aKeyValue);
    }

    /// <summary>
    /// Returns a Row with the primary key = <paramref name="aKeyValue"/> created using <paramref name="aConnection"/>
    /// </summary>
    static public Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
    {
      using( DEPLOYEDDOCBase cmd = new DEPLOYEDDOCBase(aConnection) )
        return cmd.ByKey( aKeyValue, aMustExist);
    }

    public Row ByKey(int aKeyValue)
    {
      // ByKey returns the first row read, or null when the key has no match.
      SelectByKey(aKeyValue);
      return Read();
    }

    public Row ByKey(int aKeyValue, bool aMustExist)
    {
      // The message uses the runtime type name, so a derived class reports its own name, e.g.
      // "DEPLOYEDDOCBase not found(42)".
      if (aMustExist)
        return ByKey(aKeyValue, GetType().Name + " not found");
      else
        return ByKey(aKeyValue);
    }

    public Row ByKey(int aKeyValue, string aMsg)
    {
      SelectByKey(aKeyValue);
      Row result = Read();
      // Throws when no row matches, with the key appended to the message.
      exception.e.IfNull(result, aMsg + "(" + aKeyValue + ")");
      return result;
    }

    /// <summary>
    /// Validates <paramref name="aRow"/> calling and Validate method.
    /// </summary>
    protected void DoValidate(Row aRow)
    {
      try
      {
        // Only EFailedRowValidation is wrapped; other exceptions pass through unchanged.
        Validate(aRow);
      }
      catch(EFailedRowValidation e)
      {
        // Rethrows with the table name and the row key added, e.g. "bad value\nDEPLOYEDDOC
        // (42)\n".
        EFailedRowValidation.e.Throw(e.Message + "\nDEPLOYEDDOC (" + aRow.Key + ")\n");
      }
    }

    /// <summary>
    /// Does the optional validation of the row.
    /// </summary>
    /// <remarks>
    /// Override this method to validate the Row's contents before performing any database operations.
    /// If the validation fails, a <see cref="ADOPlus.EFailedRowValidation"/> exception must be thrown.
    /// </remarks>
    public virtual void Validate(Row aRow)
    {
    }

    /// <summary>
    /// The field list of this entity
    /// </summary>
    protected override string FieldList
    {
      // Column order matches ColIdx.
      get { return "\"DEPLOYEDDOC_ID\", \"DOC_ID\", \"DEPLOY_ID\", \"MODIFIED\""; }
    }

    /// <summary>
    /// The row Factory
    /// </summary>
    protected override void CreateCurrentRow()
    {
      Row row = new Row(_Reader);
      // Validation also runs on every row read, so an overridden Validate can reject rows coming
      // from the database.
      DoValidate(row);
      _CurrentRow = row;
    }

    /// <summary>
    /// Reads the next row.
    /// </summary>
    public new Row Read()
    {
      base.Next();
      return (Row) _CurrentRow;
    }

    /// <summary>
    /// Inserts <paramref name="aRow"/> into the database
    /// </summary>
    public void Insert(Row aRow)
    {
      DoValidate(aRow);
      System.Text.StringBuilder sql = new System.Text.StringBuilder("INSERT INTO `DEPLOYEDDOC` (");
      if( aRow.IsModified[ ColIdx.DEPLOYEDDOC_ID ] )
        sql.Append("`DEPLOYEDDOC_ID`, ");
      if( aRow.IsModified[ ColIdx.DOC_ID ] )
        sql.Append("`DOC_ID`, ");
      if( aRow.IsModified[ ColIdx.DEPLOY_ID ] )
        sql.Append("`DEPLOY_ID`, ");
      if( aRow.IsModified[ ColIdx.MODIFIED ] )
        sql.Append("`MODIFIED`, ");
      // Removes the ", " left after the last column name appended.
      sql.Length = sql.Length - 2;
      sql.Append(") VALUES (");
      // Placeholders must follow the same column order as the column list above.
      if( aRow.IsModified[ ColIdx.DEPLOYEDDOC_ID ] )
        sql.Append("@PDEPLOYEDDOC_ID, ");
      if( aRow.IsModified[ ColIdx.DOC_ID ] )
        sql.Append("@PDOC_ID, ");
      if( aRow.IsModified[ ColIdx.DEPLOY_ID ] )
        sql.Append("@PDEPLOY_ID, ");
      if( aRow.IsModified[ ColIdx.MODIFIED] )
        sql.Append("@PMODIFIED, ");
      sql.Length = sql.Length - 2;
      sql.Append(")");
      using( FbCommand cmd = Connection.PrepareQuery(sql.ToString()) )
      {
        // Parameters are added under the same IsModified tests as the column list, so every
        // placeholder in the SQL has exactly one parameter. A null column is sent as a null value.
        if( aRow.IsModified[ColIdx.DEPLOYEDDOC_ID] )
          cmd.Parameters.Add("@PDEPLOYEDDOC_ID", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.DEPLOYEDDOC_ID ] ? null : (Object) aRow.DEPLOYEDDOC_ID );
        if( aRow.IsModified[ColIdx.DOC_ID] )
          cmd.Parameters.Add("@PDOC_ID", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.DOC_ID ] ? null : (Object) aRow.DOC_ID );
        if( aRow.IsModified[ColIdx.DEPLOY_ID] )
          cmd.Parameters.Add("@PDEPLOY_ID", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.DEPLOY_ID ] ? null : (Object) aRow.DEPLOY_ID );
        if( aRow.IsModified[ColIdx.MODIFIED] )
          cmd.Parameters.Add("@PMODIFIED", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.MODIFIED ] ? null : (Object) aRow.MODIFIED );
        Connection.Execute(cmd, 1);
      }
    }

    /// <summary>
    /// Updates <paramref name="aRow"/> in the database
    /// </summary>
    public void Update(Row aRow)
    {
      DoValidate(aRow);
      // With no modified column no statement is built or run, but validation has still run.
      if (aRow.IsRowModified())
      {
        System.Text.StringBuilder sql = new System.Text.StringBuilder("UPDATE `DEPLOYEDDOC` SET ");
        // The key column is never in the SET list; it only picks the row in the where clause.
        if( aRow.IsModified[ ColIdx.DOC_ID ] )
          sql.Append("`DOC_ID`=@PDOC_ID, ");
        if( aRow.IsModified[ ColIdx.DEPLOY_ID ] )
          sql.Append("`DEPLOY_ID`=@PDEPLOY_ID, ");
        if( aRow.IsModified[ ColIdx.MODIFIED ] )
          sql.Append("`MODIFIED`=@PMODIFIED, ");
        if (sql.ToString().EndsWith(" SET ")) return;
        sql.Length = sql.Length - 2;
        sql.Append(" where `DEPLOYEDDOC_ID`=" + aRow.DEPLOYEDDOC_ID );
        using( FbCommand cmd = Connection.PrepareQuery(sql.ToString()) )
        {
          if( aRow.IsModified[ColIdx.DEPLOYEDDOC_ID] )
            cmd.Parameters.Add("@PDEPLOYEDDOC_ID", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.DEPLOYEDDOC_ID ] ? null : (Object) aRow.DEPLOYEDDOC_ID );
          if( aRow.IsModified[ColIdx.DOC_ID] )
            cmd.Parameters.Add("@PDOC_ID", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.DOC_ID ] ? null : (Object) aRow.DOC_ID );
          if( aRow.IsModified[ColIdx.DEPLOY_ID] )
            cmd.Parameters.Add("@PDEPLOY_ID", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.DEPLOY_ID ] ? null : (Object) aRow.DEPLOY_ID );
          if( aRow.IsModified[ColIdx.MODIFIED] )
            cmd.Parameters.Add("@PMODIFIED", FbDbType.Integer).Value = ( aRow.IsNull[ ColIdx.MODIFIED ] ? null : (Object) aRow.MODIFIED );
          Connection.Execute(cmd, 1);
        }
      }
    }

    /// <summary>
    /// Reads all the rows and returns them in an ArrayList.
    /// </summary>
    public override ArrayList AsArrayList()
    {
      ArrayList result = new ArrayList();
      Row vEntity;
      // Read returns null once the reader is exhausted, which ends the loop.
      while((vEntity = Read()) != null)
        result.Add(vEntity);
      return result;
    }

    /// <summary>
    /// Reads all the rows and returns a Hashtable of <see cref="Row"/>
    /// with the key being the Row's primary key.
    /// </summary>
    public Hashtable AsHashtable()
    {
      // The key column gives one entry per row.
      return AsHashtable(ColIdx.DEPLOYEDDOC_ID);
    }

    /// <summary>
    /// Reads all the rows and returns a Hashtable of <see cref="Row"/>
    /// with the key being the Row's <paramref name="aColIdx"/>.
    /// </summary>
    public Hashtable AsHashtable(ColIdx aColIdx)
    {
      Hashtable result = new Hashtable();
      Row vEntity;
      while ((vEntity = Read()) != null )
        if (!result.ContainsKey(vEntity[aColIdx])) result.Add(vEntity[aColIdx], vEntity);
      return result;
    }

    /// <summary>
    /// A Reader.Row object that can hold a <code>DEPLOYEDDOC</code> row.
    /// </summary>
    public partial class Row : Reader.Row
    {
      /// <summary>
      /// Holds the size of the column <see cref="ADOPlus.Field"/>.
      /// </summary>
      public static int[] FieldSize = new int[4];

      /// <summary>
      /// Holds a flag for columns whose value is Null
      /// </summary>
      protected ColBitArray _IsNull;

      /// <summary>
      /// Holds a flag for columns that have been modified in this Row.
      /// </summary>
      protected ColBitArray _IsModified;

      /// <summary>
      /// Constructor
      /// </summary>
      public Row()
      {
        _IsNull = new ColBitArray(this, 4);
        // A new row starts with every column null. Assigning any value, even 0, then clears the
        // null flag and marks the column modified.
        _IsNull.Reset(true);
        // The modified flags get no row, so setting one never calls back into the row.
        _IsModified = new ColBitArray(null, 4);
      }

      /// <summary>
      /// Returns a ColBitArray of the columns whose value is Null
      /// </summary>
      public ColBitArray IsNull
      {
        get { return _IsNull; }
      }

      /// <summary>
      /// Returns a ColBitArray of modified columns
      /// </summary>
      public ColBitArray IsModified
      {
        get { return _IsModified; }
      }

      public bool IsRowModified()
      {
        // A row counts as modified when at least one column flag is set.
        return !_IsModified.AreAll(false);
      }

      public int Key
      {
        get { return this.DEPLOYEDDOC_ID; }
        set { this.DEPLOYEDDOC_ID = value; }
      }

      private int _DEPLOYEDDOC_ID = 0;
      public int DEPLOYEDDOC_ID
      {
        get { return _DEPLOYEDDOC_ID; }
        // The "|| IsNull" test makes an assignment count while the column is null. For example, on
        // a new row, DEPLOYEDDOC_ID = 0 writes 0 and marks the column modified although the stored
        // value was already 0.
        set { if( _DEPLOYEDDOC_ID != value || _IsNull[ ColIdx.DEPLOYEDDOC_ID ] ) { _DEPLOYEDDOC_ID = value; _IsNull[ ColIdx.DEPLOYEDDOC_ID ] = false; _IsModified[ ColIdx.DEPLOYEDDOC_ID ] = true; } }
      }

      private int _DOC_ID = 0;
      public int DOC_ID
      {
        get { return _DOC_ID; }
        set { if( _DOC_ID != value || _IsNull[ ColIdx.DOC_ID ] ) { _DOC_ID = value; _IsNull[ ColIdx.DOC_ID ] = false; _IsModified[ ColIdx.DOC_ID ] = true; } }
      }

      private int _DEPLOY_ID = 0;
      public int DEPLOY_ID
      {
        get { return _DEPLOY_ID; }
        set { if( _DEPLOY_ID != value || _IsNull[ ColIdx.DEPLOY_ID ] ) { _DEPLOY_ID = value; _IsNull[ ColIdx.DEPLOY_ID ] = false; _IsModified[ ColIdx.DEPLOY_ID ] = true; } }
      }

      private short _MODIFIED = 0;
      public short MODIFIED
      {
        get { return _MODIFIED; }
        set { if( _MODIFIED != value || _IsNull[ ColIdx.MODIFIED ] ) { _MODIFIED = value; _IsNull[ ColIdx.MODIFIED ] = false; _IsModified[ ColIdx.MODIFIED ] = true; } }
      }

      /// <summary>
      /// Called when a column becomes null, so a null column always reads back as 0.
      /// </summary>
      protected void Reset(ColIdx aColIdx)
      {
        switch( aColIdx )
        {
          case ColIdx.DEPLOYEDDOC_ID: { _DEPLOYEDDOC_ID = 0;
            break; }
          case ColIdx.DOC_ID: { _DOC_ID = 0;
            break; }
          case ColIdx.DEPLOY_ID: { _DEPLOY_ID = 0;
            break; }
          case ColIdx.MODIFIED: { _MODIFIED = 0;
            break; }
        }
      }

      public object this[ColIdx aColIdx]
      {
        get
        {
          switch (aColIdx)
          {
            case ColIdx.DEPLOYEDDOC_ID: return DEPLOYEDDOC_ID;
            case ColIdx.DOC_ID: return DOC_ID;
            case ColIdx.DEPLOY_ID: return DEPLOY_ID;
            case ColIdx.MODIFIED: return MODIFIED;
          }
          // An index outside the four columns throws. The return only satisfies the compiler.
          exception.e.Throw("Unknown column.");
          return null;
        }
      }

      /// <summary>
      /// A BoolArray guaranteed to contain as many elements as there are columns in the DEPLOYEDDOC table
      /// </summary>
      public class ColBitArray : BoolArray
      {
        Row _Row;
        public ColBitArray(Row aRow, int aSize) : base(aSize)
        {
          _Row = aRow;
        }

        public bool this[ColIdx aCol]
        {
          // Reads the flag as stored; the matching value field may hold 0 for a null column.
          get { return _BitArray[ (int) aCol ]; }
          set
          {
            // Writing the same flag value is a no-op, so it never touches the row or its modified
            // flags.
            bool oldValue = _BitArray[ (int) aCol ];
            if( oldValue == value )
              return;
            // Only the null-flag array is bound to a row. Setting a column to null zeroes its
            // stored value, and any change to a null flag also marks the column modified, so the
            // change reaches the next Insert or Update.
            if( _Row != null )
            {
              if( value )
                _Row.Reset(aCol);
              _Row.IsModified[ aCol ] = true;
            }
            _BitArray[ (int) aCol ] = value;
          }
        }
      }
    }
  }
}
