/*
 * Typed access to the SYSTEMINFO table and its three columns: an integer key, an integer SYSTEMVER
 * and a string BUILDVERSION of up to 16 characters. Each Row keeps two flag arrays indexed by
 * ColIdx, one marking columns as null and one marking them as modified, and every setter keeps
 * both in step. Rows come from Read, and each row built in CreateCurrentRow passes through
 * DoValidate and the overridable Validate hook first. Insert and Update write only the columns
 * flagged as modified, and the key lookups select a row by key and read it.
 */
using System.Collections;
using System.Text;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Core;
using ADOPlus;

namespace ADOPlusGen
{
    public partial class SYSTEMINFOBase : ADOPlus.TableReader
    {
        protected SYSTEMINFOBase(DBConnection aConnection) : base(aConnection)
        {
        }
        public override string KeyFieldName
        {
            get
            {
                return "SYSTEMINFO_ID";
            }
        }
        public override string EntityName
        {
            get
            {
                return "SYSTEMINFO";
            }
        }
        /// <summary>
        /// Calls Read until it returns null and discards each row.
        /// </summary>
        public void Verify(DBConnection aDB)
        {
            while (Read() != null)
            {
            }
        }
        public partial class Row : ADOPlus.Reader.Row
        {
            /// <summary>
            /// Maximum lengths indexed by ColIdx. Only BUILDVERSION's 16 is checked, in its setter;
            /// the zeros belong to the integer columns.
            /// </summary>
            public static int[] FieldSize = {
                0, 0, 16
            };
            protected ColBitArray _IsNull;
            public ColBitArray IsNull
            {
                get
                {
                    return _IsNull;
                }
            }
            protected ColBitArray _IsModified;
            public ColBitArray IsModified
            {
                get
                {
                    return _IsModified;
                }
            }
            /// <summary>
            /// Per-column flags. When an owning Row is given, a change to a flag also marks that
            /// column modified on the row, so a column set to null is written out by Insert or
            /// Update.
            /// </summary>
            public class ColBitArray : Torrerix.Core.BoolArray
            {
                private Row _Row;

                public ColBitArray(Row aRow, int aSize) : base(aSize)
                {
                    _Row = aRow;
                }

                public bool this[ColIdx aCol]
                {
                    get
                    {
                        return this._BitArray[(int)aCol];
                    }
                    set
                    {
                        // Only a real change acts, so setting a flag to the value it already has
                        // leaves the field and the modified flag alone.
                        if (this._BitArray[(int)aCol] != value)
                        {
                            if (_Row != null)
                            {
                                // Becoming null resets the field to its default. For example,
                                // SYSTEMVER holding 5 set to null reads back as 0, and its
                                // modified flag is set.
                                if (value == true)
                                {
                                    _Row.Reset(aCol);
                                }
                                _Row.IsModified[aCol] = true;
                            }
                            this._BitArray[(int)aCol] = value;
                        }
                    }
                }
            }
            /// <summary>
            /// All three columns start as null and none as modified. The modified array gets no
            /// owning row, so setting its flags does not feed back into itself.
            /// </summary>
            public Row()
            {
                _IsNull = new  ColBitArray(this, 3);
                _IsNull.Reset(true);
                _IsModified = new ColBitArray(null, 3);
            }

            public bool IsRowModified()
			{
				return !_IsModified.AreAll(false);
			}

            public int Key
            {
                get { return SYSTEMINFO_ID; }
                set { SYSTEMINFO_ID = value; }
            }

            private int _SYSTEMINFO_ID = 0;
            public int SYSTEMINFO_ID
            {
                get { return _SYSTEMINFO_ID; }
                // A column that is still null accepts even its default. Setting 0 on a new row
                // clears the null flag and marks the column modified, though the stored value
                // stays 0.
                set { if (_SYSTEMINFO_ID != value || _IsNull[ColIdx.SYSTEMINFO_ID]) { _SYSTEMINFO_ID = value; _IsNull[ColIdx.SYSTEMINFO_ID] = false; _IsModified[ColIdx.SYSTEMINFO_ID] = true; } }
            }

