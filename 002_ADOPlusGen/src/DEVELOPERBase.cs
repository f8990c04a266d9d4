/*
 * Maps rows of a DEVELOPER table to typed Row objects and writes them back with parameterized
 * INSERT and UPDATE statements on a Firebird connection. Each Row keeps two ColBitArray flag sets
 * indexed by ColIdx: one records which columns are NULL, the other which columns were changed, and
 * every property setter updates both. Reading goes through Next and CreateCurrentRow, where
 * DoValidate runs the Validate hook on each fetched row before it is stored. Insert and Update
 * build their SQL from the modified flags alone, so only columns touched since the row was built
 * reach the database.
 */
namespace ADOPlusGen
{
	using System;
	using System.Text;
	using System.Collections;

	public partial class DEVELOPERBase : ADOPlus.TableReader
	{
		public partial class Row : ADOPlus.Reader.Row
		{
			/// <summary>
			/// Maximum lengths per column, indexed by (int)ColIdx and filled once by the static
			/// constructor; string setters check against them before storing.
			/// </summary>
			public static int[] FieldSize = null;

			/// <summary>
			/// One bit per column, true when the column holds NULL; it carries a reference to this
			/// row so turning a bit on clears the matching field through Reset.
			/// </summary>
			protected Row.ColBitArray			_IsNull;
			/// <summary>
			/// One bit per column, true once the column has been assigned or nulled; it is built
			/// without a row reference, so its changes never cascade.
			/// </summary>
			protected Row.ColBitArray			_IsModified;
			// This is a read-only property!
			public Row.ColBitArray IsNull
			{
				// Only the getter exists, yet it hands out the live array: IsNull[ColIdx.EMAIL] =
				// true on it empties _EMAIL and marks EMAIL modified.
				get{return _IsNull;}
			}

			// This is a read-only property!
			public Row.ColBitArray IsModified
			{
				get{return _IsModified;}
			}
			/// <summary>
			/// Slots for DEVELOPER_ID and CREATED stay 0; their setters do no length check, so
			/// those zeros are never read. DESCRIPTION gets int.MaxValue, so no string length
			/// exceeds it.
			/// </summary>
			static Row()
			{
				FieldSize = new int[9];
				FieldSize[(int)ColIdx.NAME] = 200;
				FieldSize[(int)ColIdx.DESCRIPTION] = int.MaxValue;
				FieldSize[(int)ColIdx.USERNAME] = 50;
				FieldSize[(int)ColIdx.USERPASS] = 50;
				FieldSize[(int)ColIdx.EMAIL] = 200;
				FieldSize[(int)ColIdx.ISDBADMIN] = 1;
				FieldSize[(int)ColIdx.ISACTIVE] = 1;
			}

			/// <summary>
			/// A fresh row starts with every column NULL and none modified, so only what the caller
			/// sets afterwards will be written by Insert or Update.
			/// </summary>
			public Row()
			{
				_IsNull = new ColBitArray(this, 9);
				_IsNull.Reset(true); // Means ALL values are NULL ...
				_IsModified = new ColBitArray(null, 9); // Columns are unmodified...
			}

			/// <summary>
			/// True as soon as any column flag is set; Update uses it to skip rows nobody touched.
			/// </summary>
			public bool IsRowModified()
			{
				return !_IsModified.AreAll(false);
			}

