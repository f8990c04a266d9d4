 /*
  * Maps the FOLDER table onto a typed reader and row class on top of TableReader. The caller first
  * selects rows, for example with SelectByKey, and then calls Read repeatedly; each call advances
  * the base reader and copies the current record into a new Row. Before that Row becomes the
  * current one, it passes through the overridable Validate hook. A Row keeps one null flag and one
  * modified flag per column. Insert and Update build their SQL from the modified columns only and
  * send the values as command parameters.
  */
 namespace ADOPlusGen 
 {
   using System.Collections;
   using System.Linq;
   using System.Text;
   using ADOPlus;
   using FirebirdSql.Data.FirebirdClient;
   using Torrerix.Core;

   /// <summary>
   /// Column positions are fixed in three places that must agree: the ColIdx values, the FieldList
   /// order and the ordinals read in the Row(FbDataReader) constructor.
   /// </summary>
   public class FOLDERBase : TableReader
   {

     /// <summary>
     /// The constructor is protected, so only subclasses and the static RowByKey helpers below can
     /// create an instance.
     /// </summary>
     protected FOLDERBase(DBConnection aConnection) : base(aConnection) {}

     /// <summary>
     /// FOLDER_ID is both the key column and the column that Update puts in its where clause.
     /// </summary>
     public override string KeyFieldName {get { return "FOLDER_ID"; }}
     public override string EntityName {get { return "FOLDER"; }}

     /// <summary>
     /// Reads every remaining row and discards it, so each row runs through CreateCurrentRow and
     /// therefore through Validate. The aDB argument is not read.
     /// </summary>
     public void Verify(DBConnection aDB)
     {
       while (Read() != null);
     }


     /// <summary>
     /// Opens a short-lived reader and disposes it once the lookup returns. The returned Row stays
     /// usable afterwards because its constructor copies every column value out of the data reader.
     /// </summary>
     public static FOLDERBase.Row RowByKey(DBConnection aConnection, int aKeyValue)
     {
       using (FOLDERBase lReader = new FOLDERBase(aConnection))
         return lReader.ByKey(aKeyValue);
     }

     /// <summary>
     /// The same as the two-argument overload, but passes aMustExist on to ByKey(int, bool).
     /// </summary>
     public static FOLDERBase.Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
     {
       using (FOLDERBase lReader = new FOLDERBase(aConnection))
         return lReader.ByKey(aKeyValue, aMustExist);
     }

     /// <summary>
     /// Returns whatever the first Read after the keyed select yields. The loops in this class
     /// treat a null from Read as having no more rows.
     /// </summary>
     public FOLDERBase.Row ByKey(int aKeyValue)
     {
       SelectByKey(aKeyValue);
       return Read();
     }

     /// <summary>
     /// When aMustExist is true, the message starts with GetType().Name, which is the runtime type
     /// of the reader. A subclass therefore reports its own name, not FOLDERBase.
     /// </summary>
     public FOLDERBase.Row ByKey(int aKeyValue, bool aMustExist)
     {
       if (aMustExist)
         return ByKey(aKeyValue, GetType().Name + " not found");
       return ByKey(aKeyValue);
     }

     /// <summary>
     /// Uses the same select-then-read sequence as ByKey(int), but hands the result to a null check
     /// together with a message.
     /// </summary>
     public FOLDERBase.Row ByKey(int aKeyValue, string aMsg)
     {
       SelectByKey(aKeyValue);
       FOLDERBase.Row lRow = Read();
       // The key is appended in parentheses after the message. For example, with aMustExist true
       // and key 42, the text is the runtime type name followed by " not found(42)".
       exception.e.IfNull(lRow, aMsg + "(" + aKeyValue + ")");
       return lRow;
     }

     /// <summary>
     /// Runs Validate and catches only EFailedRowValidation. An exception of any other type leaves
     /// this method unchanged.
     /// </summary>
     protected void DoValidate(FOLDERBase.Row aRow)
     {
       try { Validate(aRow); }
       catch (EFailedRowValidation e)
       {
         // Extends the caught message with the table name and the row key, for example
         // "...\nFOLDER (42)\n". On a new row whose key was never set, Key still returns the
         // default 0.
         EFailedRowValidation.e.Throw( e.Message + "\nFOLDER (" + aRow.Key + ")\n" );
       }
     }

     /// <summary>
     /// This is the hook subclasses override. The empty default accepts every row. It is called for
     /// each row read and again before each Insert and Update.
     /// </summary>
     public virtual void Validate(FOLDERBase.Row aRow) {}

     /// <summary>
     /// The Row constructor reads columns by ordinal 0..15 in exactly this order. Reordering or
     /// inserting a name here shifts every value into the wrong property, or makes a cast fail.
     /// </summary>
     protected override string FieldList 
     { 
       get 
       { 
         return "\"FOLDER_ID\", \"PARENTFOLDER\", \"NAME\", \"ISHIDDEN\", \"TITLE\", \"DEFAULT_TEMPLATE\", \"INDEXVALUE\", \"ORDERSUBFOLDERSBYNAME\", \"ORDERFILESBYNAME\", \"RSSDEPLOY\", \"RSSNUMBEROFDOCSTOSHOW\", \"RSSDESCRIPTION\", \"INHERITTEMPLATE\", \"PROJECT\", \"EXCLUDEFROMITERATOR\", \"DEFAULTLANGUAGE\""; 
       } 
     }

     /// <summary>
     /// Sets _CurrentRow only after validation has returned. If DoValidate raises an exception, the
     /// previous current row is kept.
     /// </summary>
     protected override void CreateCurrentRow()
     {
       FOLDERBase.Row lRow = new FOLDERBase.Row(_Reader);
       DoValidate(lRow);
       _CurrentRow = lRow;
     }

     /// <summary>
     /// Next advances the base reader. The cast is valid because CreateCurrentRow only ever stores
     /// FOLDERBase.Row instances.
     /// </summary>
     public FOLDERBase.Row Read()
     {
       Next();
       return (FOLDERBase.Row)_CurrentRow;
     }

     /// <summary>
     /// Writes only the columns whose modified flag is set. Unset columns are left out of the
     /// statement entirely, so the database supplies its own values for them.
     /// </summary>
     public void Insert(FOLDERBase.Row aRow)
     {
       DoValidate(aRow);

       // Columns and placeholders are appended in the same ColIdx order, which keeps each
       // placeholder aligned with its column.
       StringBuilder lSql = new StringBuilder("INSERT INTO `FOLDER` (");

       if (aRow.IsModified[ColIdx.FOLDER_ID]) lSql.Append("`FOLDER_ID`, ");
       if (aRow.IsModified[ColIdx.PARENTFOLDER]) lSql.Append("`PARENTFOLDER`, ");
       if (aRow.IsModified[ColIdx.NAME]) lSql.Append("`NAME`, ");
       if (aRow.IsModified[ColIdx.ISHIDDEN]) lSql.Append("`ISHIDDEN`, ");
       if (aRow.IsModified[ColIdx.TITLE]) lSql.Append("`TITLE`, ");
       if (aRow.IsModified[ColIdx.DEFAULT_TEMPLATE]) lSql.Append("`DEFAULT_TEMPLATE`, ");
       if (aRow.IsModified[ColIdx.INDEXVALUE]) lSql.Append("`INDEXVALUE`, ");
       if (aRow.IsModified[ColIdx.ORDERSUBFOLDERSBYNAME]) lSql.Append("`ORDERSUBFOLDERSBYNAME`, ");
       if (aRow.IsModified[ColIdx.ORDERFILESBYNAME]) lSql.Append("`ORDERFILESBYNAME`, ");
       if (aRow.IsModified[ColIdx.RSSDEPLOY]) lSql.Append("`RSSDEPLOY`, ");
       if (aRow.IsModified[ColIdx.RSSNUMBEROFDOCSTOSHOW]) lSql.Append("`RSSNUMBEROFDOCSTOSHOW`, ");
       if (aRow.IsModified[ColIdx.RSSDESCRIPTION]) lSql.Append("`RSSDESCRIPTION`, ");
       if (aRow.IsModified[ColIdx.INHERITTEMPLATE]) lSql.Append("`INHERITTEMPLATE`, ");
       if (aRow.IsModified[ColIdx.PROJECT]) lSql.Append("`PROJECT`, ");
       if (aRow.IsModified[ColIdx.EXCLUDEFROMITERATOR]) lSql.Append("`EXCLUDEFROMITERATOR`, ");
       if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) lSql.Append("`DEFAULTLANGUAGE`, ");

       // Drops the ", " after the last column. For example, with only NAME and TITLE modified the
       // statement becomes INSERT INTO `FOLDER` (`NAME`, `TITLE`) VALUES (@PNAME, @PTITLE).
       lSql.Length = lSql.Length - 2;
       lSql.Append(") VALUES (");

       // Uses the same conditions as the column list above, so the number of placeholders always
       // equals the number of columns.
       if (aRow.IsModified[ColIdx.FOLDER_ID]) lSql.Append("@PFOLDER_ID, ");
       if (aRow.IsModified[ColIdx.PARENTFOLDER]) lSql.Append("@PPARENTFOLDER, ");
       if (aRow.IsModified[ColIdx.NAME]) lSql.Append("@PNAME, ");
       if (aRow.IsModified[ColIdx.ISHIDDEN]) lSql.Append("@PISHIDDEN, ");
       if (aRow.IsModified[ColIdx.TITLE]) lSql.Append("@PTITLE, ");
       if (aRow.IsModified[ColIdx.DEFAULT_TEMPLATE]) lSql.Append("@PDEFAULT_TEMPLATE, ");
       if (aRow.IsModified[ColIdx.INDEXVALUE]) lSql.Append("@PINDEXVALUE, ");
       if (aRow.IsModified[ColIdx.ORDERSUBFOLDERSBYNAME]) lSql.Append("@PORDERSUBFOLDERSBYNAME, ");
       if (aRow.IsModified[ColIdx.ORDERFILESBYNAME]) lSql.Append("@PORDERFILESBYNAME, ");
       if (aRow.IsModified[ColIdx.RSSDEPLOY]) lSql.Append("@PRSSDEPLOY, ");
       if (aRow.IsModified[ColIdx.RSSNUMBEROFDOCSTOSHOW]) lSql.Append("@PRSSNUMBEROFDOCSTOSHOW, ");
       if (aRow.IsModified[ColIdx.RSSDESCRIPTION]) lSql.Append("@PRSSDESCRIPTION, ");
       if (aRow.IsModified[ColIdx.INHERITTEMPLATE]) lSql.Append("@PINHERITTEMPLATE, ");
       if (aRow.IsModified[ColIdx.PROJECT]) lSql.Append("@PPROJECT, ");
       if (aRow.IsModified[ColIdx.EXCLUDEFROMITERATOR]) lSql.Append("@PEXCLUDEFROMITERATOR, ");
       if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) lSql.Append("@PDEFAULTLANGUAGE, ");

       lSql.Length = lSql.Length - 2;
       lSql.Append(")");

       string sql = lSql.ToString();

       // Values travel as parameters rather than inside the SQL text. The integer columns use
       // FbDbType.Integer and the string columns use VarChar.
       using (FbCommand lCommand = Connection.PrepareQuery(sql))
       {
         // A column flagged in IsNull is sent with a null value, not with the 0 or "" the row
         // holds for it.
         if (aRow.IsModified[ColIdx.FOLDER_ID]) lCommand.Parameters.Add("@PFOLDER_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.FOLDER_ID] ? null : (object)aRow.FOLDER_ID;

         if (aRow.IsModified[ColIdx.PARENTFOLDER])
         {
           lCommand.Parameters.Add("@PPARENTFOLDER", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PARENTFOLDER] ? null : (object)aRow.PARENTFOLDER;
         }

         if (aRow.IsModified[ColIdx.NAME]) lCommand.Parameters.Add("@PNAME", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.NAME] ? null : (object)aRow.NAME;
         if (aRow.IsModified[ColIdx.ISHIDDEN]) lCommand.Parameters.Add("@PISHIDDEN", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISHIDDEN] ? null : (object)aRow.ISHIDDEN;
         if (aRow.IsModified[ColIdx.TITLE]) lCommand.Parameters.Add("@PTITLE", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.TITLE] ? null : (object)aRow.TITLE;
         if (aRow.IsModified[ColIdx.DEFAULT_TEMPLATE]) lCommand.Parameters.Add("@PDEFAULT_TEMPLATE", FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEFAULT_TEMPLATE] ? null : (object)aRow.DEFAULT_TEMPLATE;
         if (aRow.IsModified[ColIdx.INDEXVALUE]) lCommand.Parameters.Add("@PINDEXVALUE", FbDbType.Integer).Value = aRow.IsNull[ColIdx.INDEXVALUE] ? null : (object)aRow.INDEXVALUE;
         if (aRow.IsModified[ColIdx.ORDERSUBFOLDERSBYNAME]) lCommand.Parameters.Add("@PORDERSUBFOLDERSBYNAME", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ORDERSUBFOLDERSBYNAME] ? null : (object)aRow.ORDERSUBFOLDERSBYNAME;
         if (aRow.IsModified[ColIdx.ORDERFILESBYNAME]) lCommand.Parameters.Add("@PORDERFILESBYNAME", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ORDERFILESBYNAME] ? null : (object)aRow.ORDERFILESBYNAME;
         if (aRow.IsModified[ColIdx.RSSDEPLOY]) lCommand.Parameters.Add("@PRSSDEPLOY", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.RSSDEPLOY] ? null : (object)aRow.RSSDEPLOY;
         if (aRow.IsModified[ColIdx.RSSNUMBEROFDOCSTOSHOW]) lCommand.Parameters.Add("@PRSSNUMBEROFDOCSTOSHOW", FbDbType.Integer).Value = aRow.IsNull[ColIdx.RSSNUMBEROFDOCSTOSHOW] ? null : (object)aRow.RSSNUMBEROFDOCSTOSHOW;
         if (aRow.IsModified[ColIdx.RSSDESCRIPTION]) lCommand.Parameters.Add("@PRSSDESCRIPTION", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.RSSDESCRIPTION] ? null : (object)aRow.RSSDESCRIPTION;
         if (aRow.IsModified[ColIdx.INHERITTEMPLATE]) lCommand.Parameters.Add("@PINHERITTEMPLATE", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.INHERITTEMPLATE] ? null : (object)aRow.INHERITTEMPLATE;
         if (aRow.IsModified[ColIdx.PROJECT]) lCommand.Parameters.Add("@PPROJECT", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECT] ? null : (object)aRow.PROJECT;
         if (aRow.IsModified[ColIdx.EXCLUDEFROMITERATOR]) lCommand.Parameters.Add("@PEXCLUDEFROMITERATOR", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.EXCLUDEFROMITERATOR] ? null : (object)aRow.EXCLUDEFROMITERATOR;
         if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) lCommand.Parameters.Add("@PDEFAULTLANGUAGE", FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEFAULTLANGUAGE] ? null : (object)aRow.DEFAULTLANGUAGE;

         Connection.Execute(lCommand, 1);
       }
     }

     /// <summary>
     /// Validates the row even when nothing will be written. Nothing in this method clears the
     /// modified flags, so calling Update again with the same row sends the same columns again.
     /// </summary>
     public void Update(FOLDERBase.Row aRow)
     {
       DoValidate(aRow);
       // A freshly read row has every modified flag cleared, so it is skipped here unless a setter
       // or the IsNull indexer has changed it since.
       if (aRow.IsRowModified())
       {
         // FOLDER_ID is absent from the SET list. The key only appears in the where clause.
         StringBuilder lSql = new StringBuilder("UPDATE `FOLDER` SET ");

         if (aRow.IsModified[ColIdx.PARENTFOLDER]) lSql.Append("`PARENTFOLDER`=@PPARENTFOLDER, ");
         if (aRow.IsModified[ColIdx.NAME]) lSql.Append("`NAME`=@PNAME, ");
         if (aRow.IsModified[ColIdx.ISHIDDEN]) lSql.Append("`ISHIDDEN`=@PISHIDDEN, ");
         if (aRow.IsModified[ColIdx.TITLE]) lSql.Append("`TITLE`=@PTITLE, ");
         if (aRow.IsModified[ColIdx.DEFAULT_TEMPLATE]) lSql.Append("`DEFAULT_TEMPLATE`=@PDEFAULT_TEMPLATE, ");
         if (aRow.IsModified[ColIdx.INDEXVALUE]) lSql.Append("`INDEXVALUE`=@PINDEXVALUE, ");
         if (aRow.IsModified[ColIdx.ORDERSUBFOLDERSBYNAME]) lSql.Append("`ORDERSUBFOLDERSBYNAME`=@PORDERSUBFOLDERSBYNAME, ");
         if (aRow.IsModified[ColIdx.ORDERFILESBYNAME]) lSql.Append("`ORDERFILESBYNAME`=@PORDERFILESBYNAME, ");
         if (aRow.IsModified[ColIdx.RSSDEPLOY]) lSql.Append("`RSSDEPLOY`=@PRSSDEPLOY, ");
         if (aRow.IsModified[ColIdx.RSSNUMBEROFDOCSTOSHOW]) lSql.Append("`RSSNUMBEROFDOCSTOSHOW`=@PRSSNUMBEROFDOCSTOSHOW, ");
         if (aRow.IsModified[ColIdx.RSSDESCRIPTION]) lSql.Append("`RSSDESCRIPTION`=@PRSSDESCRIPTION, ");
         if (aRow.IsModified[ColIdx.INHERITTEMPLATE]) lSql.Append("`INHERITTEMPLATE`=@PINHERITTEMPLATE, ");
         if (aRow.IsModified[ColIdx.PROJECT]) lSql.Append("`PROJECT`=@PPROJECT, ");
         if (aRow.IsModified[ColIdx.EXCLUDEFROMITERATOR]) lSql.Append("`EXCLUDEFROMITERATOR`=@PEXCLUDEFROMITERATOR, ");
         if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) lSql.Append("`DEFAULTLANGUAGE`=@PDEFAULTLANGUAGE, ");

         // This covers a row whose only modified column is FOLDER_ID. IsRowModified is true, but
         // the SET list stays empty, so the method returns without running any command.
         if (lSql.ToString().EndsWith(" SET ")) return;
         lSql.Length = lSql.Length - 2;
         // Uses the row's current FOLDER_ID as an integer literal. For example, a change to NAME
         // on row 7 yields UPDATE `FOLDER` SET `NAME`=@PNAME where `FOLDER_ID`=7.
         lSql.Append(" where `FOLDER_ID`=" + aRow.FOLDER_ID.ToString());
         string sql = lSql.ToString();

         using (FbCommand lCommand = Connection.PrepareQuery(sql))
         {
           if (aRow.IsModified[ColIdx.FOLDER_ID]) lCommand.Parameters.Add("@PFOLDER_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.FOLDER_ID] ? null : (object)aRow.FOLDER_ID;
           if (aRow.IsModified[ColIdx.PARENTFOLDER]) lCommand.Parameters.Add("@PPARENTFOLDER", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PARENTFOLDER] ? null : (object)aRow.PARENTFOLDER;
           if (aRow.IsModified[ColIdx.NAME]) lCommand.Parameters.Add("@PNAME", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.NAME] ? null : (object)aRow.NAME;
           if (aRow.IsModified[ColIdx.ISHIDDEN]) lCommand.Parameters.Add("@PISHIDDEN", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISHIDDEN] ? null : (object)aRow.ISHIDDEN;
           if (aRow.IsModified[ColIdx.TITLE]) lCommand.Parameters.Add("@PTITLE", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.TITLE] ? null : (object)aRow.TITLE;
           if (aRow.IsModified[ColIdx.DEFAULT_TEMPLATE]) lCommand.Parameters.Add("@PDEFAULT_TEMPLATE", FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEFAULT_TEMPLATE] ? null : (object)aRow.DEFAULT_TEMPLATE;
           if (aRow.IsModified[ColIdx.INDEXVALUE]) lCommand.Parameters.Add("@PINDEXVALUE", FbDbType.Integer).Value = aRow.IsNull[ColIdx.INDEXVALUE] ? null : (object)aRow.INDEXVALUE;
           if (aRow.IsModified[ColIdx.ORDERSUBFOLDERSBYNAME]) lCommand.Parameters.Add("@PORDERSUBFOLDERSBYNAME", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ORDERSUBFOLDERSBYNAME] ? null : (object)aRow.ORDERSUBFOLDERSBYNAME;
           if (aRow.IsModified[ColIdx.ORDERFILESBYNAME]) lCommand.Parameters.Add("@PORDERFILESBYNAME", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ORDERFILESBYNAME] ? null : (object)aRow.ORDERFILESBYNAME;
           if (aRow.IsModified[ColIdx.RSSDEPLOY]) lCommand.Parameters.Add("@PRSSDEPLOY", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.RSSDEPLOY] ? null : (object)aRow.RSSDEPLOY;
           if (aRow.IsModified[ColIdx.RSSNUMBEROFDOCSTOSHOW]) lCommand.Parameters.Add("@PRSSNUMBEROFDOCSTOSHOW", FbDbType.Integer).Value = aRow.IsNull[ColIdx.RSSNUMBEROFDOCSTOSHOW] ? null : (object)aRow.RSSNUMBEROFDOCSTOSHOW;
           if (aRow.IsModified[ColIdx.RSSDESCRIPTION]) lCommand.Parameters.Add("@PRSSDESCRIPTION", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.RSSDESCRIPTION] ? null : (object)aRow.RSSDESCRIPTION;
           if (aRow.IsModified[ColIdx.INHERITTEMPLATE]) lCommand.Parameters.Add("@PINHERITTEMPLATE", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.INHERITTEMPLATE] ? null : (object)aRow.INHERITTEMPLATE;
           if (aRow.IsModified[ColIdx.PROJECT]) lCommand.Parameters.Add("@PPROJECT", FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECT] ? null : (object)aRow.PROJECT;
           if (aRow.IsModified[ColIdx.EXCLUDEFROMITERATOR]) lCommand.Parameters.Add("@PEXCLUDEFROMITERATOR", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.EXCLUDEFROMITERATOR] ? null : (object)aRow.EXCLUDEFROMITERATOR;
           if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) lCommand.Parameters.Add("@PDEFAULTLANGUAGE", FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEFAULTLANGUAGE] ? null : (object)aRow.DEFAULTLANGUAGE;

           Connection.Execute(lCommand, 1);
         }
       }
     }

     /// <summary>
     /// Collects the rows the reader has not yet returned, from the current position to the end.
     /// Rows already consumed by earlier Read calls are not included.
     /// </summary>
     public override ArrayList AsArrayList()
     {
       ArrayList lReturn = new ArrayList();
       FOLDERBase.Row lRow;
       while ((lRow = Read()) != null)
       {
         lReturn.Add(lRow);
       }
       return lReturn;
     }

     /// <summary>
     /// Keys the result by FOLDER_ID, so each key is a boxed int. A lookup must use an int, because
     /// a long or a string of the same number does not match.
     /// </summary>
     public Hashtable AsHashtable()
     {
       return AsHashtable(ColIdx.FOLDER_ID);
     }

     /// <summary>
     /// Only the first row for a key is kept. Keying by a column that is not unique skips the
     /// later rows sharing a value. Null columns contribute their default (0 or "") as the key.
     /// </summary>
     public Hashtable AsHashtable(FOLDERBase.ColIdx aColIdx)
     {
       // The keys are the boxed values from the Row indexer: int for integer columns and string
       // for text columns.
       Hashtable lReturn = new Hashtable();
       FOLDERBase.Row lRow;
       while ((lRow = Read()) != null)
       {
         if (!lReturn.ContainsKey(lRow[aColIdx])) lReturn.Add(lRow[aColIdx], lRow);
       }
       return lReturn;
     }

     /// <summary>
     /// Each value serves both as the column's ordinal in FieldList and as its position in the
     /// 16-entry null and modified flag arrays.
     /// </summary>
     public enum ColIdx
     {
       FOLDER_ID = 0,
       PARENTFOLDER = 1,
       NAME = 2,
       ISHIDDEN = 3,
       TITLE = 4,
       DEFAULT_TEMPLATE = 5,
       INDEXVALUE = 6,
       ORDERSUBFOLDERSBYNAME = 7,
       ORDERFILESBYNAME = 8,
       RSSDEPLOY = 9,
       RSSNUMBEROFDOCSTOSHOW = 10,
       RSSDESCRIPTION = 11,
       INHERITTEMPLATE = 12,
       PROJECT = 13,
       EXCLUDEFROMITERATOR = 14,
       DEFAULTLANGUAGE = 15
     }

     /// <summary>
     /// Holds one FOLDER record. Typed properties handle the values, and two ColBitArray instances
     /// track which columns are null and which have changed since the row was read or created.
     /// </summary>
     public class Row : Reader.Row
     {
       /// <summary>
       /// A new row starts with every null flag reset to true, so every column is null and
       /// unmodified until it is assigned.
       /// </summary>
       public Row()
       {
         // The null flags get a back-reference to this row. Changing one therefore resets the
         // field and marks the column modified.
         _IsNull = new ColBitArray(this, 16);
         _IsNull.Reset(true);
         // The modified flags get no row. This stops their setter from calling Reset or flagging
         // itself again.
         _IsModified = new ColBitArray(null, 16);
       }

       /// <summary>
       /// Copies every column out of the current reader record, so the Row does not depend on the
       /// reader after construction.
       /// </summary>
       public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader)
         : this()
       {
         // A column is assigned through its property only when it is not DB null. A null column
         // keeps its default 0 or "" with its null flag set.
         _IsNull[0] = pReader.IsDBNull(0);
         // Unboxing with (int) requires the provider to return an Int32 for this ordinal. Any
         // other numeric type raises InvalidCastException.
         if (!_IsNull[0]) FOLDER_ID = (int)pReader[0];
         _IsNull[1] = pReader.IsDBNull(1);
         if (!_IsNull[1]) PARENTFOLDER = (int)pReader[1];
         _IsNull[2] = pReader.IsDBNull(2);
         if (!_IsNull[2]) NAME = (string)pReader[2];
         _IsNull[3] = pReader.IsDBNull(3);
         if (!_IsNull[3]) ISHIDDEN = (string)pReader[3];
         _IsNull[4] = pReader.IsDBNull(4);
         if (!_IsNull[4]) TITLE = (string)pReader[4];
         _IsNull[5] = pReader.IsDBNull(5);
         if (!_IsNull[5]) DEFAULT_TEMPLATE = (int)pReader[5];
         _IsNull[6] = pReader.IsDBNull(6);
         if (!_IsNull[6]) INDEXVALUE = (int)pReader[6];
         _IsNull[7] = pReader.IsDBNull(7);
         if (!_IsNull[7]) ORDERSUBFOLDERSBYNAME = (string)pReader[7];
         _IsNull[8] = pReader.IsDBNull(8);
         if (!_IsNull[8]) ORDERFILESBYNAME = (string)pReader[8];
         _IsNull[9] = pReader.IsDBNull(9);
         if (!_IsNull[9]) RSSDEPLOY = (string)pReader[9];
         _IsNull[10] = pReader.IsDBNull(10);
         if (!_IsNull[10]) RSSNUMBEROFDOCSTOSHOW = (int)pReader[10];
         _IsNull[11] = pReader.IsDBNull(11);
         if (!_IsNull[11]) RSSDESCRIPTION = (string)pReader[11];
         _IsNull[12] = pReader.IsDBNull(12);
         if (!_IsNull[12]) INHERITTEMPLATE = (string)pReader[12];
         _IsNull[13] = pReader.IsDBNull(13);
         if (!_IsNull[13]) PROJECT = (int)pReader[13];
         _IsNull[14] = pReader.IsDBNull(14);
         if (!_IsNull[14]) EXCLUDEFROMITERATOR = (string)pReader[14];
         _IsNull[15] = pReader.IsDBNull(15);
         if (!_IsNull[15]) DEFAULTLANGUAGE = (int)pReader[15];
         // The property setters above marked every non-null column as modified. Clearing the flags
         // here makes a freshly read row count as unchanged.
         _IsModified.Reset(false);
       }

       /// <summary>
       /// Returns true as soon as any modified flag is set, including the flag for FOLDER_ID.
       /// </summary>
       public bool IsRowModified()
       {
         return !_IsModified.AreAll(false);
       }

       /// <summary>
       /// An alias for FOLDER_ID. Setting it goes through the same setter and marks the key column
       /// modified.
       /// </summary>
       public int Key
       {
         get { return FOLDER_ID; }
         set { FOLDER_ID = value; }
       }

       /// <summary>
       /// Assigning the current value to a non-null column changes nothing. Assigning to a null
       /// column always stores the value, clears the null flag and marks the column modified.
       /// </summary>
       public int FOLDER_ID
       {
         get { return _FOLDER_ID; }
         set 
         { 
           // The null check matters when the value equals the default. For example, on a new row
           // PARENTFOLDER is null and holds 0, and setting it to 0 still makes it non-null and
           // modified.
           if ((_FOLDER_ID != value) || _IsNull[0]) 
           {
             _FOLDER_ID = value; 
             _IsNull[0] = false; 
             _IsModified[0] = true;
           }
         }
       }

       public int PARENTFOLDER
       {
         get { return _PARENTFOLDER; }
         set 
         { 
           if ((_PARENTFOLDER != value) || _IsNull[1]) 
           {
             _PARENTFOLDER = value; 
             _IsNull[1] = false; 
             _IsModified[1] = true;
           }
         }
       }

       /// <summary>
       /// A string column cannot be set to null through its property, because value.Length is read
       /// first and raises NullReferenceException. Marking a column null goes through IsNull
       /// instead.
       /// </summary>
       public string NAME
       {
         get { return _NAME; }
         // Compares the length with the limit in FieldSize for this column. For NAME the limit is
         // 200, so a 201-character value makes the condition true.
         set { exception.e.IfTrue((value.Length > FieldSize[2]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: NAME\nValue: " + value + "\n");
 
           // For strings, != compares the characters, so assigning an equal but separate string
           // instance does not mark the column modified.
           if ((_NAME != value) || _IsNull[2]) 
           {
             _NAME = value; 
             _IsNull[2] = false; 
             _IsModified[2] = true;
           }
         }
       }

       public string ISHIDDEN
       {
         get { return _ISHIDDEN; }
         set { exception.e.IfTrue((value.Length > FieldSize[3]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: ISHIDDEN\nValue: " + value + "\n");
 
           if ((_ISHIDDEN != value) || _IsNull[3]) 
           {
             _ISHIDDEN = value; 
             _IsNull[3] = false; 
             _IsModified[3] = true;
           }
         }
       }

       public string TITLE
       {
         get { return _TITLE; }
         set { exception.e.IfTrue((value.Length > FieldSize[4]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: TITLE\nValue: " + value + "\n");
 
           if ((_TITLE != value) || _IsNull[4]) 
           {
             _TITLE = value; 
             _IsNull[4] = false; 
             _IsModified[4] = true;
           }
         }
       }

       public int DEFAULT_TEMPLATE
       {
         get { return _DEFAULT_TEMPLATE; }
         set 
         { 
           if ((_DEFAULT_TEMPLATE != value) || _IsNull[5]) 
           {
             _DEFAULT_TEMPLATE = value; 
             _IsNull[5] = false; 
             _IsModified[5] = true;
           }
         }
       }

       public int INDEXVALUE
       {
         get { return _INDEXVALUE; }
         set 
         { 
           if ((_INDEXVALUE != value) || _IsNull[6]) 
           {
             _INDEXVALUE = value; 
             _IsNull[6] = false; 
             _IsModified[6] = true;
           }
         }
       }

       public string ORDERSUBFOLDERSBYNAME
       {
         get { return _ORDERSUBFOLDERSBYNAME; }
         set { exception.e.IfTrue((value.Length > FieldSize[7]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: ORDERSUBFOLDERSBYNAME\nValue: " + value + "\n");
 
           if ((_ORDERSUBFOLDERSBYNAME != value) || _IsNull[7]) 
           {
             _ORDERSUBFOLDERSBYNAME = value; 
             _IsNull[7] = false; 
             _IsModified[7] = true;
           }
         }
       }

       public string ORDERFILESBYNAME
       {
         get { return _ORDERFILESBYNAME; }
         set { exception.e.IfTrue((value.Length > FieldSize[8]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: ORDERFILESBYNAME\nValue: " + value + "\n");
 
           if ((_ORDERFILESBYNAME != value) || _IsNull[8]) 
           {
             _ORDERFILESBYNAME = value; 
             _IsNull[8] = false; 
             _IsModified[8] = true;
           }
         }
       }

       public string RSSDEPLOY
       {
         get { return _RSSDEPLOY; }
         set { exception.e.IfTrue((value.Length > FieldSize[9]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: RSSDEPLOY\nValue: " + value + "\n");
 
           if ((_RSSDEPLOY != value) || _IsNull[9]) 
           {
             _RSSDEPLOY = value; 
             _IsNull[9] = false; 
             _IsModified[9] = true;
           }
         }
       }

       public int RSSNUMBEROFDOCSTOSHOW
       {
         get { return _RSSNUMBEROFDOCSTOSHOW; }
         set 
         { 
           if ((_RSSNUMBEROFDOCSTOSHOW != value) || _IsNull[10]) 
           {
             _RSSNUMBEROFDOCSTOSHOW = value; 
             _IsNull[10] = false; 
             _IsModified[10] = true;
           }
         }
       }

       public string RSSDESCRIPTION
       {
         get { return _RSSDESCRIPTION; }
         set { exception.e.IfTrue((value.Length > FieldSize[11]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: RSSDESCRIPTION\nValue: " + value + "\n");
 
           if ((_RSSDESCRIPTION != value) || _IsNull[11]) 
           {
             _RSSDESCRIPTION = value; 
             _IsNull[11] = false; 
             _IsModified[11] = true;
           }
         }
       }

       public string INHERITTEMPLATE
       {
         get { return _INHERITTEMPLATE; }
         set { exception.e.IfTrue((value.Length > FieldSize[12]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: INHERITTEMPLATE\nValue: " + value + "\n");
 
           if ((_INHERITTEMPLATE != value) || _IsNull[12]) 
           {
             _INHERITTEMPLATE = value; 
             _IsNull[12] = false; 
             _IsModified[12] = true;
           }
         }
       }

       public int PROJECT
       {
         get { return _PROJECT; }
         set 
         { 
           if ((_PROJECT != value) || _IsNull[13]) 
           {
             _PROJECT = value; 
             _IsNull[13] = false; 
             _IsModified[13] = true;
           }
         }
       }

       public string EXCLUDEFROMITERATOR
       {
         get { return _EXCLUDEFROMITERATOR; }
         set { exception.e.IfTrue((value.Length > FieldSize[14]), "Value exceeds maximum length.\nReader: FOLDER\nColumn: EXCLUDEFROMITERATOR\nValue: " + value + "\n");
 
           if ((_EXCLUDEFROMITERATOR != value) || _IsNull[14]) 
           {
             _EXCLUDEFROMITERATOR = value; 
             _IsNull[14] = false; 
             _IsModified[14] = true;
           }
         }
       }

       public int DEFAULTLANGUAGE
       {
         get { return _DEFAULTLANGUAGE; }
         set 
         { 
           if ((_DEFAULTLANGUAGE != value) || _IsNull[15]) 
           {
             _DEFAULTLANGUAGE = value; 
             _IsNull[15] = false; 
             _IsModified[15] = true;
           }
         }
       }


       /// <summary>
       /// Puts a single field back to the same default as its initializer. ColBitArray calls this
       /// when a null flag turns on, so a null column always reads as 0 or "".
       /// </summary>
       protected void Reset(ColIdx aColIdx)
       {
         switch (aColIdx)
         {
           case ColIdx.FOLDER_ID: _FOLDER_ID = 0; break;
           case ColIdx.PARENTFOLDER: _PARENTFOLDER = 0; break;
           case ColIdx.NAME: _NAME = ""; break;
           case ColIdx.ISHIDDEN: _ISHIDDEN = ""; break;
           case ColIdx.TITLE: _TITLE = ""; break;
           case ColIdx.DEFAULT_TEMPLATE: _DEFAULT_TEMPLATE = 0; break;
           case ColIdx.INDEXVALUE: _INDEXVALUE = 0; break;
           case ColIdx.ORDERSUBFOLDERSBYNAME: _ORDERSUBFOLDERSBYNAME = ""; break;
           case ColIdx.ORDERFILESBYNAME: _ORDERFILESBYNAME = ""; break;
           case ColIdx.RSSDEPLOY: _RSSDEPLOY = ""; break;
           case ColIdx.RSSNUMBEROFDOCSTOSHOW: _RSSNUMBEROFDOCSTOSHOW = 0; break;
           case ColIdx.RSSDESCRIPTION: _RSSDESCRIPTION = ""; break;
           case ColIdx.INHERITTEMPLATE: _INHERITTEMPLATE = ""; break;
           case ColIdx.PROJECT: _PROJECT = 0; break;
           case ColIdx.EXCLUDEFROMITERATOR: _EXCLUDEFROMITERATOR = ""; break;
           case ColIdx.DEFAULTLANGUAGE: _DEFAULTLANGUAGE = 0; break;
         }
       }

       /// <summary>
       /// Returns boxed values, with int for integer columns and string for text columns. A null
       /// column yields its default rather than null.
       /// </summary>
       public object this[ColIdx aColIdx]
       {
         get
         {
           switch (aColIdx)
           {
             case ColIdx.FOLDER_ID: return FOLDER_ID;
             case ColIdx.PARENTFOLDER: return PARENTFOLDER;
             case ColIdx.NAME: return NAME;
             case ColIdx.ISHIDDEN: return ISHIDDEN;
             case ColIdx.TITLE: return TITLE;
             case ColIdx.DEFAULT_TEMPLATE: return DEFAULT_TEMPLATE;
             case ColIdx.INDEXVALUE: return INDEXVALUE;
             case ColIdx.ORDERSUBFOLDERSBYNAME: return ORDERSUBFOLDERSBYNAME;
             case ColIdx.ORDERFILESBYNAME: return ORDERFILESBYNAME;
             case ColIdx.RSSDEPLOY: return RSSDEPLOY;
             case ColIdx.RSSNUMBEROFDOCSTOSHOW: return RSSNUMBEROFDOCSTOSHOW;
             case ColIdx.RSSDESCRIPTION: return RSSDESCRIPTION;
             case ColIdx.INHERITTEMPLATE: return INHERITTEMPLATE;
             case ColIdx.PROJECT: return PROJECT;
             case ColIdx.EXCLUDEFROMITERATOR: return EXCLUDEFROMITERATOR;
             case ColIdx.DEFAULTLANGUAGE: return DEFAULTLANGUAGE;
           }
           // This is reached only by a ColIdx value outside the sixteen declared members, for
           // example a cast from 16.
           exception.e.Throw("Unknown column.");
           return null;
         }
       }

       /// <summary>
       /// A flag array indexed by ColIdx. When it carries a row, it keeps the flags in step with
       /// that row's field values and modified state.
       /// </summary>
       public class ColBitArray : Torrerix.Core.BoolArray
       {
         /// <summary>
         /// This is null for the modified flags and set for the null flags. It decides whether a
         /// change cascades into the row.
         /// </summary>
         private Row _Row = null;
         public ColBitArray(Row aRow, int aSize) : base(aSize) { _Row = aRow; }
         public bool this[ColIdx aCol]
         {
           get { return _BitArray[(int)aCol]; }
           // An assignment that does not change the bit does nothing. For example, on a row with
           // TITLE "News", IsNull[ColIdx.TITLE] = true sets TITLE to "", marks it modified and
           // then sets the bit. The next Update sends TITLE as null.
           set 
           { 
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

       /// <summary>
       /// These are the maximum lengths of the string columns, indexed by ColIdx. Integer columns
       /// keep 0 and are never checked. The array is static, so every Row shares it.
       /// </summary>
       public static int[] FieldSize = new int[16];

       /// <summary>
       /// The static constructor runs before the first Row is created or FieldSize is touched, so
       /// the setters always see these limits.
       /// </summary>
       static Row()
       {
         FieldSize[2] = 200;
         FieldSize[3] = 1;
         FieldSize[4] = 100;
         FieldSize[7] = 1;
         FieldSize[8] = 1;
         FieldSize[9] = 1;
         // RSSDESCRIPTION gets int.MaxValue, so no string length can exceed it and its check never
         // fires.
         FieldSize[11] = int.MaxValue;
         FieldSize[12] = 1;
         FieldSize[14] = 1;
       }

       /// <summary>
       /// The property exposes the flag array itself, so callers can mark a column null or non-null
       /// through its indexer.
       /// </summary>
       protected ColBitArray _IsNull = null;
       public ColBitArray IsNull { get { return _IsNull; } }

       /// <summary>
       /// Set by the value setters and by null-flag changes. Insert and Update read it to choose
       /// which columns to write.
       /// </summary>
       protected ColBitArray _IsModified = null;
       public ColBitArray IsModified { get { return _IsModified; } }

       /// <summary>
       /// The defaults here match those restored by Reset, so a new row and a nulled column hold
       /// the same values.
       /// </summary>
       private int _FOLDER_ID = 0;
       private int _PARENTFOLDER = 0;
       private string _NAME = "";
       private string _ISHIDDEN = "";
       private string _TITLE = "";
       private int _DEFAULT_TEMPLATE = 0;
       private int _INDEXVALUE = 0;
       private string _ORDERSUBFOLDERSBYNAME = "";
       private string _ORDERFILESBYNAME = "";
       private string _RSSDEPLOY = "";
       private int _RSSNUMBEROFDOCSTOSHOW = 0;
       private string _RSSDESCRIPTION = "";
       private string _INHERITTEMPLATE = "";
       private int _PROJECT = 0;
       private string _EXCLUDEFROMITERATOR = "";
       private int _DEFAULTLANGUAGE = 0;
     }

   }
 }