            private int _SYSTEMVER = 0;
            public int SYSTEMVER
            {
                get { return _SYSTEMVER; }
                set { if (_SYSTEMVER != value || _IsNull[ColIdx.SYSTEMVER]) { _SYSTEMVER = value; _IsNull[ColIdx.SYSTEMVER] = false; _IsModified[ColIdx.SYSTEMVER] = true; } }
            }

            private string _BUILDVERSION = "";
            public string BUILDVERSION
            {
                get { return _BUILDVERSION; }
                // The length check runs before any state changes, so a 17-character value leaves
                // the field and both flags as they were.
                set { exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.BUILDVERSION], "Value exceeds maximum length.\nReader: SYSTEMINFO\nColumn: BUILDVERSION\nValue: " + value + "\n"); if (_BUILDVERSION != value || _IsNull[ColIdx.BUILDVERSION]) { _BUILDVERSION = value; _IsNull[ColIdx.BUILDVERSION] = false; _IsModified[ColIdx.BUILDVERSION] = true; } }
            }

            /// <summary>
            /// Called by the null-flag array when a column becomes null; puts the backing field
            /// back to the value the Row starts with.
            /// </summary>
            protected void Reset(ColIdx aColIdx)
            {
                switch(aColIdx)
                {
                    case ColIdx.SYSTEMINFO_ID: _SYSTEMINFO_ID = 0; break;
                    case ColIdx.SYSTEMVER: _SYSTEMVER = 0; break;
                    case ColIdx.BUILDVERSION: _BUILDVERSION = ""; break;
                }
            }