			/// <summary>
			/// Alias of DEVELOPER_ID, so setting Key also clears its NULL bit and marks it
			/// modified.
			/// </summary>
			public int Key 
			{
				get{return DEVELOPER_ID;}
				set{DEVELOPER_ID = value;}
			}
			int	_DEVELOPER_ID = 0;
			public int DEVELOPER_ID
			{
				get{return _DEVELOPER_ID;}
				set
				{
					// The write happens when the value differs or the column is NULL; this way
					// assigning 0 to a NULL DEVELOPER_ID, which already holds 0, still records a
					// real value and flags the column.
					if(_DEVELOPER_ID != value || _IsNull[ColIdx.DEVELOPER_ID])
					{
						_DEVELOPER_ID = value;
						_IsNull[ColIdx.DEVELOPER_ID] = false; // We have a value...
						_IsModified[ColIdx.DEVELOPER_ID] = true;
					}
				}
			}
			/// <summary>
			/// Fields start as "" while their NULL bit is set, so reading NAME on a NULL column
			/// yields "" and only IsNull tells the two apart.
			/// </summary>
			string		_NAME = "";
			public string NAME
			{
				get{return _NAME;}
				set
				{
					// value must be non-null, as its Length is read first. Example: NAME allows
					// 200, so a 201-character name is handed to IfTrue with a message naming
					// reader, column and value, before any field or flag changes.
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.NAME], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: NAME\nValue: " + value +"\n");

					// The value is stored before the NULL bit is cleared; clearing a bit never
					// calls Reset, so the new value survives.
					if(_NAME != value || _IsNull[ColIdx.NAME])
					{
						_NAME = value;
						_IsNull[ColIdx.NAME] = false; // We have a value...
						_IsModified[ColIdx.NAME] = true;
					}
				}
			}
			string		_DESCRIPTION = "";
			public string DESCRIPTION
			{
				get{return _DESCRIPTION;}
				set
				{
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.DESCRIPTION], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: DESCRIPTION\nValue: " + value +"\n");

					if(_DESCRIPTION != value || _IsNull[ColIdx.DESCRIPTION])
					{
						_DESCRIPTION = value;
						_IsNull[ColIdx.DESCRIPTION] = false; // We have a value...
						_IsModified[ColIdx.DESCRIPTION] = true;
					}
				}
			}
			string		_USERNAME = "";
			public string USERNAME
			{
				get{return _USERNAME;}
				set
				{
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.USERNAME], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: USERNAME\nValue: " + value +"\n");

					if(_USERNAME != value || _IsNull[ColIdx.USERNAME])
					{
						_USERNAME = value;
						_IsNull[ColIdx.USERNAME] = false; // We have a value...
						_IsModified[ColIdx.USERNAME] = true;
					}
				}
			}
			string		_USERPASS = "";
			public string USERPASS
			{
				get{return _USERPASS;}
				set
				{
					// Same check as the other columns, but this message leaves the value itself
					// out.
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.USERPASS], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: USERPASS\n");

					if(_USERPASS != value || _IsNull[ColIdx.USERPASS])
					{
						_USERPASS = value;
						_IsNull[ColIdx.USERPASS] = false; // We have a value...
						_IsModified[ColIdx.USERPASS] = true;
					}
				}
			}
			string		_EMAIL = "";
			public string EMAIL
			{
				get{return _EMAIL;}
				set
				{
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.EMAIL], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: EMAIL\nValue: " + value +"\n");

					if(_EMAIL != value || _IsNull[ColIdx.EMAIL])
					{
						_EMAIL = value;
						_IsNull[ColIdx.EMAIL] = false; // We have a value...
						_IsModified[ColIdx.EMAIL] = true;
					}
				}
			}
			string		_ISDBADMIN = "";
			public string ISDBADMIN
			{
				get{return _ISDBADMIN;}
				set
				{
					// ISDBADMIN allows one character, so "Y" passes and "YES" (length 3) goes to
					// IfTrue as too long.
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.ISDBADMIN], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: ISDBADMIN\nValue: " + value +"\n");

					if(_ISDBADMIN != value || _IsNull[ColIdx.ISDBADMIN])
					{
						_ISDBADMIN = value;
						_IsNull[ColIdx.ISDBADMIN] = false; // We have a value...
						_IsModified[ColIdx.ISDBADMIN] = true;
					}
				}
			}
			string _ISACTIVE = "";
			public string ISACTIVE
			{
				get{return _ISACTIVE;}
				set
				{
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.ISACTIVE], "Value exceeds maximum length.\nReader: DEVELOPER\nColumn: ISACTIVE\nValue: " + value +"\n");

					if(_ISACTIVE != value || _IsNull[ColIdx.ISACTIVE])
					{
						_ISACTIVE = value;
						_IsNull[ColIdx.ISACTIVE] = false; // We have a value...
						_IsModified[ColIdx.ISACTIVE] = true;
					}
				}
			}
			/// <summary>
			/// MinValue plays the part that "" plays for the strings: the stored value of a NULL
			/// timestamp.
			/// </summary>
			DateTime _CREATED = DateTime.MinValue;
			public DateTime CREATED
			{
				get{return _CREATED;}
				set
				{
					if(_CREATED != value || _IsNull[ColIdx.CREATED])
					{
						_CREATED = value;
						_IsNull[ColIdx.CREATED] = false; // We have a value...
						_IsModified[ColIdx.CREATED] = true;
					}
				}
			}
			// Indicate a NULL value. 		
			protected void Reset(ColIdx aColIdx)
			{
				// Restores the default for one column and touches no flags; ColBitArray calls it
				// just before a NULL bit turns on. An index outside the enum changes nothing.
				switch(aColIdx)
				{
					case ColIdx.DEVELOPER_ID : _DEVELOPER_ID = 0; break;
					case ColIdx.NAME         : _NAME = ""; break;
					case ColIdx.DESCRIPTION  : _DESCRIPTION = ""; break;
					case ColIdx.USERNAME     : _USERNAME = ""; break;
					case ColIdx.USERPASS     : _USERPASS = ""; break;
					case ColIdx.EMAIL        : _EMAIL = ""; break;
					case ColIdx.ISDBADMIN    : _ISDBADMIN = ""; break;
					case ColIdx.ISACTIVE     : _ISACTIVE = ""; break;
					case ColIdx.CREATED      : _CREATED = DateTime.MinValue; break;
				}
			}
		
			// Read access to any column value by its index.
			public object this[ColIdx aColIdx] 
			{ 
				get
				{
					// Reads go through the properties, so a NULL column comes back as its default
					// ("", 0 or DateTime.MinValue), not null; check IsNull when the difference
					// matters. Values are boxed, which lets AsHashtable use them as keys.
					switch(aColIdx)
					{
						case ColIdx.DEVELOPER_ID : return DEVELOPER_ID;
						case ColIdx.NAME         : return NAME;
						case ColIdx.DESCRIPTION  : return DESCRIPTION;
						case ColIdx.USERNAME     : return USERNAME;
						case ColIdx.USERPASS     : return USERPASS;
						case ColIdx.EMAIL        : return EMAIL;
						case ColIdx.ISDBADMIN    : return ISDBADMIN;
						case ColIdx.ISACTIVE     : return ISACTIVE;
						case ColIdx.CREATED      : return CREATED;
						default                  : Torrerix.Core.exception.e.Throw("Unknown column."); break;
					}
					return null;
				}
			}

			// This class is used to keep track of what columns are NULL or modified.
			public class ColBitArray : Torrerix.Core.BoolArray 
			{
				/// <summary>
				/// The owning row for the NULL tracker, null for the modified tracker; only when it
				/// is set do bit changes reach a row.
				/// </summary>
				private Row _CurrentRow;
			
				public ColBitArray(Row aRow, int aSize)
					: base(aSize)
				{
					_CurrentRow = aRow;
				}

				// Indexer by column...
				public bool this[ColIdx aCol] 
				{
					get	{return _BitArray[(int)aCol];}
					set 
					{
						// Side effects fire only on an actual change. Turning a bit on first
						// empties the field through Reset; either direction then marks the column
						// in the row's IsModified, so nulling a column counts as a change to
						// write.
						if(_BitArray[(int)aCol] != value)
						{
							if(_CurrentRow != null)
							{
								//Tells the Row object to Reset this column!
								if(value) _CurrentRow.Reset(aCol);
								// Since we ARE actually changing this column...
								_CurrentRow.IsModified[aCol] = true;
							}
						}
						// Stored after the cascade in every case, so setting the same value twice
						// is harmless.
						_BitArray[(int)aCol] = value;
					}
				}
			} // End of ColBitArray class...
		} // End of Row Class

		/// <summary>
		/// Positions 0 to 8 serve as array indexes in FieldSize and both bit arrays and follow the
		/// order of FieldList; a new column needs an entry in each of these and in the switches of
		/// Row.
		/// </summary>
		public enum ColIdx
        {
		  DEVELOPER_ID,
		  NAME,
		  DESCRIPTION,
		  USERNAME,
		  USERPASS,
		  EMAIL,
		  ISDBADMIN,
		  ISACTIVE,
		  CREATED
		}

		/// <summary>
		/// Protected, so outside callers reach it through a subclass or the static RowByKey
		/// helpers.
		/// </summary>
		protected DEVELOPERBase(ADOPlus.DBConnection aConnection) :  base(aConnection)
		{
		}

		/// <summary>
		/// Report the key column and table name to the TableReader base; they must agree with the
		/// names used in the SQL below.
		/// </summary>
		public override string KeyFieldName { get { return "DEVELOPER_ID"; } }
		public override string EntityName { get { return "DEVELOPER"; } }

		/// <summary>
		/// Reads every remaining row and discards it; the point is that each row passes through
		/// CreateCurrentRow and so through DoValidate.
		/// </summary>
		public void Verify(ADOPlus.DBConnection aDB)
		{
			Row lRow = Read();
			while(lRow != null)
            {
				lRow = Read();
            }
		}

		/// <summary>
		/// Opens a short-lived reader for one lookup and disposes it when the using block ends.
		/// </summary>
		static public new DEVELOPERBase.Row RowByKey(ADOPlus.DBConnection aConnection, int aKeyValue)
		{
			using(DEVELOPERBase lReader = new DEVELOPERBase(aConnection))
				return lReader.ByKey(aKeyValue);
		}

		static public new DEVELOPERBase.Row RowByKey(ADOPlus.DBConnection aConnection, int aKeyValue, bool aMustExist)
		{
			using(DEVELOPERBase lReader = new DEVELOPERBase(aConnection))
				return lReader.ByKey(aKeyValue, aMustExist);
		}

		/// <summary>
		/// Selects by key and returns whatever Read gives next; the loops below treat null from
		/// Read as the end of the rows.
		/// </summary>
		public new DEVELOPERBase.Row ByKey(int aKeyValue)
		{
			SelectByKey(aKeyValue);
			return Read();
		}

		public new DEVELOPERBase.Row ByKey(int aKeyValue, bool aMustExist)
		{
			// With aMustExist the message comes from the runtime type, so a subclass named MyDev
			// would build "MyDev not found(5)" for key 5.
			return  aMustExist ? ByKey(aKeyValue, GetType().Name + " not found") : ByKey(aKeyValue);
		}

		public new DEVELOPERBase.Row ByKey(int aKeyValue, string aMsg)
		{
			SelectByKey(aKeyValue);
			Row lRow = Read();
			// The key is appended in parentheses to aMsg before the row is passed to IfNull.
			Torrerix.Core.exception.e.IfNull(lRow, aMsg + "("+aKeyValue+")");
			return lRow;
		}

		// Must override these methods to allow for dynamic column selection...
		protected override string FieldList { get { return "\"DEVELOPER_ID\", \"NAME\", \"DESCRIPTION\", \"USERNAME\", \"USERPASS\", \"EMAIL\", \"ISDBADMIN\", \"ISACTIVE\", \"CREATED\""; } }
		/// <summary>
		/// The row is validated before it is stored as _CurrentRow, so a row built here has been
		/// through Validate by the time Read returns it.
		/// </summary>
		protected override void CreateCurrentRow()
		{
			Row lRow = new Row(_Reader);
			DoValidate(lRow);
			_CurrentRow = lRow;
		}

		/// <summary>
		/// Advances the base reader and returns its current row cast to this table's Row type.
		/// </summary>
		public DEVELOPERBase.Row Read()
		{
			Next();
			return (DEVELOPERBase.Row)_CurrentRow;
		}

		/// <summary>
		/// Only EFailedRowValidation is caught; its message is prefixed with table and key, e.g.
		/// key 7 and "bad name" give "\nDEVELOPER (7)\nbad name\n". Other exceptions pass through
		/// untouched.
		/// </summary>
		protected void DoValidate(Row aRow)
		{
			// Will raise an Exception if not OK:
			try
			{
				Validate(aRow);
			}
			catch(ADOPlus.EFailedRowValidation e)
			{
				ADOPlus.EFailedRowValidation.e.Throw("\nDEVELOPER ("+aRow.Key+")\n" + e.Message+"\n");
			}
		}

		/// <summary>
		/// Hook for subclasses; the empty default accepts every row. DoValidate calls it for each
		/// row read and before each Insert and Update.
		/// </summary>
		public virtual void Validate(Row aRow) {}

		public void Insert(DEVELOPERBase.Row aRow)
		{
			DoValidate(aRow);

			// Column names and placeholders are appended in two passes over the same flags in the
			// same order, which keeps them paired. Example: with only NAME and EMAIL modified the
			// text becomes INSERT INTO `DEVELOPER` (`NAME`, `EMAIL`) VALUES (@PNAME, @PEMAIL).
			StringBuilder lSB = new StringBuilder("INSERT INTO `DEVELOPER` (");

			if(aRow.IsModified[ColIdx.DEVELOPER_ID])
				lSB.Append("`DEVELOPER_ID`, ");
			if(aRow.IsModified[ColIdx.NAME])
				lSB.Append("`NAME`, ");
			if(aRow.IsModified[ColIdx.DESCRIPTION])
				lSB.Append("`DESCRIPTION`, ");
			if(aRow.IsModified[ColIdx.USERNAME])
				lSB.Append("`USERNAME`, ");
			if(aRow.IsModified[ColIdx.USERPASS])
				lSB.Append("`USERPASS`, ");
			if(aRow.IsModified[ColIdx.EMAIL])
				lSB.Append("`EMAIL`, ");
			if(aRow.IsModified[ColIdx.ISDBADMIN])
				lSB.Append("`ISDBADMIN`, ");
			if(aRow.IsModified[ColIdx.ISACTIVE])
				lSB.Append("`ISACTIVE`, ");
			if(aRow.IsModified[ColIdx.CREATED])
				lSB.Append("`CREATED`, ");

			// Removes the trailing ", " left by the last appended column; this relies on at least
			// one column being modified.
			lSB.Length -= 2; //get rid of final delimiter!
			lSB.Append(") VALUES (");

			if(aRow.IsModified[ColIdx.DEVELOPER_ID])
				lSB.Append("@PDEVELOPER_ID, ");	//integer
			if(aRow.IsModified[ColIdx.NAME])
				lSB.Append("@PNAME, ");	//varchar
			if(aRow.IsModified[ColIdx.DESCRIPTION])
				lSB.Append("@PDESCRIPTION, ");	//text
			if(aRow.IsModified[ColIdx.USERNAME])
				lSB.Append("@PUSERNAME, ");	//varchar
			if(aRow.IsModified[ColIdx.USERPASS])
				lSB.Append("@PUSERPASS, ");	//varchar
			if(aRow.IsModified[ColIdx.EMAIL])
				lSB.Append("@PEMAIL, ");	//varchar
			if(aRow.IsModified[ColIdx.ISDBADMIN])
				lSB.Append("@PISDBADMIN, ");	//char
			if(aRow.IsModified[ColIdx.ISACTIVE])
				lSB.Append("@PISACTIVE, ");	//char
			if(aRow.IsModified[ColIdx.CREATED])
				lSB.Append("@PCREATED, ");	//timestamp

			lSB.Length -= 2; //get rid of final delimiter!
			lSB.Append(")");

			// Each modified column gets a parameter; a column whose NULL bit is set is sent as
			// null, otherwise its typed value. ISDBADMIN and ISACTIVE go as VarChar, CREATED as
			// TimeStamp.
			using (FirebirdSql.Data.FirebirdClient.FbCommand lCommand = Connection.PrepareQuery(lSB.ToString()))
			{
				//-- 0 --
				if(aRow.IsModified[ColIdx.DEVELOPER_ID])
					lCommand.Parameters.Add("@PDEVELOPER_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEVELOPER_ID] ? null : (object)aRow.DEVELOPER_ID;
				//-- 1 --
				if(aRow.IsModified[ColIdx.NAME])
					lCommand.Parameters.Add("@PNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.NAME] ? null : (object)aRow.NAME;
				//-- 2 --
				if(aRow.IsModified[ColIdx.DESCRIPTION])
					lCommand.Parameters.Add("@PDESCRIPTION", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DESCRIPTION] ? null : (object)aRow.DESCRIPTION;
				//-- 3 --
				if(aRow.IsModified[ColIdx.USERNAME])
					lCommand.Parameters.Add("@PUSERNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.USERNAME] ? null : (object)aRow.USERNAME;
				//-- 4 --
				if(aRow.IsModified[ColIdx.USERPASS])
					lCommand.Parameters.Add("@PUSERPASS", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.USERPASS] ? null : (object)aRow.USERPASS;
				//-- 5 --
				if(aRow.IsModified[ColIdx.EMAIL])
					lCommand.Parameters.Add("@PEMAIL", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.EMAIL] ? null : (object)aRow.EMAIL;
				//-- 6 --
				if(aRow.IsModified[ColIdx.ISDBADMIN])
					lCommand.Parameters.Add("@PISDBADMIN", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISDBADMIN] ? null : (object)aRow.ISDBADMIN;
				//-- 7 --
				if(aRow.IsModified[ColIdx.ISACTIVE])
					lCommand.Parameters.Add("@PISACTIVE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISACTIVE] ? null : (object)aRow.ISACTIVE;
				//-- 8 --
				if(aRow.IsModified[ColIdx.CREATED])
					lCommand.Parameters.Add("@PCREATED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = aRow.IsNull[ColIdx.CREATED] ? null : (object)aRow.CREATED;

				// The modified flags are left as they are after the statement runs.
				Connection.Execute(lCommand, 1);
			}
		}

		public void Update(DEVELOPERBase.Row aRow)
		{
			DoValidate(aRow);

			// Validation runs first, so even an unchanged row is checked before this early exit.
			if(! aRow.IsRowModified()) return;

			// DEVELOPER_ID is never placed in the SET list, so Update does not change the key
			// column.
			StringBuilder lSB = new StringBuilder("UPDATE `DEVELOPER` SET ");

			if(aRow.IsModified[ColIdx.NAME])
				lSB.Append("`NAME`=@PNAME, ");
			if(aRow.IsModified[ColIdx.DESCRIPTION])
				lSB.Append("`DESCRIPTION`=@PDESCRIPTION, ");
			if(aRow.IsModified[ColIdx.USERNAME])
				lSB.Append("`USERNAME`=@PUSERNAME, ");
			if(aRow.IsModified[ColIdx.USERPASS])
				lSB.Append("`USERPASS`=@PUSERPASS, ");
			if(aRow.IsModified[ColIdx.EMAIL])
				lSB.Append("`EMAIL`=@PEMAIL, ");
			if(aRow.IsModified[ColIdx.ISDBADMIN])
				lSB.Append("`ISDBADMIN`=@PISDBADMIN, ");
			if(aRow.IsModified[ColIdx.ISACTIVE])
				lSB.Append("`ISACTIVE`=@PISACTIVE, ");
			if(aRow.IsModified[ColIdx.CREATED])
				lSB.Append("`CREATED`=@PCREATED, ");

			// Reached when DEVELOPER_ID is the only modified column: IsRowModified was true, yet
			// nothing was appended, so no statement is sent.
			if (lSB.ToString().EndsWith(" SET ")) return;
			lSB.Length -= 2; //get rid of final delimiter!
			// The row is located by its current DEVELOPER_ID, written into the text as a number
			// rather than as a parameter.
			lSB.Append(" where `DEVELOPER_ID`=" + aRow.DEVELOPER_ID);

			using (FirebirdSql.Data.FirebirdClient.FbCommand lCommand = Connection.PrepareQuery(lSB.ToString()))
			{
				//-- 0 --
				if(aRow.IsModified[ColIdx.DEVELOPER_ID])
					lCommand.Parameters.Add("@PDEVELOPER_ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEVELOPER_ID] ? null : (object)aRow.DEVELOPER_ID;
				//-- 1 --
				if(aRow.IsModified[ColIdx.NAME])
					lCommand.Parameters.Add("@PNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.NAME] ? null : (object)aRow.NAME;
				//-- 2 --
				if(aRow.IsModified[ColIdx.DESCRIPTION])
					lCommand.Parameters.Add("@PDESCRIPTION", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DESCRIPTION] ? null : (object)aRow.DESCRIPTION;
				//-- 3 --
				if(aRow.IsModified[ColIdx.USERNAME])
					lCommand.Parameters.Add("@PUSERNAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.USERNAME] ? null : (object)aRow.USERNAME;
				//-- 4 --
				if(aRow.IsModified[ColIdx.USERPASS])
					lCommand.Parameters.Add("@PUSERPASS", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.USERPASS] ? null : (object)aRow.USERPASS;
				//-- 5 --
				if(aRow.IsModified[ColIdx.EMAIL])
					lCommand.Parameters.Add("@PEMAIL", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.EMAIL] ? null : (object)aRow.EMAIL;
				//-- 6 --
				if(aRow.IsModified[ColIdx.ISDBADMIN])
					lCommand.Parameters.Add("@PISDBADMIN", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISDBADMIN] ? null : (object)aRow.ISDBADMIN;
				//-- 7 --
				if(aRow.IsModified[ColIdx.ISACTIVE])
					lCommand.Parameters.Add("@PISACTIVE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.ISACTIVE] ? null : (object)aRow.ISACTIVE;
				//-- 8 --
				if(aRow.IsModified[ColIdx.CREATED])
					lCommand.Parameters.Add("@PCREATED", FirebirdSql.Data.FirebirdClient.FbDbType.TimeStamp).Value = aRow.IsNull[ColIdx.CREATED] ? null : (object)aRow.CREATED;
				Connection.Execute(lCommand, 1);
			}
		}

		/// <summary>
		/// Drains the reader from its current position, so rows already read are not included and
		/// no rows remain to read afterwards.
		/// </summary>
		public override System.Collections.ArrayList AsArrayList()
		{
			ArrayList lList = new ArrayList();
			Row lRow;
			while((lRow = Read()) != null)
				lList.Add(lRow);
			return lList;
		}

		/// <summary>
		/// Keys the table by DEVELOPER_ID.
		/// </summary>
		public System.Collections.Hashtable AsHashtable()
		{
			return AsHashtable(ColIdx.DEVELOPER_ID);
		}

		/// <summary>
		/// Keys are the boxed column values from the Row indexer; on duplicates the first row read
		/// wins, so two rows with the same EMAIL keep only the earlier. NULL columns key as their
		/// default, so every NULL EMAIL shares the key "".
		/// </summary>
		public System.Collections.Hashtable AsHashtable(ColIdx aColIdx)
		{
			Hashtable lList = new Hashtable();
			Row lRow;
			while((lRow = Read()) != null)
				if (!lList.ContainsKey(lRow[aColIdx])) lList.Add(lRow[aColIdx], lRow); // Indexed by the desired column.
			return lList;
		}
	}
}
