/*
 * Maps the DOC table to a typed Row class, reads rows from it and writes rows back with INSERT and
 * UPDATE statements. Read advances the base reader and returns the row that CreateCurrentRow built
 * from the current record and passed through DoValidate. Each Row keeps two ColBitArray flag sets,
 * one for null and one for modified; the property setters and the reader constructor maintain
 * them, and Insert and Update use them to pick which columns appear in the SQL. The ColIdx order
 * is shared by FieldList, the ordinals read in the reader constructor, the fixed count 14 and the
 * column names Insert builds from the enum.
 */
using System.Collections;
using System.Data.Common;
using ADOPlus;
using Torrerix.Core;
using FirebirdSql.Data.FirebirdClient;

namespace ADOPlusGen
{
    #region DOCBase

    /// <summary>
    /// Reader for the DOC table built on TableReader, using the connection, data reader and current
    /// row that the base class holds.
    /// </summary>
    public class DOCBase : TableReader
    {
        /// <summary>
        /// Protected, so instances come from subclasses or from the static RowByKey helpers, which
        /// create a DOCBase directly.
        /// </summary>
        protected DOCBase(DBConnection aConnection) : base(aConnection) {}

        #region Table info

        /// <summary>
        /// The key column name the base reader uses; DOC_ID is also the column used in Update's
        /// WHERE clause.
        /// </summary>
        public override string KeyFieldName
        {
            get {return "DOC_ID";}
        }

        public override string EntityName
        {
            get {return "DOC";}
        }

        /// <summary>
        /// Drains the current result by calling Read until it yields null and discards every row.
        /// </summary>
        public void Verify(DBConnection aDB)
        {
            while (Read() != null) {}
        }

        #endregion

        #region ByKey methods

        /// <summary>
        /// Opens a temporary reader, fetches one row by key and disposes the reader when the using
        /// block exits, even after an exception; the row object returned stays usable after that.
        /// </summary>
        public static Row RowByKey(DBConnection aConnection, int aKeyValue)
        {
            using (DOCBase r = new DOCBase(aConnection))
            {
                return r.ByKey(aKeyValue);
            }
        }

        /// <summary>
        /// Same as the two-argument helper, but with aMustExist true the lookup goes through the
        /// message-taking ByKey, where the message starts with "DOCBase not found", since
        /// GetType().Name is DOCBase here.
        /// </summary>
        public static Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
        {
            using (DOCBase r = new DOCBase(aConnection))
            {
                return r.ByKey(aKeyValue, aMustExist);
            }
        }

        /// <summary>
        /// Selects by key and returns the first row read; callers get whatever Read returns when no
        /// row matches.
        /// </summary>
        public Row ByKey(int aKeyValue)
        {
            SelectByKey(aKeyValue);
            return Read();
        }

        /// <summary>
        /// With aMustExist true the message is the runtime type name plus " not found", so a
        /// subclass reports its own name.
        /// </summary>
        public Row ByKey(int aKeyValue, bool aMustExist)
        {
            if (aMustExist)
                return ByKey(aKeyValue, this.GetType().Name+" not found");

            return ByKey(aKeyValue);
        }

        /// <summary>
        /// Builds the message as aMsg followed by the key in parentheses, e.g. key 42 with "DOCBase
        /// not found" gives "DOCBase not found(42)", and hands it with the row to
        /// exception.e.IfNull.
        /// </summary>
        public Row ByKey(int aKeyValue, string aMsg)
        {
            SelectByKey(aKeyValue);
            Row r = Read();
            exception.e.IfNull(r, aMsg+"("+aKeyValue+")");
            return r;
        }

        #endregion

        #region Validation methods