            /// <summary>
            /// Gives access by column index through the typed properties, so writes keep the null
            /// and modified flags in step. Values are boxed, and the setter's casts need an int or
            /// a string matching the column.
            /// </summary>
            public object this[ColIdx aColIdx]
            {
                get
                {
                    switch(aColIdx)
                    {
                        case ColIdx.SYSTEMINFO_ID: return SYSTEMINFO_ID;
                        case ColIdx.SYSTEMVER: return SYSTEMVER;
                        case ColIdx.BUILDVERSION: return BUILDVERSION;
                        default:
                        exception.e.Throw("Unknown column.");break;
                    }
                    return null;
                }
                set
                {
                    switch(aColIdx)
                    {
                        case ColIdx.SYSTEMINFO_ID: SYSTEMINFO_ID = (int)value; break;
                        case ColIdx.SYSTEMVER: SYSTEMVER = (int)value; break;
                        case ColIdx.BUILDVERSION: BUILDVERSION = (string)value; break;
                        default:
                        exception.e.Throw("Unknown column.");break;
                    }
                }
            }
        }

        /// <summary>
        /// The order here must match FieldSize and the size of 3 given to both flag arrays.
        /// </summary>
        public enum ColIdx
        {
             SYSTEMINFO_ID, SYSTEMVER, BUILDVERSION
        }

        /// <summary>
        /// Opens a reader for this one lookup and disposes of it before returning, so the row does
        /// not depend on that reader staying open.
        /// </summary>
        public static SYSTEMINFOBase.Row RowByKey(DBConnection aConnection, int aKeyValue)
        {
            using (SYSTEMINFOBase lReader = new SYSTEMINFOBase(aConnection))
            {
                return lReader.ByKey(aKeyValue);
            }
        }

        public static SYSTEMINFOBase.Row RowByKey(DBConnection aConnection, int aKeyValue, bool aMustExist)
        {
            using (SYSTEMINFOBase lReader = new SYSTEMINFOBase(aConnection))
            {
                return lReader.ByKey(aKeyValue, aMustExist);
            }
        }

        public SYSTEMINFOBase.Row ByKey(int aKeyValue)
        {
            SelectByKey(aKeyValue);
            return Read();
        }


        /// <summary>
        /// With aMustExist set, a missing row is reported with the runtime type's name, so a
        /// derived class shows its own name in the message.
        /// </summary>
        public SYSTEMINFOBase.Row ByKey(int aKeyValue, bool aMustExist)
        {
            if (aMustExist)
            {
                return ByKey(aKeyValue, GetType().Name + " not found");
            }
            else
            {
                return ByKey(aKeyValue);
            }
        }
        public SYSTEMINFOBase.Row ByKey(int aKeyValue, string aMsg)
        {
            SelectByKey(aKeyValue);
            SYSTEMINFOBase.Row lRow = Read();
            // The key is appended to the message, so key 7 gives "...not found(7)".
            exception.e.IfNull(lRow, aMsg + "(" + aKeyValue + ")");
            return lRow;
        }
        /// <summary>
        /// Only EFailedRowValidation is caught and raised again, with the entity name and row key
        /// added. Other exceptions from Validate pass through unchanged.
        /// </summary>
        protected void DoValidate(SYSTEMINFOBase.Row aRow)
		{
			try
			{
				Validate(aRow);
			}
			catch (EFailedRowValidation e)
			{
                exception.e.Throw(e.Message + "\nSYSTEMINFO (" + aRow.Key + ")\n");
			}
		}
        /// <summary>
        /// Empty hook for checks on rows. It runs on each row read and before each Insert or
        /// Update.
        /// </summary>
        public virtual void Validate(SYSTEMINFOBase.Row aRow)
		{
		}
        protected override string FieldList
        {
            get { return "\"SYSTEMINFO_ID\"" +
                        ", \"SYSTEMVER\"" +
                        ", \"BUILDVERSION\"";
            }
        }

        protected override void CreateCurrentRow()
        {
            // Each row is validated while it is built, so a row that fails validation never
            // becomes the current row.
            SYSTEMINFOBase.Row lRow = new SYSTEMINFOBase.Row(_Reader);
            DoValidate(lRow);
            _CurrentRow = lRow;
        }

        /// <summary>
        /// Hides the base Read with a typed result. It returns null once the rows run out.
        /// </summary>
        public new SYSTEMINFOBase.Row Read() { Next(); return (SYSTEMINFOBase.Row)_CurrentRow; }

        public void Insert(SYSTEMINFOBase.Row aRow)
        {
            DoValidate(aRow);
            // The column list and the values list are built from the same modified flags in the
            // same order, so names and parameters line up by position.
            StringBuilder lSB = new StringBuilder("INSERT INTO `SYSTEMINFO` (");
            if (aRow.IsModified[ColIdx.SYSTEMINFO_ID])
            {
                lSB.Append("`SYSTEMINFO_ID`, ");
            }
            if (aRow.IsModified[ColIdx.SYSTEMVER])
            {
                lSB.Append("`SYSTEMVER`, ");
            }
            if (aRow.IsModified[ColIdx.BUILDVERSION])
            {
                lSB.Append("`BUILDVERSION`, ");
            }
            // Removes the trailing ", ". With only SYSTEMVER and BUILDVERSION modified, the
            // statement reads INSERT INTO `SYSTEMINFO` (`SYSTEMVER`, `BUILDVERSION`) VALUES
            // (@PSYSTEMVER, @PBUILDVERSION).
            lSB.Length = lSB.Length - 2;
            lSB.Append(") VALUES (");
            if (aRow.IsModified[ColIdx.SYSTEMINFO_ID])
            {
                lSB.Append("@PSYSTEMINFO_ID, ");
            }
            if (aRow.IsModified[ColIdx.SYSTEMVER])
            {
                lSB.Append("@PSYSTEMVER, ");
            }
            if (aRow.IsModified[ColIdx.BUILDVERSION])
            {
                lSB.Append("@PBUILDVERSION, ");
            }
            lSB.Length = lSB.Length - 2;
            lSB.Append(")");
            string lInsert = lSB.ToString();
            using (FbCommand lCommand = Connection.PrepareQuery(lInsert))
            {
                // A column that is modified and null is bound with a null value instead of its
                // reset default.
                if (aRow.IsModified[ColIdx.SYSTEMINFO_ID])
                {
                    {lCommand.Parameters.Add("@PSYSTEMINFO_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.SYSTEMINFO_ID] ? null : (object)(aRow.SYSTEMINFO_ID); }
                }
                if (aRow.IsModified[ColIdx.SYSTEMVER])
                {
                    {lCommand.Parameters.Add("@PSYSTEMVER", FbDbType.Integer).Value = aRow.IsNull[ColIdx.SYSTEMVER] ? null : (object)(aRow.SYSTEMVER); }
                }
                if (aRow.IsModified[ColIdx.BUILDVERSION])
                {
                    {lCommand.Parameters.Add("@PBUILDVERSION", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.BUILDVERSION] ? null : (object)(aRow.BUILDVERSION); }
                }
                Connection.Execute(lCommand, 1);
            }
        }

        public void Update(SYSTEMINFOBase.Row aRow)
        {
            DoValidate(aRow);
            // A row with no non-key column modified issues no statement at all.
            if (aRow.IsModified[ColIdx.SYSTEMVER] || aRow.IsModified[ColIdx.BUILDVERSION])
            {
                // Only SET entries for modified non-key columns are added, so columns left
                // untouched keep their stored values.
                StringBuilder lSB = new StringBuilder("UPDATE `SYSTEMINFO` SET ");
                if (aRow.IsModified[ColIdx.SYSTEMVER])
                {
                    lSB.Append("`SYSTEMVER`=@PSYSTEMVER, ");
                }
                if (aRow.IsModified[ColIdx.BUILDVERSION])
                {
                    lSB.Append("`BUILDVERSION`=@PBUILDVERSION, ");
                }
                lSB.Length = lSB.Length - 2;
                // The key is joined into the WHERE text from the row's current SYSTEMINFO_ID
                // instead of being bound as a parameter.
                lSB.Append(" where `SYSTEMINFO_ID`=" + aRow.SYSTEMINFO_ID); 
                string lUpdate = lSB.ToString();
                using (FbCommand lCommand = Connection.PrepareQuery(lUpdate))
                {
                    if (aRow.IsModified[ColIdx.SYSTEMINFO_ID])
                    {
                        lCommand.Parameters.Add("@PSYSTEMINFO_ID", FbDbType.Integer).Value = aRow.IsNull[ColIdx.SYSTEMINFO_ID] ? null : (object)(aRow.SYSTEMINFO_ID);
                    }
                    if (aRow.IsModified[ColIdx.SYSTEMVER])
                    {
                        lCommand.Parameters.Add("@PSYSTEMVER", FbDbType.Integer).Value = aRow.IsNull[ColIdx.SYSTEMVER] ? null : (object)(aRow.SYSTEMVER);
                    }
                    if (aRow.IsModified[ColIdx.BUILDVERSION])
                    {
                        lCommand.Parameters.Add("@PBUILDVERSION", FbDbType.VarChar).Value = aRow.IsNull[ColIdx.BUILDVERSION] ? null : (object)(aRow.BUILDVERSION);
                    }
                    Connection.Execute(lCommand, 1);
                }
            }
        }


        /// <summary>
        /// Collects every remaining row in read order, which uses up the reader.
        /// </summary>
        public override ArrayList AsArrayList()
        {
            ArrayList lArrayList = new ArrayList();
            SYSTEMINFOBase.Row lRow;
            while ((lRow = Read()) != null)
            {
                lArrayList.Add(lRow);
            }
            return lArrayList;
        }

        /// <summary>
        /// Keys by SYSTEMINFO_ID. The keys are the boxed values the row indexer returns.
        /// </summary>
        public Hashtable AsHashtable()
        {
            return AsHashtable(ColIdx.SYSTEMINFO_ID);
        }

        /// <summary>
        /// Like AsArrayList, this reads every remaining row, so the reader is used up afterwards.
        /// </summary>
        public Hashtable AsHashtable(ColIdx aColIdx)
        {
            Hashtable lHashtable = new Hashtable();
            SYSTEMINFOBase.Row lRow;
            while ((lRow = Read()) != null)
            {
                // Only the first row for a key is kept when the chosen column repeats a value
                // among the rows read.
                if (!lHashtable.ContainsKey(lRow[aColIdx])) lHashtable.Add(lRow[aColIdx], lRow);
            }
            return lHashtable;
        }
    }
}
