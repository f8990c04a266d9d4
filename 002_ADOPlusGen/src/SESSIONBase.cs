/*
 * Reads and writes rows of the SESSION table, which has three columns, through a TableReader base
 * over a Firebird connection. Lookups call SelectByKey and then Read, and Read turns the current
 * record into a Row. Each Row keeps typed values plus two per-column bit arrays, one marking nulls
 * and one marking changes. Insert and Update build their column lists and parameters only from the
 * columns marked modified, so a Row's flags decide what SQL is sent. Validate is a hook that
 * DoValidate runs on every row read, inserted or updated.
 */
using System;
using System.Collections;
using System.Text;
using ADOPlus;
using Torrerix.Core;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlusGen
{
  public partial class SESSIONBase : TableReader
  {
    protected SESSIONBase(DBConnection aConnection) : base(aConnection)
    {
    }

    public override string KeyFieldName
    {
      get {return "SESSION_ID";}
    }

    public override string EntityName
    {
      get {return "SESSION";}
    }

    public void Verify(DBConnection aDB)
    {
      do
      {
      } while(Read() != null);
    }

    /// <summary>
    /// Creates a reader only for this one lookup and disposes it when done, while the Row it
    /// returned stays usable.
    /// </summary>
    public static Row RowByKey(DBConnection aConnection, int aKeyValue)
    {
      using (SESSIONBase reader = new SESSIONBase(aConnection))
        return reader.ByKey(aKeyValue);
    }

    public static Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
    {
      using (SESSIONBase reader = new SESSIONBase(aConnection))
        return reader.ByKey(aKeyValue, aMustExist);
    }

    public Row ByKey(int aKeyValue)
    {
      SelectByKey(aKeyValue);
      return Read();
    }

    /// <summary>
    /// When aMustExist is true the message uses GetType().Name, so a subclass reports its own name,
    /// e.g. "SESSIONBase not found(42)" for key 42.
    /// </summary>
    public Row ByKey(int aKeyValue, bool aMustExist)
    {    
      if (aMustExist)
        return ByKey(aKeyValue, GetType().Name + " not found");
      else
        return ByKey(aKeyValue);
    }

    /// <summary>
    /// SelectByKey must run before Read so that Read returns the matching record; a missing row
    /// makes IfNull raise aMsg with the key appended.
    /// </summary>
    public Row ByKey(int aKeyValue, string aMsg)
    {
      SelectByKey(aKeyValue);
      Row row = Read();
      exception.e.IfNull(row, aMsg+"("+aKeyValue+")");
      return row;
    }

    /// <summary>
    /// Catches only EFailedRowValidation and throws it again with the entity name and the row key
    /// added, so failures from reads, inserts and updates name the failing SESSION row.
    /// </summary>
    protected void DoValidate(Row aRow)
    { 
      try {
        Validate(aRow);
      }
      catch(EFailedRowValidation ex) {
        exception.e.Throw(ex.Message + "\nSESSION (" + aRow.Key + ")\n");
      }   
    }

    /// <summary>
    /// Empty by default; override it and throw EFailedRowValidation to reject a row.
    /// </summary>
    public virtual void Validate(Row aRow)
    {
    }

    protected override string FieldList
    {
      get { return @"""SESSION_ID"", ""USER_ID"", ""EXPIRES""";}
    }

    /// <summary>
    /// Runs validation on each row built from the current record before it becomes _CurrentRow, so
    /// a row that fails is never exposed.
    /// </summary>
    protected override void CreateCurrentRow()
    {
      Row row = new Row(_Reader);
      DoValidate(row);
      _CurrentRow = row;
    }

    /// <summary>
    /// Returns whatever _CurrentRow holds after Next; AsArrayList and AsHashtable treat null as the
    /// end of the results.
    /// </summary>
    public Row Read()
    {
      base.Next();
      return (Row)_CurrentRow;
    }

    /// <summary>
    /// The column list and the VALUES list are built in the same SESSION_ID, USER_ID, EXPIRES order
    /// from the same flags, so they line up; each list's trailing ", " is cut off.
    /// </summary>
    public void Insert(Row aRow)
    {
      DoValidate(aRow);
      Row.ColBitArray aIsModified = aRow.IsModified;
      StringBuilder sb = new StringBuilder("INSERT INTO `SESSION` (");
      if (aRow.IsModified[(int)SESSIONBase.ColIdx.SESSION_ID])  
        sb.Append("`SESSION_ID`, ");
      if (aRow.IsModified[(int)SESSIONBase.ColIdx.USER_ID])  
        sb.Append("`USER_ID`, ");
      if (aRow.IsModified[(int)SESSIONBase.ColIdx.EXPIRES])  
        sb.Append("`EXPIRES`, ");
      sb.Length = sb.Length - 2;
      sb.Append(") VALUES (");
      if (aIsModified[(int)SESSIONBase.ColIdx.SESSION_ID])  
        sb.Append("@PSESSION_ID, ");
      if (aIsModified[(int)SESSIONBase.ColIdx.USER_ID])  
        sb.Append("@PUSER_ID, ");
      if (aIsModified[(int)SESSIONBase.ColIdx.EXPIRES])  
        sb.Append("@PEXPIRES, ");
      sb.Length = sb.Length - 2;
      sb.Append(")");
      string sql = sb.ToString();

      using (FbCommand q = Connection.PrepareQuery(sql))
      {
        // The loop covers ColIdx 0 to 2, and a parameter is added only for a modified column,
        // matching the placeholders above; a column flagged null is sent as a database null.
        for(int n = 0; n < 3; n++)
        {
          if (aIsModified[(SESSIONBase.ColIdx)n])
          {
            switch(n)
            {
              case (int)SESSIONBase.ColIdx.SESSION_ID:
                {
                  FbParameter p;
                  p = q.Parameters.Add("@PSESSION_ID", FbDbType.VarChar);
                  p.Value = aRow.IsNull[SESSIONBase.ColIdx.SESSION_ID] ? null : (object)aRow.SESSION_ID;
                  break;
                }
              case (int)SESSIONBase.ColIdx.USER_ID:
                {
                  FbParameter p;
                  p = q.Parameters.Add("@PUSER_ID", FbDbType.Integer);
                  p.Value = aRow.IsNull[SESSIONBase.ColIdx.USER_ID] ? null : (object)aRow.USER_ID;
                  break;
                }
              case (int)SESSIONBase.ColIdx.EXPIRES:
                {
                  FbParameter p;
                  p = q.Parameters.Add("@PEXPIRES", FbDbType.TimeStamp);
                  p.Value = aRow.IsNull[SESSIONBase.ColIdx.EXPIRES] ? null : (object)aRow.EXPIRES;
                  break;
                }
            }
          }
        }
        Connection.Execute(q, 1);
      }
    }

    /// <summary>
    /// Does nothing when no flag is set, so an unchanged row sends no SQL.
    /// </summary>
    public void Update(Row aRow)
    {
      DoValidate(aRow);

      if (aRow.IsRowModified())
      {
         SESSIONBase.Row.ColBitArray aIsModified = aRow.IsModified;
         StringBuilder sb = new StringBuilder("UPDATE `SESSION` SET ");
         // SESSION_ID is not in the SET list, because it is the key used in the WHERE clause.
         if (aRow.IsModified[SESSIONBase.ColIdx.USER_ID])  
           sb.Append("`USER_ID`=@PUSER_ID, ");
         if (aRow.IsModified[SESSIONBase.ColIdx.EXPIRES])  
           sb.Append("`EXPIRES`=@PEXPIRES, ");
         // If only SESSION_ID is modified the SET list is empty, so the method returns without
         // running a query.
         if (sb.ToString().EndsWith(" SET ")) return;
         sb.Length = sb.Length - 2;
         sb.Append(" where `SESSION_ID`=@PKEY");
         string sql = sb.ToString();

         using (FbCommand q = Connection.PrepareQuery(sql))
         {
           for(int n = 0; n < 3; n++)
           {
             if (aIsModified[(SESSIONBase.ColIdx)n])
             {
               switch(n)
               {
                 case (int)SESSIONBase.ColIdx.SESSION_ID:
                   {
                     FbParameter p;
                     p = q.Parameters.Add("@PSESSION_ID", FbDbType.VarChar);
                     p.Value = aRow.IsNull[SESSIONBase.ColIdx.SESSION_ID] ? null : (object)aRow.SESSION_ID;
                     break;
                   }
                 case (int)SESSIONBase.ColIdx.USER_ID:
                   {
                     FbParameter p;
                     p = q.Parameters.Add("@PUSER_ID", FbDbType.Integer);
                     p.Value = aRow.IsNull[SESSIONBase.ColIdx.USER_ID] ? null : (object)aRow.USER_ID;
                     break;
                   }
                 case (int)SESSIONBase.ColIdx.EXPIRES:
                   {
                     FbParameter p;
                     p = q.Parameters.Add("@PEXPIRES", FbDbType.TimeStamp);
                     p.Value = aRow.IsNull[SESSIONBase.ColIdx.EXPIRES] ? null : (object)aRow.EXPIRES;
                     break;
                   }
               }
             }
           }
           // The WHERE key is bound to the row's current SESSION_ID value.
           FbParameter keyParam = q.Parameters.Add("@PKEY", FbDbType.VarChar);
           keyParam.Value = aRow.SESSION_ID;
           Connection.Execute(q, 1);
         }
      }
    }

    public override ArrayList AsArrayList()
    {
      ArrayList list = new ArrayList();
      Row row;
      while ((row = Read()) != null)
        list.Add(row);
      return list;
    }

    public Hashtable AsHashtable()
    {
      return AsHashtable(SESSIONBase.ColIdx.SESSION_ID);
    }

    /// <summary>
    /// The first row seen for each column value is kept and later rows with the same value are
    /// skipped, so duplicates never throw on Add.
    /// </summary>
    public Hashtable AsHashtable(SESSIONBase.ColIdx aColIdx)
    {
      Hashtable hashTable = new Hashtable();
      Row row;
      while ((row = Read()) != null)
        if (!hashTable.ContainsKey(row[aColIdx])) hashTable.Add(row[aColIdx], row);
      return hashTable;
    }

    /// <summary>
    /// The values are the bit positions in ColBitArray and the indexes into FieldSize.
    /// </summary>
    public enum ColIdx : int
    {
      SESSION_ID = 0,
      USER_ID = 1,
      EXPIRES = 2
    }

    public partial class Row : ADOPlus.Reader.Row
    {
       /// <summary>
       /// Maximum lengths per ColIdx; only the string column SESSION_ID is checked, against 16, and
       /// 0 marks columns with no length limit.
       /// </summary>
       public static int[] FieldSize = new int[] 
         { 16, 0, 0};
       protected ColBitArray _IsNull;
       protected ColBitArray _IsModified;
       
       public SESSIONBase.Row.ColBitArray IsNull
       {
         get {return _IsNull;}
       }
       
       public SESSIONBase.Row.ColBitArray IsModified
       {
         get {return _IsModified;}
       }   
      
       private string fSESSION_ID = "";
       private int fUSER_ID = 0;
       private DateTime fEXPIRES = DateTime.MinValue;
      
      public Row()
      {
        // The null array is bound to this row so that flagging a column null also resets its
        // value; the modified array has no row and only stores bits.
        _IsNull = new ColBitArray(this, 3);
        _IsNull.Reset(true);
        _IsModified = new ColBitArray(null, 3);
      }

   	  public bool IsRowModified()
   	  { 
        return !_IsModified.AreAll(false);  
      }
      
      public string Key
      {
        get { return SESSION_ID;}
        set { SESSION_ID = value;}
      }

      public string SESSION_ID
      {
         get {return fSESSION_ID;}
         // A value longer than 16 characters is rejected before any change is made, and a null
         // value fails at value.Length.
         set 
         {
           exception.e
             .IfTrue(value.Length > FieldSize[(int)SESSIONBase.ColIdx.SESSION_ID], 
                     "Value exceeds maximum length.\n" + 
                     "Reader: SESSION\n" + 
                     "Column: SESSION_ID\n" + 
                     "Value: " + value + "\n");
           // Assigning the value the column already has, while it is not null, leaves the modified
           // flag untouched; e.g. setting "abc" over a stored non-null "abc" changes nothing.
           if (fSESSION_ID != value || _IsNull[SESSIONBase.ColIdx.SESSION_ID]) 
           {
             fSESSION_ID = value; 
             _IsNull[SESSIONBase.ColIdx.SESSION_ID] = false;
             _IsModified[SESSIONBase.ColIdx.SESSION_ID] = true; 
           } 
         }
      }
      
      public int USER_ID
      {
         get {return fUSER_ID;}
         set 
         {
           // E.g. with USER_ID 5 and not null, setting 5 does nothing and setting 7 stores 7,
           // clears its null flag and marks it modified.
           if (fUSER_ID != value || _IsNull[SESSIONBase.ColIdx.USER_ID])  
           {
             fUSER_ID = value;
             _IsNull[SESSIONBase.ColIdx.USER_ID] = false;
             _IsModified[SESSIONBase.ColIdx.USER_ID] = true; 
           }
         }
      }
      
      public DateTime EXPIRES
      {
         get {return fEXPIRES;}
         set 
         {
           if (fEXPIRES != value || _IsNull[SESSIONBase.ColIdx.EXPIRES])
           {
             fEXPIRES = value;
             _IsNull[SESSIONBase.ColIdx.EXPIRES] = false;
             _IsModified[SESSIONBase.ColIdx.EXPIRES] = true;
        	 }
         }
      }
      
      /// <summary>
      /// Restores only the default value and leaves both flag arrays alone; ColBitArray calls it
      /// when a column is set to null.
      /// </summary>
      protected void Reset(SESSIONBase.ColIdx aColIdx)
      {
        switch(aColIdx)
        {
          case SESSIONBase.ColIdx.SESSION_ID:
            fSESSION_ID = "";
            break;
          case SESSIONBase.ColIdx.USER_ID:
            fUSER_ID = 0;
            break;
          case SESSIONBase.ColIdx.EXPIRES:
            fEXPIRES = DateTime.MinValue;
            break;
        }
      }

      /// <summary>
      /// The getter boxes the typed value, and the setter casts it back, so a value of the wrong
      /// type throws InvalidCastException before the property setter runs.
      /// </summary>
      public object this[SESSIONBase.ColIdx aColIdx]
      {
        get 
        {
          switch(aColIdx)
          {
            case SESSIONBase.ColIdx.SESSION_ID:
              return SESSION_ID;
            case SESSIONBase.ColIdx.USER_ID:
              return USER_ID;
            case SESSIONBase.ColIdx.EXPIRES:
              return EXPIRES;
            default:
          	  // Throw is expected to raise, so the return only satisfies the compiler.
          	  exception.e.Throw("Unknown column.");
          	  return null;
          }
        }
        set 
        { 
          switch(aColIdx)
          {
            case SESSIONBase.ColIdx.SESSION_ID:
              SESSION_ID = (string)value;
              break;
            case SESSIONBase.ColIdx.USER_ID:
              USER_ID = (int)value;
              break;
            case SESSIONBase.ColIdx.EXPIRES:
              EXPIRES = (DateTime)value;
              break;
            default:
          	  exception.e.Throw("Unknown column.");
          	  break;
          }
        }
      }

      /// <summary>
      /// For the null array, setting a bit to true resets the column to its default, and any change
      /// to the bit marks the column modified; e.g. setting IsNull[USER_ID] = true on a row holding
      /// 7 stores 0 and flags USER_ID for the next Insert or Update.
      /// </summary>
      public class ColBitArray : BoolArray
      {
        private Row fRow;
        
        public ColBitArray(Row aRow, int aSize) : base(aSize)
        {
          fRow = aRow;
        }

        public bool this[SESSIONBase.ColIdx aCol]
        {
          get{return _BitArray[(int)aCol];}
          set
          {
            // Writing the value a bit already holds is ignored, so neither the reset nor the
            // modified flag fires.
            if (_BitArray[(int)aCol] != value)
            {
              if (fRow != null)
              {
                if (value == true)
                  fRow.Reset(aCol);
                fRow.IsModified[aCol] = true;
              }
              _BitArray[(int)aCol] = value;
            }    
          }
        }
      }
    }
  }
}