        /// <summary>
        /// Runs the overridable Validate and, on EFailedRowValidation, passes the original message
        /// plus a newline, "DOC (" + key + ")" and a newline to EFailedRowValidation.e.Throw, so
        /// the row's key is added to the text.
        /// </summary>
        protected void DoValidate(Row aRow)
        {
            try
            {
                Validate(aRow);
            }
            catch (EFailedRowValidation E)
            {
                EFailedRowValidation.e.Throw(E.Message+"\nDOC ("+aRow.Key+")\n");
            }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to reject a row by throwing
        /// EFailedRowValidation, which DoValidate catches.
        /// </summary>
        public virtual void Validate(Row aRow) {}

        #endregion

        #region Query

        /// <summary>
        /// Column list for the base query; its order must match ColIdx, because the reader
        /// constructor reads fields by ordinal 0 to 13.
        /// </summary>
        protected override string FieldList
        {
            get {return "\"DOC_ID\", \"FOLDER\", \"NAME\", \"UNIQUEREF\", \"DESCRIPTION\", \"DOCUMENT_TYPE\", \"ISHIDDEN\", \"TEMPLATE_ID\", \"PROJECT\", \"INDEXVALUE\", \"INCLUDEINRSSFEED\", \"ALWAYSDEPLOY\", \"STYLESHEET\", \"DEFAULTLANGUAGE\"";}
        }

        /// <summary>
        /// Builds the Row from the open data reader and validates it before it becomes the current
        /// row, so a row that fails validation is never stored in _CurrentRow.
        /// </summary>
        protected override void CreateCurrentRow()
        {
            Row r = new Row(_Reader);
            DoValidate(r);
            _CurrentRow = r;
        }

        /// <summary>
        /// Advances the base reader and returns the current row cast to Row; every loop in this
        /// class stops when it returns null.
        /// </summary>
        public Row Read()
        {
            base.Next();
            return (Row)_CurrentRow;
        }

        #endregion

        #region Life cycle

        /// <summary>
        /// Validation runs before any SQL is built, so a row that fails never reaches the database.
        /// </summary>
        public void Insert(Row aRow)
        {
            DoValidate(aRow);

            // Only columns whose modified flag is set are named, so columns never assigned are
            // left to database defaults.
            System.Text.StringBuilder sb = new System.Text.StringBuilder("INSERT INTO `DOC` (");

            Row.ColBitArray IsModified = aRow.IsModified;
            // Walks all 14 ColIdx values in order; the enum name is used as the column name, so
            // ColIdx names must equal the table's column names.
            for (int i = 0; i < 14; i++)
                if (IsModified[(ColIdx)i])
                    sb.Append("`"+((ColIdx)i).ToString()+"`, ");

            // Cuts the trailing ", "; this relies on at least one column being modified.
            sb.Length = sb.Length-2;
            sb.Append(") VALUES (");
            // Placeholders follow the same ColIdx order as the column list, so names and values
            // line up. With only FOLDER and NAME set the SQL is INSERT INTO `DOC` (`FOLDER`,
            // `NAME`) VALUES (@PFOLDER, @PNAME).
            if (aRow.IsModified[ColIdx.DOC_ID]) sb.Append("@PDOC_ID, ");
            if (aRow.IsModified[ColIdx.FOLDER]) sb.Append("@PFOLDER, ");
            if (aRow.IsModified[ColIdx.NAME]) sb.Append("@PNAME, ");
            if (aRow.IsModified[ColIdx.UNIQUEREF]) sb.Append("@PUNIQUEREF, ");
            if (aRow.IsModified[ColIdx.DESCRIPTION]) sb.Append("@PDESCRIPTION, ");
            if (aRow.IsModified[ColIdx.DOCUMENT_TYPE]) sb.Append("@PDOCUMENT_TYPE, ");
            if (aRow.IsModified[ColIdx.ISHIDDEN]) sb.Append("@PISHIDDEN, ");
            if (aRow.IsModified[ColIdx.TEMPLATE_ID]) sb.Append("@PTEMPLATE_ID, ");
            if (aRow.IsModified[ColIdx.PROJECT]) sb.Append("@PPROJECT, ");
            if (aRow.IsModified[ColIdx.INDEXVALUE]) sb.Append("@PINDEXVALUE, ");
            if (aRow.IsModified[ColIdx.INCLUDEINRSSFEED]) sb.Append("@PINCLUDEINRSSFEED, ");
            if (aRow.IsModified[ColIdx.ALWAYSDEPLOY]) sb.Append("@PALWAYSDEPLOY, ");
            if (aRow.IsModified[ColIdx.STYLESHEET]) sb.Append("@PSTYLESHEET, ");
            if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) sb.Append("@PDEFAULTLANGUAGE, ");
            sb.Length = sb.Length-2;
            sb.Append(")");

            string SQL = sb.ToString();

            // The command is disposed by the using block once executed or on failure.
            using (FbCommand C = Connection.PrepareQuery(SQL))
            {
                // A column flagged null is bound as a null parameter value; otherwise the typed
                // property value is boxed, as Integer for int columns and VarChar for string
                // columns.
                if (aRow.IsModified[ColIdx.DOC_ID])
                    C.Parameters.Add("@PDOC_ID", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.DOC_ID]? null : (object)aRow.DOC_ID);
                if (aRow.IsModified[ColIdx.FOLDER])
                    C.Parameters.Add("@PFOLDER", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.FOLDER]? null : (object)aRow.FOLDER);
                if (aRow.IsModified[ColIdx.NAME])
                    C.Parameters.Add("@PNAME", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.NAME]? null : (object)aRow.NAME);
                if (aRow.IsModified[ColIdx.UNIQUEREF])
                    C.Parameters.Add("@PUNIQUEREF", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.UNIQUEREF]? null : (object)aRow.UNIQUEREF);
                if (aRow.IsModified[ColIdx.DESCRIPTION])
                    C.Parameters.Add("@PDESCRIPTION", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.DESCRIPTION]? null : (object)aRow.DESCRIPTION);
                if (aRow.IsModified[ColIdx.DOCUMENT_TYPE])
                    C.Parameters.Add("@PDOCUMENT_TYPE", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.DOCUMENT_TYPE]? null : (object)aRow.DOCUMENT_TYPE);
                if (aRow.IsModified[ColIdx.ISHIDDEN])
                    C.Parameters.Add("@PISHIDDEN", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.ISHIDDEN]? null : (object)aRow.ISHIDDEN);
                if (aRow.IsModified[ColIdx.TEMPLATE_ID])
                    C.Parameters.Add("@PTEMPLATE_ID", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.TEMPLATE_ID]? null : (object)aRow.TEMPLATE_ID);
                if (aRow.IsModified[ColIdx.PROJECT])
                    C.Parameters.Add("@PPROJECT", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.PROJECT]? null : (object)aRow.PROJECT);
                if (aRow.IsModified[ColIdx.INDEXVALUE])
                    C.Parameters.Add("@PINDEXVALUE", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.INDEXVALUE]? null : (object)aRow.INDEXVALUE);
                if (aRow.IsModified[ColIdx.INCLUDEINRSSFEED])
                    C.Parameters.Add("@PINCLUDEINRSSFEED", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.INCLUDEINRSSFEED]? null : (object)aRow.INCLUDEINRSSFEED);
                if (aRow.IsModified[ColIdx.ALWAYSDEPLOY])
                    C.Parameters.Add("@PALWAYSDEPLOY", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.ALWAYSDEPLOY]? null : (object)aRow.ALWAYSDEPLOY);
                if (aRow.IsModified[ColIdx.STYLESHEET])
                    C.Parameters.Add("@PSTYLESHEET", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.STYLESHEET]? null : (object)aRow.STYLESHEET);
                if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE])
                    C.Parameters.Add("@PDEFAULTLANGUAGE", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.DEFAULTLANGUAGE]? null : (object)aRow.DEFAULTLANGUAGE);
                // Runs the prepared command, passing 1 as the second argument.
                Connection.Execute(C, 1);
            }
        }

            /// <summary>
            /// Writes only the modified columns of an existing row, identified by its DOC_ID.
            /// </summary>
            public void Update(Row aRow)
            {
                // Validation runs before the modified check, so even an unchanged row is
                // validated.
                DoValidate(aRow);

                // An unchanged row produces no SQL and no database call.
                if (!aRow.IsRowModified())
                    return;

                // DOC_ID is never in the SET list; it only appears in the WHERE clause.
                System.Text.StringBuilder sb = new System.Text.StringBuilder("UPDATE `DOC` SET ");
                if (aRow.IsModified[ColIdx.FOLDER]) sb.Append("`FOLDER`=@PFOLDER, ");
                if (aRow.IsModified[ColIdx.NAME]) sb.Append("`NAME`=@PNAME, ");
                if (aRow.IsModified[ColIdx.UNIQUEREF]) sb.Append("`UNIQUEREF`=@PUNIQUEREF, ");
                if (aRow.IsModified[ColIdx.DESCRIPTION]) sb.Append("`DESCRIPTION`=@PDESCRIPTION, ");
                if (aRow.IsModified[ColIdx.DOCUMENT_TYPE]) sb.Append("`DOCUMENT_TYPE`=@PDOCUMENT_TYPE, ");
                if (aRow.IsModified[ColIdx.ISHIDDEN]) sb.Append("`ISHIDDEN`=@PISHIDDEN, ");
                if (aRow.IsModified[ColIdx.TEMPLATE_ID]) sb.Append("`TEMPLATE_ID`=@PTEMPLATE_ID, ");
                if (aRow.IsModified[ColIdx.PROJECT]) sb.Append("`PROJECT`=@PPROJECT, ");
                if (aRow.IsModified[ColIdx.INDEXVALUE]) sb.Append("`INDEXVALUE`=@PINDEXVALUE, ");
                if (aRow.IsModified[ColIdx.INCLUDEINRSSFEED]) sb.Append("`INCLUDEINRSSFEED`=@PINCLUDEINRSSFEED, ");
                if (aRow.IsModified[ColIdx.ALWAYSDEPLOY]) sb.Append("`ALWAYSDEPLOY`=@PALWAYSDEPLOY, ");
                if (aRow.IsModified[ColIdx.STYLESHEET]) sb.Append("`STYLESHEET`=@PSTYLESHEET, ");
                if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE]) sb.Append("`DEFAULTLANGUAGE`=@PDEFAULTLANGUAGE, ");

                // Reached when DOC_ID is the only modified column: IsRowModified is true but no
                // SET item was added, so nothing is sent.
                if (sb.ToString().EndsWith(" SET ")) return;
                // Removes the trailing ", ". The check above guarantees that
                // something was appended before this point.
                sb.Length = sb.Length-2;
                // The key is appended as a literal int from the row's current DOC_ID. With FOLDER
                // changed on row 42 the SQL is UPDATE `DOC` SET `FOLDER`=@PFOLDER where
                // `DOC_ID`=42.
                sb.Append(" where `DOC_ID`="+aRow.DOC_ID);

                string SQL = sb.ToString();

                // Parameters are bound only for modified columns, matching the SET items built
                // above.
                using (FbCommand C = Connection.PrepareQuery(SQL))
                {
                    if (aRow.IsModified[ColIdx.DOC_ID])
                        C.Parameters.Add("@PDOC_ID", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.DOC_ID]? null : (object)aRow.DOC_ID);
                    if (aRow.IsModified[ColIdx.FOLDER])
                        C.Parameters.Add("@PFOLDER", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.FOLDER]? null : (object)aRow.FOLDER);
                    if (aRow.IsModified[ColIdx.NAME])
                        C.Parameters.Add("@PNAME", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.NAME]? null : (object)aRow.NAME);
                    if (aRow.IsModified[ColIdx.UNIQUEREF])
                        C.Parameters.Add("@PUNIQUEREF", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.UNIQUEREF]? null : (object)aRow.UNIQUEREF);
                    if (aRow.IsModified[ColIdx.DESCRIPTION])
                        C.Parameters.Add("@PDESCRIPTION", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.DESCRIPTION]? null : (object)aRow.DESCRIPTION);
                    if (aRow.IsModified[ColIdx.DOCUMENT_TYPE])
                        C.Parameters.Add("@PDOCUMENT_TYPE", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.DOCUMENT_TYPE]? null : (object)aRow.DOCUMENT_TYPE);
                    if (aRow.IsModified[ColIdx.ISHIDDEN])
                        C.Parameters.Add("@PISHIDDEN", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.ISHIDDEN]? null : (object)aRow.ISHIDDEN);
                    if (aRow.IsModified[ColIdx.TEMPLATE_ID])
                        C.Parameters.Add("@PTEMPLATE_ID", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.TEMPLATE_ID]? null : (object)aRow.TEMPLATE_ID);
                    if (aRow.IsModified[ColIdx.PROJECT])
                        C.Parameters.Add("@PPROJECT", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.PROJECT]? null : (object)aRow.PROJECT);
                    if (aRow.IsModified[ColIdx.INDEXVALUE])
                        C.Parameters.Add("@PINDEXVALUE", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.INDEXVALUE]? null : (object)aRow.INDEXVALUE);
                    if (aRow.IsModified[ColIdx.INCLUDEINRSSFEED])
                        C.Parameters.Add("@PINCLUDEINRSSFEED", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.INCLUDEINRSSFEED]? null : (object)aRow.INCLUDEINRSSFEED);
                    if (aRow.IsModified[ColIdx.ALWAYSDEPLOY])
                        C.Parameters.Add("@PALWAYSDEPLOY", FbDbType.VarChar).Value = (aRow.IsNull[ColIdx.ALWAYSDEPLOY]? null : (object)aRow.ALWAYSDEPLOY);
                    if (aRow.IsModified[ColIdx.STYLESHEET])
                        C.Parameters.Add("@PSTYLESHEET", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.STYLESHEET]? null : (object)aRow.STYLESHEET);
                    if (aRow.IsModified[ColIdx.DEFAULTLANGUAGE])
                        C.Parameters.Add("@PDEFAULTLANGUAGE", FbDbType.Integer).Value = (aRow.IsNull[ColIdx.DEFAULTLANGUAGE]? null : (object)aRow.DEFAULTLANGUAGE);
                    // Runs the prepared command, passing 1 as the second argument, the same as
                    // Insert.
                    Connection.Execute(C, 1);
                }
            }
        #endregion

        #region AsXXX methods

        /// <summary>
        /// Collects every remaining row of the current result in read order; rows already read are
        /// not included.
        /// </summary>
        public override ArrayList AsArrayList()
        {
            ArrayList ARes = new ArrayList();

            Row R;
            // Each row comes from Read, so each has already passed DoValidate.
            while ((R = Read()) != null)
                ARes.Add(R);

            return ARes;
        }

        /// <summary>
        /// Keys the table by DOC_ID, with each key a boxed int.
        /// </summary>
        public Hashtable AsHashtable()
        {
            return AsHashtable(ColIdx.DOC_ID);
        }

        /// <summary>
        /// Only the first row for a key is kept, so a column whose values repeat, such as FOLDER,
        /// gives one document per folder. A boxed int key equals another boxed int with the same value.
        /// </summary>
        public Hashtable AsHashtable(ColIdx aColIdx)
        {
            // Consumes the rest of the current result; a later call on the same reader finds
            // nothing left.
            Hashtable hashtable = new Hashtable();

            Row R;
            while ((R = Read()) != null)
                if (!hashtable.ContainsKey(R[aColIdx])) hashtable.Add(R[aColIdx], R);

            return hashtable;
        }

        #endregion

        #region Enums

        /// <summary>
        /// Column positions shared by FieldList, the reader constructor, the flag arrays and the
        /// Insert loop; adding or reordering a value means changing all of them and the count 14.
        /// </summary>
        public enum ColIdx
        {
            /// <summary>
            /// Position 0; Insert's name loop turns each value into a column name with ToString.
            /// </summary>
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
            STYLESHEET,
            DEFAULTLANGUAGE,
        }

        #endregion

        #region Row class

        /// <summary>
        /// One DOC record with a typed property per column plus per-column null and modified flags.
        /// </summary>
        public class Row : ADOPlus.Reader.Row
        {
            /// <summary>
            /// Maximum lengths checked by the string setters; int columns keep 0 here, and no int
            /// setter reads it.
            /// </summary>
            public static int[] FieldSize;

            /// <summary>
            /// Runs once before the first use of Row, so the limits exist before any setter checks
            /// them.
            /// </summary>
            static Row()
            {
                // Sized 14 and indexed by ColIdx cast to int.
                FieldSize = new int[14];
                FieldSize[(int)ColIdx.NAME] = 200;
                FieldSize[(int)ColIdx.UNIQUEREF] = 10;
                // A string's Length can never exceed int.MaxValue, so DESCRIPTION is never
                // rejected for length.
                FieldSize[(int)ColIdx.DESCRIPTION] = int.MaxValue;
                FieldSize[(int)ColIdx.ISHIDDEN] = 1;
                FieldSize[(int)ColIdx.INCLUDEINRSSFEED] = 1;
                FieldSize[(int)ColIdx.ALWAYSDEPLOY] = 1;
            }

            /// <summary>
            /// Bound to this row, so turning a bit on clears the backing value and turning one off
            /// marks the column modified.
            /// </summary>
            protected ColBitArray _IsNull;
            /// <summary>
            /// Built without a row, so changes here do not cascade anywhere.
            /// </summary>
            protected ColBitArray _IsModified;

            public ColBitArray IsNull
            {
                get {return _IsNull;}
            }

            public ColBitArray IsModified
            {
                get {return _IsModified;}
            }

            /// <summary>
            /// A new row has all columns null and none modified, so an Insert of an untouched row
            /// names no columns.
            /// </summary>
            public Row() : base(14)
            {
                _IsNull = new ColBitArray(this, 14);
                // Marks every column null before any value is assigned.
                _IsNull.Reset(true);
                // Passing null as the row makes this array a plain flag set with no callbacks.
                _IsModified = new ColBitArray(null, 14);
            }

            /// <summary>
            /// Copies one row by its ordinal in FieldList, which must follow ColIdx.
            /// </summary>
            public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
            {
                // Setting a null flag to false here marks the column modified, and so does the
                // property setter; the Reset(false) at the end clears these marks. Each cast
                // unboxes, so the database type must map to exactly int or string or an
                // InvalidCastException is thrown.
                _IsNull[ColIdx.DOC_ID] = pReader.IsDBNull(0);
                if (_IsNull[ColIdx.DOC_ID] == false)
                    DOC_ID = (int)pReader[0];

                _IsNull[ColIdx.FOLDER] = pReader.IsDBNull(1);
                if (_IsNull[ColIdx.FOLDER] == false)
                    FOLDER = (int)pReader[1];

                _IsNull[ColIdx.NAME] = pReader.IsDBNull(2);
                if (_IsNull[ColIdx.NAME] == false)
                    NAME = (string)pReader[2];

                _IsNull[ColIdx.UNIQUEREF] = pReader.IsDBNull(3);
                if (_IsNull[ColIdx.UNIQUEREF] == false)
                    UNIQUEREF = (string)pReader[3];

                _IsNull[ColIdx.DESCRIPTION] = pReader.IsDBNull(4);
                if (_IsNull[ColIdx.DESCRIPTION] == false)
                    DESCRIPTION = (string)pReader[4];

                _IsNull[ColIdx.DOCUMENT_TYPE] = pReader.IsDBNull(5);
                if (_IsNull[ColIdx.DOCUMENT_TYPE] == false)
                    DOCUMENT_TYPE = (int)pReader[5];

                _IsNull[ColIdx.ISHIDDEN] = pReader.IsDBNull(6);
                if (_IsNull[ColIdx.ISHIDDEN] == false)
                    ISHIDDEN = (string)pReader[6];

                _IsNull[ColIdx.TEMPLATE_ID] = pReader.IsDBNull(7);
                if (_IsNull[ColIdx.TEMPLATE_ID] == false)
                    TEMPLATE_ID = (int)pReader[7];

                _IsNull[ColIdx.PROJECT] = pReader.IsDBNull(8);
                if (_IsNull[ColIdx.PROJECT] == false)
                    PROJECT = (int)pReader[8];

                _IsNull[ColIdx.INDEXVALUE] = pReader.IsDBNull(9);
                if (_IsNull[ColIdx.INDEXVALUE] == false)
                    INDEXVALUE = (int)pReader[9];

                _IsNull[ColIdx.INCLUDEINRSSFEED] = pReader.IsDBNull(10);
                if (_IsNull[ColIdx.INCLUDEINRSSFEED] == false)
                    INCLUDEINRSSFEED = (string)pReader[10];

                _IsNull[ColIdx.ALWAYSDEPLOY] = pReader.IsDBNull(11);
                if (_IsNull[ColIdx.ALWAYSDEPLOY] == false)
                    ALWAYSDEPLOY = (string)pReader[11];

                _IsNull[ColIdx.STYLESHEET] = pReader.IsDBNull(12);
                if (_IsNull[ColIdx.STYLESHEET] == false)
                    STYLESHEET = (int)pReader[12];

                _IsNull[ColIdx.DEFAULTLANGUAGE] = pReader.IsDBNull(13);
                if (_IsNull[ColIdx.DEFAULTLANGUAGE] == false)
                    DEFAULTLANGUAGE = (int)pReader[13];

                // A freshly read row starts unmodified.
                _IsModified.Reset(false);
            }

            /// <summary>
            /// True when at least one modified flag is set, including DOC_ID alone.
            /// </summary>
            public bool IsRowModified()
            {
                // AreAll(false) is true only when no column is modified.
                return !(_IsModified.AreAll(false));
            }

            /// <summary>
            /// Defaults of 0 and "" are what a null column reads back, and Reset restores the same
            /// values.
            /// </summary>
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
            private string _ALWAYSDEPLOY = "";
            private int _STYLESHEET = 0;
            private int _DEFAULTLANGUAGE = 0;

            /// <summary>
            /// Alias for DOC_ID, used in DoValidate's message.
            /// </summary>
            public int Key
            {
                set {DOC_ID = value;}
                get {return DOC_ID;}
            }

            /// <summary>
            /// Each int setter stores and flags a value when it differs or when the column is null,
            /// so assigning 0 to a null column whose backing value is 0 still clears null and marks
            /// it modified.
            /// </summary>
            public int DOC_ID
            {
                get {return _DOC_ID;}
                // Assigning the value already held by a non-null column changes nothing and leaves
                // the modified flag as it was.
                set {if ((_DOC_ID != value) || (_IsNull[ColIdx.DOC_ID])) {_DOC_ID = value; _IsNull[ColIdx.DOC_ID] = false; _IsModified[ColIdx.DOC_ID] = true;}}
            }

            public int FOLDER
            {
                get {return _FOLDER;}
                set {if ((_FOLDER != value) || (_IsNull[ColIdx.FOLDER])) {_FOLDER = value; _IsNull[ColIdx.FOLDER] = false; _IsModified[ColIdx.FOLDER] = true;}}
            }

            /// <summary>
            /// String setters check the length first, so a null value fails at value.Length before
            /// any flag changes.
            /// </summary>
            public string NAME
            {
                get {return _NAME;}
                // A value longer than 200 characters is passed to exception.e.IfTrue along with a
                // message naming the column and the value.
                set {exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.NAME], "Value exceeds maximum length.\nReader: DOC\nColumn: NAME\nValue: "+value+"\n"); if ((_NAME != value) || (_IsNull[ColIdx.NAME])) {_NAME = value; _IsNull[ColIdx.NAME] = false; _IsModified[ColIdx.NAME] = true;}}
            }

            /// <summary>
            /// Same rules as NAME with a limit of 10: an 11-character value is reported and a
            /// 10-character one is accepted.
            /// </summary>
            public string UNIQUEREF
            {
                get {return _UNIQUEREF;}
                set
                        {
                            exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.UNIQUEREF], "Value exceeds maximum length.\nReader: DOC\nColumn: UNIQUEREF\nValue: "+value+"\n");

                            // Plain string equality with != compares contents, so an equal string
                            // does not mark the column.
                            if ((_UNIQUEREF != value) || (_IsNull[ColIdx.UNIQUEREF]))
                            {
                                _UNIQUEREF = value;
                                _IsNull[ColIdx.UNIQUEREF] = false;
                                _IsModified[ColIdx.UNIQUEREF] = true;
                            }
                        }

            }

            /// <summary>
            /// The limit is int.MaxValue, so only the null and equality rules have any effect here.
            /// </summary>
            public string DESCRIPTION
            {
                get {return _DESCRIPTION;}
                set {exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.DESCRIPTION], "Value exceeds maximum length.\nReader: DOC\nColumn: DESCRIPTION\nValue: "+value+"\n"); if ((_DESCRIPTION != value) || (_IsNull[ColIdx.DESCRIPTION])) {_DESCRIPTION = value; _IsNull[ColIdx.DESCRIPTION] = false; _IsModified[ColIdx.DESCRIPTION] = true;}}
            }

            public int DOCUMENT_TYPE
            {
                get {return _DOCUMENT_TYPE;}
                set {if ((_DOCUMENT_TYPE != value) || (_IsNull[ColIdx.DOCUMENT_TYPE])) {_DOCUMENT_TYPE = value; _IsNull[ColIdx.DOCUMENT_TYPE] = false; _IsModified[ColIdx.DOCUMENT_TYPE] = true;}}
            }

            /// <summary>
            /// Limited to a single character, like INCLUDEINRSSFEED and ALWAYSDEPLOY.
            /// </summary>
            public string ISHIDDEN
            {
                get {return _ISHIDDEN;}
                set {exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.ISHIDDEN], "Value exceeds maximum length.\nReader: DOC\nColumn: ISHIDDEN\nValue: "+value+"\n"); if ((_ISHIDDEN != value) || (_IsNull[ColIdx.ISHIDDEN])) {_ISHIDDEN = value; _IsNull[ColIdx.ISHIDDEN] = false; _IsModified[ColIdx.ISHIDDEN] = true;}}
            }

            public int TEMPLATE_ID
            {
                get {return _TEMPLATE_ID;}
                set {if ((_TEMPLATE_ID != value) || (_IsNull[ColIdx.TEMPLATE_ID])) {_TEMPLATE_ID = value; _IsNull[ColIdx.TEMPLATE_ID] = false; _IsModified[ColIdx.TEMPLATE_ID] = true;}}
            }

            /// <summary>
            /// The split if/else has the same result as the other int setters: store and flag when
            /// the value differs or the column is null.
            /// </summary>
            public int PROJECT
            {
                get {return _PROJECT;}
                set {int oldValue = _PROJECT; int newValue = value; if (oldValue != newValue) {_PROJECT = value; _IsNull[ColIdx.PROJECT] = false; _IsModified[ColIdx.PROJECT] = true;} else if (_IsNull[ColIdx.PROJECT]) {_PROJECT = value; _IsNull[ColIdx.PROJECT] = false; _IsModified[ColIdx.PROJECT] = true;}}
            }

            public int INDEXVALUE
            {
                get {return _INDEXVALUE;}
                set {if ((_INDEXVALUE != value) || (_IsNull[ColIdx.INDEXVALUE])) {_INDEXVALUE = value; _IsNull[ColIdx.INDEXVALUE] = false; _IsModified[ColIdx.INDEXVALUE] = true;}}
            }

            public string INCLUDEINRSSFEED
            {
                get {return _INCLUDEINRSSFEED;}
                set
                        {
                            exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.INCLUDEINRSSFEED], "Value exceeds maximum length.\nReader: DOC\nColumn: INCLUDEINRSSFEED\nValue: "+value+"\n");

                            if ((_INCLUDEINRSSFEED != value) || (_IsNull[ColIdx.INCLUDEINRSSFEED]))
                            {
                                _INCLUDEINRSSFEED = value;
                                _IsNull[ColIdx.INCLUDEINRSSFEED] = false;
                                _IsModified[ColIdx.INCLUDEINRSSFEED] = true;
                            }
                        }

            }

            public string ALWAYSDEPLOY
            {
                get {return _ALWAYSDEPLOY;}
                set
                        {
                            exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.ALWAYSDEPLOY], "Value exceeds maximum length.\nReader: DOC\nColumn: ALWAYSDEPLOY\nValue: "+value+"\n");

                            if ((_ALWAYSDEPLOY != value) || (_IsNull[ColIdx.ALWAYSDEPLOY]))
                            {
                                _ALWAYSDEPLOY = value;
                                _IsNull[ColIdx.ALWAYSDEPLOY] = false;
                                _IsModified[ColIdx.ALWAYSDEPLOY] = true;
                            }
                        }

            }

            /// <summary>
            /// Same result as the other int setters, written with temporary copies of the old and
            /// new value.
            /// </summary>
            public int STYLESHEET
            {
                get {return _STYLESHEET;}
                set {int oldValue = _STYLESHEET; int newValue = value; if ((oldValue != newValue) || (_IsNull[ColIdx.STYLESHEET])) {_STYLESHEET = value; _IsNull[ColIdx.STYLESHEET] = false; _IsModified[ColIdx.STYLESHEET] = true;}}
            }

            public int DEFAULTLANGUAGE
            {
                get {return _DEFAULTLANGUAGE;}
                set {if ((_DEFAULTLANGUAGE != value) || (_IsNull[ColIdx.DEFAULTLANGUAGE])) {_DEFAULTLANGUAGE = value; _IsNull[ColIdx.DEFAULTLANGUAGE] = false; _IsModified[ColIdx.DEFAULTLANGUAGE] = true;}}
            }

            /// <summary>
            /// Restores a column's backing field to its default; ColBitArray calls it when a
            /// column's null flag turns on.
            /// </summary>
            protected void Reset(ColIdx aColIdx)
            {
                switch (aColIdx)
                {
                    case ColIdx.DOC_ID: this._DOC_ID = 0; break;
                    case ColIdx.FOLDER: this._FOLDER = 0; break;
                    case ColIdx.NAME: this._NAME = ""; break;
                    case ColIdx.UNIQUEREF: this._UNIQUEREF = ""; break;
                    case ColIdx.DESCRIPTION: this._DESCRIPTION = ""; break;
                    case ColIdx.DOCUMENT_TYPE: this._DOCUMENT_TYPE = 0; break;
                    case ColIdx.ISHIDDEN: this._ISHIDDEN = ""; break;
                    case ColIdx.TEMPLATE_ID: this._TEMPLATE_ID = 0; break;
                    case ColIdx.PROJECT: this._PROJECT = 0; break;
                    case ColIdx.INDEXVALUE: this._INDEXVALUE = 0; break;
                    case ColIdx.INCLUDEINRSSFEED: this._INCLUDEINRSSFEED = ""; break;
                    case ColIdx.ALWAYSDEPLOY: this._ALWAYSDEPLOY = ""; break;
                    case ColIdx.STYLESHEET: this._STYLESHEET = 0; break;
                    case ColIdx.DEFAULTLANGUAGE: this._DEFAULTLANGUAGE = 0; break;
                }
            }

            /// <summary>
            /// Untyped access by column; ints come back boxed, which is what AsHashtable uses as
            /// keys.
            /// </summary>
            public object this[ColIdx aColIdx]
            {
                get
                {
                    switch(aColIdx)
                    {
                        case ColIdx.DOC_ID: return DOC_ID;
                        case ColIdx.FOLDER: return FOLDER;
                        case ColIdx.NAME: return NAME;
                        case ColIdx.UNIQUEREF: return UNIQUEREF;
                        case ColIdx.DESCRIPTION: return DESCRIPTION;
                        case ColIdx.DOCUMENT_TYPE: return DOCUMENT_TYPE;
                        case ColIdx.ISHIDDEN: return ISHIDDEN;
                        case ColIdx.TEMPLATE_ID: return TEMPLATE_ID;
                        case ColIdx.PROJECT: return PROJECT;
                        case ColIdx.INDEXVALUE: return INDEXVALUE;
                        case ColIdx.INCLUDEINRSSFEED: return INCLUDEINRSSFEED;
                        case ColIdx.ALWAYSDEPLOY: return ALWAYSDEPLOY;
                        case ColIdx.STYLESHEET: return STYLESHEET;
                        case ColIdx.DEFAULTLANGUAGE: return DEFAULTLANGUAGE;
                        // Only reached for values outside the enum, e.g. (ColIdx)14.
                        default: exception.e.Throw("Unknown column."); return null;
                    }
                }
                // Goes through the typed setters, so length checks and flag updates still apply.
                set
                {
                    switch(aColIdx)
                    {
                        // The cast unboxes, so only a boxed int is accepted for int columns; a
                        // boxed long throws InvalidCastException.
                        case ColIdx.DOC_ID: DOC_ID = (int)value; break;
                        case ColIdx.FOLDER: FOLDER = (int)value; break;
                        case ColIdx.NAME: NAME = (string)value; break;
                        case ColIdx.UNIQUEREF: UNIQUEREF = (string)value; break;
                        case ColIdx.DESCRIPTION: DESCRIPTION = (string)value; break;
                        case ColIdx.DOCUMENT_TYPE: DOCUMENT_TYPE = (int)value; break;
                        case ColIdx.ISHIDDEN: ISHIDDEN = (string)value; break;
                        case ColIdx.TEMPLATE_ID: TEMPLATE_ID = (int)value; break;
                        case ColIdx.PROJECT: PROJECT = (int)value; break;
                        case ColIdx.INDEXVALUE: INDEXVALUE = (int)value; break;
                        case ColIdx.INCLUDEINRSSFEED: INCLUDEINRSSFEED = (string)value; break;
                        case ColIdx.ALWAYSDEPLOY: ALWAYSDEPLOY = (string)value; break;
                        case ColIdx.STYLESHEET: STYLESHEET = (int)value; break;
                        case ColIdx.DEFAULTLANGUAGE: DEFAULTLANGUAGE = (int)value; break;
                        default: exception.e.Throw("Unknown column."); break;
                    }
                }
            }

            /// <summary>
            /// Flag array indexed by ColIdx over the base BoolArray storage, optionally tied to a
            /// Row for callbacks.
            /// </summary>
            public class ColBitArray : Torrerix.Core.BoolArray
            {
                /// <summary>
                /// aRow is the owning row for the null flags and null for the modified flags.
                /// </summary>
                public ColBitArray(Row aRow, int aSize) : base(aSize)
                {
                    _Row = aRow;
                }

                /// <summary>
                /// Owner notified when a bit changes; null means no notification.
                /// </summary>
                private Row _Row;

                /// <summary>
                /// Setting a bit to the value it already holds returns at once, so no callback runs
                /// and nothing is marked.
                /// </summary>
                public bool this[ColIdx aCol]
                {
                    set
                        {
                            if (_BitArray[(int)aCol] == value)
                                return;

                            // The callback runs before the bit is stored.
                            if (_Row != null)
                            {
                                // Turning null on clears the column's backing value; turning null
                                // off marks the column modified in the owner's other flag array.
                                if (value)
                                    _Row.Reset(aCol);
                                else
                                    _Row.IsModified[aCol] = true;
                            }

                            // The bit is stored only after the owner's callback has run.
                            _BitArray[(int)aCol] = value;
                        }
                    get {return _BitArray[(int)aCol];}
                }
            }
        }

        #endregion
    }

    #endregion
}
