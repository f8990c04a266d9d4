/*
 * Maps the DEPLOY table of a Firebird database to typed rows. A key lookup or another selection
 * runs first, then Read is called until it yields null. Each fetched record becomes a Row in
 * CreateCurrentRow and passes through the Validate hook before it becomes the current row. Insert
 * and Update write a Row back with parameterized SQL that names only the columns the row flags as
 * modified. Row keeps each column in a typed field plus two 15-slot flag sets, one for null and
 * one for modified. The ColIdx numbers tie the FieldList order, the reader ordinals and the flag
 * positions together.
 */
using System.Collections;
using System.Text;

namespace ADOPlusGen
{
	/// <summary>
	/// Reader and writer for one table; the base TableReader supplies the selection, cursor and
	/// connection plumbing these methods call (SelectByKey, Next, _Reader, _CurrentRow,
	/// Connection).
	/// </summary>
	public class DEPLOYBase : ADOPlus.TableReader
	{
		/// <summary>
		/// Protected, so outside code reaches it only through a subclass or through the static
		/// RowByKey helpers below.
		/// </summary>
		protected DEPLOYBase(ADOPlus.DBConnection aConnection) : base(aConnection)
		{
		} // DEPLOYBase



		// **********************************************
		// *** ADOController virtual/abstract methods ***
		// **********************************************
		public override string KeyFieldName { get {	return "DEPLOY_ID";} }


		public override string EntityName { get { return "DEPLOY";} }


		/// <summary>
		/// Reads every remaining row and discards it, so each one goes through CreateCurrentRow and
		/// therefore DoValidate; the first row that fails validation ends the loop with an
		/// exception, and a clean pass returns normally.
		/// </summary>
		public void Verify(ADOPlus.DBConnection aDB)
		{
			Row aRow;

			while ((aRow = Read()) != null);
		}


		// ***************************************
		// *** Static convenience SELECT method ***
		// ***************************************
		public static Row RowByKey(ADOPlus.DBConnection aConnection, int aKeyValue)
		{
			Row		aResult;
			DEPLOYBase	aReader;

			// The reader lives only for this one lookup and is disposed on leaving the block; the
			// returned Row keeps its own copies of the column values, because its constructor
			// copies them out of the data reader into fields.
			using (aReader = new DEPLOYBase(aConnection))
			{
				aResult = aReader.ByKey(aKeyValue);
			}

			return aResult;
		}


		// ***************************************
		// *** Static convenience SELECT method ***
		// ***************************************
		public static Row RowByKey(ADOPlus.DBConnection aConnection, int aKeyValue, bool aMustExist)
		{
			Row		aResult;
			DEPLOYBase	aReader;

			using (aReader = new DEPLOYBase(aConnection))
			{
				aResult = aReader.ByKey(aKeyValue, aMustExist);
			}

			return aResult;
		}


		// *******************
		// *** SELECT Method ***
		// *******************
		public Row ByKey(int aKeyValue)
		{
			// Issues the keyed selection and then takes only its first row, so the result is the
			// matching Row or whatever Read returns when nothing is left, which the loops in this
			// class treat as null.
			SelectByKey(aKeyValue);

			return Read();
		} // ByKey

		// ***************************
		// *** SELECT Must-exist method ***
		// ***************************
		public Row ByKey(int aKeyValue, bool aMustExist)
		{
			// The message uses the runtime type name, so a subclass reports its own name; for a
			// plain DEPLOYBase and key 7 the text becomes "DEPLOYBase not found (7)".
			if (aMustExist == true)
				return ByKey(aKeyValue, GetType().Name + " not found");
			else
				return ByKey(aKeyValue);
		}


		/// <summary>
		/// Same lookup as ByKey(int), followed by a null check on the result that receives the
		/// caller's message with the key appended in parentheses.
		/// </summary>
		public Row ByKey(int aKeyValue, string aMsg)
		{
			Row Result;

			SelectByKey(aKeyValue);

			Result = Read();

			// For aMsg "Missing" and key 42 the text passed on is "Missing (42)".
			Torrerix.Core.exception.e.IfNull(Result, aMsg + " (" + aKeyValue.ToString() + ")");

			return Result;
		}


		/// <summary>
		/// Wraps the overridable Validate so that a validation failure carries the table name and
		/// the row key; other exception types pass through unchanged.
		/// </summary>
		protected void DoValidate(Row aRow)
		{
			try
			{
				Validate(aRow);
			}
			catch (ADOPlus.EFailedRowValidation e)
			{
				// Builds, for example, "bad value\nDEPLOY (7)\n" from a message "bad value" on the
				// row with DEPLOY_ID 7, and hands it to EFailedRowValidation.e.Throw.
				ADOPlus.EFailedRowValidation.e.Throw(e.Message + "\nDEPLOY (" + aRow.Key + ")\n");
			}
		}
	
		
		/// <summary>
		/// Empty hook for subclasses; it runs on every row read from the database and before every
		/// Insert and Update, so any rule put here applies in both directions.
		/// </summary>
		public virtual void Validate(Row aRow)
		{
		}


		// *********************************************
		// *** abstract BaseReader protected methods ***
		// *********************************************
		protected override string FieldList { get {return "\"DEPLOY_ID\", \"DEPLOY_TYPE\", \"PROJECT_ID\", \"DESCRIPTION\", \"DEPLOY_DEFAULT\", \"HTTPBASE\", \"FIELD1\", \"FIELD2\", \"FIELD3\", \"FIELD4\", \"FIELD5\", \"FIELD6\", \"OUTPUTTYPE\", \"DEPLOYSUPPORTFILES\", \"EXTENSION\"";} }


		/// <summary>
		/// Called by the base reader for each fetched record; the Row is validated before it is
		/// stored, so if validation throws, _CurrentRow still holds the previous row.
		/// </summary>
		protected override void CreateCurrentRow()
		{
			Row aRow = new Row(_Reader);

			// The column order in FieldList must match the ordinals 0 to 14 that the Row
			// constructor reads, since it reads by position and not by name.
			DoValidate(aRow);

			_CurrentRow = aRow;
		}


		// ***************
		// *** Reading ***
		// ***************
		public Row Read()
		{
			// Advances the base cursor; CreateCurrentRow supplies the new _CurrentRow, and the
			// cast turns the base-typed field back into this table's Row.
			Next();
			return (Row)(ADOPlus.Reader.Row)_CurrentRow;
		}


		// ***************
		// *** Updates ***
		// ***************
		public void Insert(Row aRow)
		{
			// Validation runs before any SQL is built, so a failing row never reaches the
			// database.
			DoValidate(aRow);

			// The column list and the VALUES list are built by two passes over the same flags in
			// the same order, so the nth name always pairs with the nth parameter. For example,
			// with only PROJECT_ID and DESCRIPTION modified the result is INSERT INTO `DEPLOY`
			// (`PROJECT_ID`, `DESCRIPTION`) VALUES (@PPROJECT_ID, @PDESCRIPTION).
			StringBuilder aSql = new StringBuilder("INSERT INTO `DEPLOY` (");


			// Unmodified columns are left out entirely, so the database supplies its own default
			// for them rather than receiving the Row's 0 or "".
			if (aRow.IsModified[ColIdx.DEPLOY_ID])
				aSql.Append("`DEPLOY_ID`, ");

			if (aRow.IsModified[ColIdx.DEPLOY_TYPE])
				aSql.Append("`DEPLOY_TYPE`, ");

			if (aRow.IsModified[ColIdx.PROJECT_ID])
				aSql.Append("`PROJECT_ID`, ");

			if (aRow.IsModified[ColIdx.DESCRIPTION])
				aSql.Append("`DESCRIPTION`, ");

			if (aRow.IsModified[ColIdx.DEPLOY_DEFAULT])
				aSql.Append("`DEPLOY_DEFAULT`, ");

			if (aRow.IsModified[ColIdx.HTTPBASE])
				aSql.Append("`HTTPBASE`, ");

			if (aRow.IsModified[ColIdx.FIELD1])
				aSql.Append("`FIELD1`, ");

			if (aRow.IsModified[ColIdx.FIELD2])
				aSql.Append("`FIELD2`, ");

			if (aRow.IsModified[ColIdx.FIELD3])
				aSql.Append("`FIELD3`, ");

			if (aRow.IsModified[ColIdx.FIELD4])
				aSql.Append("`FIELD4`, ");

			if (aRow.IsModified[ColIdx.FIELD5])
				aSql.Append("`FIELD5`, ");

			if (aRow.IsModified[ColIdx.FIELD6])
				aSql.Append("`FIELD6`, ");

			if (aRow.IsModified[ColIdx.OUTPUTTYPE])
				aSql.Append("`OUTPUTTYPE`, ");

			if (aRow.IsModified[ColIdx.DEPLOYSUPPORTFILES])
				aSql.Append("`DEPLOYSUPPORTFILES`, ");

			if (aRow.IsModified[ColIdx.EXTENSION])
				aSql.Append("`EXTENSION`, ");


			// Cuts the ", " left after the last column name before the list is closed.
			aSql.Length = aSql.Length - 2;
			aSql.Append(") VALUES (");

			// This sequence must stay in the same order and under the same conditions as the
			// column list above; a mismatch would pair values with the wrong columns.
			if (aRow.IsModified[ColIdx.DEPLOY_ID])
				aSql.Append("@PDEPLOY_ID, ");

			if (aRow.IsModified[ColIdx.DEPLOY_TYPE])
				aSql.Append("@PDEPLOY_TYPE, ");

			if (aRow.IsModified[ColIdx.PROJECT_ID])
				aSql.Append("@PPROJECT_ID, ");

			if (aRow.IsModified[ColIdx.DESCRIPTION])
				aSql.Append("@PDESCRIPTION, ");

			if (aRow.IsModified[ColIdx.DEPLOY_DEFAULT])
				aSql.Append("@PDEPLOY_DEFAULT, ");

			if (aRow.IsModified[ColIdx.HTTPBASE])
				aSql.Append("@PHTTPBASE, ");

			if (aRow.IsModified[ColIdx.FIELD1])
				aSql.Append("@PFIELD1, ");

			if (aRow.IsModified[ColIdx.FIELD2])
				aSql.Append("@PFIELD2, ");

			if (aRow.IsModified[ColIdx.FIELD3])
				aSql.Append("@PFIELD3, ");

			if (aRow.IsModified[ColIdx.FIELD4])
				aSql.Append("@PFIELD4, ");

			if (aRow.IsModified[ColIdx.FIELD5])
				aSql.Append("@PFIELD5, ");

			if (aRow.IsModified[ColIdx.FIELD6])
				aSql.Append("@PFIELD6, ");

			if (aRow.IsModified[ColIdx.OUTPUTTYPE])
				aSql.Append("@POUTPUTTYPE, ");

			if (aRow.IsModified[ColIdx.DEPLOYSUPPORTFILES])
				aSql.Append("@PDEPLOYSUPPORTFILES, ");

			if (aRow.IsModified[ColIdx.EXTENSION])
				aSql.Append("@PEXTENSION, ");


			// Same trimming of the final ", " for the parameter list.
			aSql.Length = aSql.Length - 2;
			aSql.Append(")");


			// Values travel as typed parameters, never as SQL text; each parameter is added only
			// under the same IsModified test that put its placeholder in the statement.
			using (FirebirdSql.Data.FirebirdClient.FbCommand aCommand = Connection.PrepareQuery(aSql.ToString()))
			{
				// A column flagged null is bound as null and the stored default is ignored; for
				// DEPLOY_ID set to null the parameter value is null, not 0.
				if (aRow.IsModified[ColIdx.DEPLOY_ID])
					aCommand.Parameters.Add("@PDEPLOY_ID",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEPLOY_ID] ? null : (object)aRow.DEPLOY_ID;

				if (aRow.IsModified[ColIdx.DEPLOY_TYPE])
					aCommand.Parameters.Add("@PDEPLOY_TYPE",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEPLOY_TYPE] ? null : (object)aRow.DEPLOY_TYPE;

				if (aRow.IsModified[ColIdx.PROJECT_ID])
					aCommand.Parameters.Add("@PPROJECT_ID",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECT_ID] ? null : (object)aRow.PROJECT_ID;

				if (aRow.IsModified[ColIdx.DESCRIPTION])
					aCommand.Parameters.Add("@PDESCRIPTION",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DESCRIPTION] ? null : (object)aRow.DESCRIPTION;

				if (aRow.IsModified[ColIdx.DEPLOY_DEFAULT])
					aCommand.Parameters.Add("@PDEPLOY_DEFAULT",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DEPLOY_DEFAULT] ? null : (object)aRow.DEPLOY_DEFAULT;

				if (aRow.IsModified[ColIdx.HTTPBASE])
					aCommand.Parameters.Add("@PHTTPBASE",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.HTTPBASE] ? null : (object)aRow.HTTPBASE;

				if (aRow.IsModified[ColIdx.FIELD1])
					aCommand.Parameters.Add("@PFIELD1",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD1] ? null : (object)aRow.FIELD1;

				if (aRow.IsModified[ColIdx.FIELD2])
					aCommand.Parameters.Add("@PFIELD2",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD2] ? null : (object)aRow.FIELD2;

				if (aRow.IsModified[ColIdx.FIELD3])
					aCommand.Parameters.Add("@PFIELD3",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD3] ? null : (object)aRow.FIELD3;

				if (aRow.IsModified[ColIdx.FIELD4])
					aCommand.Parameters.Add("@PFIELD4",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD4] ? null : (object)aRow.FIELD4;

				if (aRow.IsModified[ColIdx.FIELD5])
					aCommand.Parameters.Add("@PFIELD5",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD5] ? null : (object)aRow.FIELD5;

				if (aRow.IsModified[ColIdx.FIELD6])
					aCommand.Parameters.Add("@PFIELD6",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD6] ? null : (object)aRow.FIELD6;

				if (aRow.IsModified[ColIdx.OUTPUTTYPE])
					aCommand.Parameters.Add("@POUTPUTTYPE",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.OUTPUTTYPE] ? null : (object)aRow.OUTPUTTYPE;

				if (aRow.IsModified[ColIdx.DEPLOYSUPPORTFILES])
					aCommand.Parameters.Add("@PDEPLOYSUPPORTFILES",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DEPLOYSUPPORTFILES] ? null : (object)aRow.DEPLOYSUPPORTFILES;

				if (aRow.IsModified[ColIdx.EXTENSION])
					aCommand.Parameters.Add("@PEXTENSION",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.EXTENSION] ? null : (object)aRow.EXTENSION;


				// The 1 is passed through to the connection's Execute together with the prepared
				// command.
				Connection.Execute(aCommand, 1);
			}
		} // Insert


		public void Update(Row aRow)
		{
			// Validation comes first, so even a row with no changes is checked before the early
			// return below.
			DoValidate(aRow);

			// An unchanged row issues no statement at all.
			if (aRow.IsRowModified() == false) return;

			StringBuilder aSql = new StringBuilder("UPDATE `DEPLOY` SET ");


			// DEPLOY_ID has no SET entry; the key is only used in the WHERE clause, and the column
			// list starts with DEPLOY_TYPE.
			if (aRow.IsModified[ColIdx.DEPLOY_TYPE])
				aSql.Append("`DEPLOY_TYPE`=@PDEPLOY_TYPE, ");

			if (aRow.IsModified[ColIdx.PROJECT_ID])
				aSql.Append("`PROJECT_ID`=@PPROJECT_ID, ");

			if (aRow.IsModified[ColIdx.DESCRIPTION])
				aSql.Append("`DESCRIPTION`=@PDESCRIPTION, ");

			if (aRow.IsModified[ColIdx.DEPLOY_DEFAULT])
				aSql.Append("`DEPLOY_DEFAULT`=@PDEPLOY_DEFAULT, ");

			if (aRow.IsModified[ColIdx.HTTPBASE])
				aSql.Append("`HTTPBASE`=@PHTTPBASE, ");

			if (aRow.IsModified[ColIdx.FIELD1])
				aSql.Append("`FIELD1`=@PFIELD1, ");

			if (aRow.IsModified[ColIdx.FIELD2])
				aSql.Append("`FIELD2`=@PFIELD2, ");

			if (aRow.IsModified[ColIdx.FIELD3])
				aSql.Append("`FIELD3`=@PFIELD3, ");

			if (aRow.IsModified[ColIdx.FIELD4])
				aSql.Append("`FIELD4`=@PFIELD4, ");

			if (aRow.IsModified[ColIdx.FIELD5])
				aSql.Append("`FIELD5`=@PFIELD5, ");

			if (aRow.IsModified[ColIdx.FIELD6])
				aSql.Append("`FIELD6`=@PFIELD6, ");

			if (aRow.IsModified[ColIdx.OUTPUTTYPE])
				aSql.Append("`OUTPUTTYPE`=@POUTPUTTYPE, ");

			if (aRow.IsModified[ColIdx.DEPLOYSUPPORTFILES])
				aSql.Append("`DEPLOYSUPPORTFILES`=@PDEPLOYSUPPORTFILES, ");

			if (aRow.IsModified[ColIdx.EXTENSION])
				aSql.Append("`EXTENSION`=@PEXTENSION, ");


			// When DEPLOY_ID is the only modified column, no SET entry was added and the method
			// returns without touching the database.
			if (aSql.ToString().EndsWith(" SET ")) return;
			// Removes the trailing ", " from the last SET entry.
			aSql.Length = aSql.Length - 2;
			// The key is taken from the Row's current DEPLOY_ID value. For DEPLOY_ID 7 with only
			// DESCRIPTION modified the statement becomes UPDATE `DEPLOY` SET
			// `DESCRIPTION`=@PDESCRIPTION where `DEPLOY_ID`=7.
			aSql.Append(" where `DEPLOY_ID`=" + aRow.DEPLOY_ID.ToString());


			// Parameters are bound under the same IsModified tests as the SET entries above, with
			// null flags turned into null values as in Insert.
			using (FirebirdSql.Data.FirebirdClient.FbCommand aCommand = Connection.PrepareQuery(aSql.ToString()))
			{
				if (aRow.IsModified[ColIdx.DEPLOY_ID])
					aCommand.Parameters.Add("@PDEPLOY_ID",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEPLOY_ID] ? null : (object)aRow.DEPLOY_ID;

				if (aRow.IsModified[ColIdx.DEPLOY_TYPE])
					aCommand.Parameters.Add("@PDEPLOY_TYPE",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.DEPLOY_TYPE] ? null : (object)aRow.DEPLOY_TYPE;

				if (aRow.IsModified[ColIdx.PROJECT_ID])
					aCommand.Parameters.Add("@PPROJECT_ID",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.PROJECT_ID] ? null : (object)aRow.PROJECT_ID;

				if (aRow.IsModified[ColIdx.DESCRIPTION])
					aCommand.Parameters.Add("@PDESCRIPTION",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DESCRIPTION] ? null : (object)aRow.DESCRIPTION;

				if (aRow.IsModified[ColIdx.DEPLOY_DEFAULT])
					aCommand.Parameters.Add("@PDEPLOY_DEFAULT",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DEPLOY_DEFAULT] ? null : (object)aRow.DEPLOY_DEFAULT;

				if (aRow.IsModified[ColIdx.HTTPBASE])
					aCommand.Parameters.Add("@PHTTPBASE",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.HTTPBASE] ? null : (object)aRow.HTTPBASE;

				if (aRow.IsModified[ColIdx.FIELD1])
					aCommand.Parameters.Add("@PFIELD1",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD1] ? null : (object)aRow.FIELD1;

				if (aRow.IsModified[ColIdx.FIELD2])
					aCommand.Parameters.Add("@PFIELD2",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD2] ? null : (object)aRow.FIELD2;

				if (aRow.IsModified[ColIdx.FIELD3])
					aCommand.Parameters.Add("@PFIELD3",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD3] ? null : (object)aRow.FIELD3;

				if (aRow.IsModified[ColIdx.FIELD4])
					aCommand.Parameters.Add("@PFIELD4",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD4] ? null : (object)aRow.FIELD4;

				if (aRow.IsModified[ColIdx.FIELD5])
					aCommand.Parameters.Add("@PFIELD5",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD5] ? null : (object)aRow.FIELD5;

				if (aRow.IsModified[ColIdx.FIELD6])
					aCommand.Parameters.Add("@PFIELD6",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.FIELD6] ? null : (object)aRow.FIELD6;

				if (aRow.IsModified[ColIdx.OUTPUTTYPE])
					aCommand.Parameters.Add("@POUTPUTTYPE",  FirebirdSql.Data.FirebirdClient.FbDbType.Integer).Value = aRow.IsNull[ColIdx.OUTPUTTYPE] ? null : (object)aRow.OUTPUTTYPE;

				if (aRow.IsModified[ColIdx.DEPLOYSUPPORTFILES])
					aCommand.Parameters.Add("@PDEPLOYSUPPORTFILES",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.DEPLOYSUPPORTFILES] ? null : (object)aRow.DEPLOYSUPPORTFILES;

				if (aRow.IsModified[ColIdx.EXTENSION])
					aCommand.Parameters.Add("@PEXTENSION",  FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = aRow.IsNull[ColIdx.EXTENSION] ? null : (object)aRow.EXTENSION;


				Connection.Execute(aCommand, 1);
			}
		} // Update

		/// <summary>
		/// Drains the reader from its current position, so rows already consumed by earlier Read
		/// calls are not included; afterwards the reader is at its end.
		/// </summary>
		public override System.Collections.ArrayList AsArrayList()
		{
			ArrayList aResult = new ArrayList();

			Row aRow;
			while ((aRow = Read()) != null) aResult.Add(aRow);
			return aResult;
		}
		/// <summary>
		/// Keys the table on DEPLOY_ID, so each entry maps a boxed int key to its Row.
		/// </summary>
		public Hashtable AsHashtable()
		{
			return AsHashtable(ColIdx.DEPLOY_ID);
		}

		/// <summary>
		/// Only the first row for a key is kept when the chosen column repeats a value;
		/// a null column keys on its default value, not a database null.
		/// </summary>
		public Hashtable AsHashtable(ColIdx aColIdx)
		{
			// Keys are the boxed column values from the Row indexer, so int columns match by
			// numeric value and string columns by text.
			Hashtable aResult = new Hashtable();

			Row aRow;
			while ((aRow = Read()) != null) if (!aResult.ContainsKey(aRow[aColIdx])) aResult.Add(aRow[aColIdx], aRow);

			return aResult;
		}
		/// <summary>
		/// Column positions shared by the SELECT list order, the data reader ordinals, the
		/// FieldSize slots and the bit positions in both ColBitArray sets; changing one of these
		/// means changing all of them.
		/// </summary>
		public enum ColIdx : int
		{
			DEPLOY_ID=0,
			DEPLOY_TYPE=1,
			PROJECT_ID=2,
			DESCRIPTION=3,
			DEPLOY_DEFAULT=4,
			HTTPBASE=5,
			FIELD1=6,
			FIELD2=7,
			FIELD3=8,
			FIELD4=9,
			FIELD5=10,
			FIELD6=11,
			OUTPUTTYPE=12,
			DEPLOYSUPPORTFILES=13,
			EXTENSION=14
		}


		public class Row : ADOPlus.Reader.Row
		{
			/// <summary>
			/// Maximum lengths of the string columns, which their setters check; int columns keep 0
			/// here and are never checked.
			/// </summary>
			public static int[] FieldSize;

			static Row()
			{
				// Sized 15 to match the ColIdx range 0 to 14.
				FieldSize = new int[15];
				FieldSize[(int)ColIdx.DESCRIPTION] = 50;
				FieldSize[(int)ColIdx.DEPLOY_DEFAULT] = 1;
				FieldSize[(int)ColIdx.HTTPBASE] = 255;
				FieldSize[(int)ColIdx.FIELD1] = 255;
				FieldSize[(int)ColIdx.FIELD2] = 255;
				FieldSize[(int)ColIdx.FIELD3] = 255;
				FieldSize[(int)ColIdx.FIELD4] = 255;
				FieldSize[(int)ColIdx.FIELD5] = 255;
				FieldSize[(int)ColIdx.FIELD6] = 255;
				FieldSize[(int)ColIdx.DEPLOYSUPPORTFILES] = 1;
				FieldSize[(int)ColIdx.EXTENSION] = 10;
			}

			/// <summary>
			/// One flag per column; a true flag means the column is null and its field holds only
			/// the default value.
			/// </summary>
			protected Row.ColBitArray _IsNull;
			public Row.ColBitArray IsNull { get { return _IsNull; } }

			/// <summary>
			/// One flag per column, set by any effective change; Insert and Update use it to choose
			/// which columns to write.
			/// </summary>
			protected Row.ColBitArray _IsModified;
			public Row.ColBitArray IsModified { get { return _IsModified; } }

			/// <summary>
			/// A new Row starts with every column null and nothing modified, so an Insert of a
			/// fresh Row writes only the columns that were then assigned.
			/// </summary>
			public Row() : base()
			{
				// This set gets the Row as its owner, so flipping a null flag can reset the field
				// and mark the column modified.
				_IsNull = new Row.ColBitArray(this, 15);
				_IsNull.Reset(true);
				// A null owner makes this a plain flag set whose changes trigger nothing else.
				_IsModified = new Row.ColBitArray(null, 15);
			}

			/// <summary>
			/// Each column first clears its null flag when the database value is present; since the
			/// flags all start true, that clear (and then the property setter) marks the column
			/// modified along the way.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				// The database value is stored only when it is not DBNull; a null column keeps its
				// default of 0 or "".
				_IsNull[ColIdx.DEPLOY_ID]			= pReader.IsDBNull(0);
				if (_IsNull[ColIdx.DEPLOY_ID] == false)
					DEPLOY_ID			= (int)pReader[0];

				_IsNull[ColIdx.DEPLOY_TYPE]			= pReader.IsDBNull(1);
				if (_IsNull[ColIdx.DEPLOY_TYPE] == false)
					DEPLOY_TYPE			= (int)pReader[1];

				_IsNull[ColIdx.PROJECT_ID]			= pReader.IsDBNull(2);
				if (_IsNull[ColIdx.PROJECT_ID] == false)
					PROJECT_ID			= (int)pReader[2];

				_IsNull[ColIdx.DESCRIPTION]			= pReader.IsDBNull(3);
				if (_IsNull[ColIdx.DESCRIPTION] == false)
					DESCRIPTION			= (string)pReader[3];

				_IsNull[ColIdx.DEPLOY_DEFAULT]			= pReader.IsDBNull(4);
				if (_IsNull[ColIdx.DEPLOY_DEFAULT] == false)
					DEPLOY_DEFAULT			= (string)pReader[4];

				_IsNull[ColIdx.HTTPBASE]			= pReader.IsDBNull(5);
				if (_IsNull[ColIdx.HTTPBASE] == false)
					HTTPBASE			= (string)pReader[5];

				_IsNull[ColIdx.FIELD1]			= pReader.IsDBNull(6);
				if (_IsNull[ColIdx.FIELD1] == false)
					FIELD1			= (string)pReader[6];

				_IsNull[ColIdx.FIELD2]			= pReader.IsDBNull(7);
				if (_IsNull[ColIdx.FIELD2] == false)
					FIELD2			= (string)pReader[7];

				_IsNull[ColIdx.FIELD3]			= pReader.IsDBNull(8);
				if (_IsNull[ColIdx.FIELD3] == false)
					FIELD3			= (string)pReader[8];

				_IsNull[ColIdx.FIELD4]			= pReader.IsDBNull(9);
				if (_IsNull[ColIdx.FIELD4] == false)
					FIELD4			= (string)pReader[9];

				_IsNull[ColIdx.FIELD5]			= pReader.IsDBNull(10);
				if (_IsNull[ColIdx.FIELD5] == false)
					FIELD5			= (string)pReader[10];

				_IsNull[ColIdx.FIELD6]			= pReader.IsDBNull(11);
				if (_IsNull[ColIdx.FIELD6] == false)
					FIELD6			= (string)pReader[11];

				_IsNull[ColIdx.OUTPUTTYPE]			= pReader.IsDBNull(12);
				if (_IsNull[ColIdx.OUTPUTTYPE] == false)
					OUTPUTTYPE			= (int)pReader[12];

				_IsNull[ColIdx.DEPLOYSUPPORTFILES]			= pReader.IsDBNull(13);
				if (_IsNull[ColIdx.DEPLOYSUPPORTFILES] == false)
					DEPLOYSUPPORTFILES			= (string)pReader[13];

				_IsNull[ColIdx.EXTENSION]			= pReader.IsDBNull(14);
				if (_IsNull[ColIdx.EXTENSION] == false)
					EXTENSION			= (string)pReader[14];



				// Clears the modified marks that loading produced, so a freshly read row counts as
				// unchanged and a later Update writes only what the caller changes afterwards.
				_IsModified.Reset(false);
			} // pReader


			/// <summary>
			/// True as soon as any single column is flagged modified.
			/// </summary>
			public bool IsRowModified() { return !_IsModified.AreAll(false); }

			/// <summary>
			/// Alias for DEPLOY_ID; setting it goes through the same change tracking.
			/// </summary>
			public int Key { get {return DEPLOY_ID; } set { DEPLOY_ID= value; } }

			private int _DEPLOY_ID = 0;
			public int DEPLOY_ID
			{
				get {return _DEPLOY_ID; }
				set 
				{ 
					// The write happens only for a real change or when the column was null.
					// Assigning 5 to a non-null column already holding 5 leaves the modified flag
					// untouched; assigning 0 to a null column stores 0, clears the null flag and
					// marks the column modified.
					if (_DEPLOY_ID != value || _IsNull[ColIdx.DEPLOY_ID])
					{
						_DEPLOY_ID = value;
						_IsNull[ColIdx.DEPLOY_ID] = false;
						_IsModified[ColIdx.DEPLOY_ID] = true;
					}
				}
			}


			private int _DEPLOY_TYPE = 0;
			public int DEPLOY_TYPE
			{
				get {return _DEPLOY_TYPE; }
				set 
				{ 
					if (_DEPLOY_TYPE != value || _IsNull[ColIdx.DEPLOY_TYPE])
					{
						_DEPLOY_TYPE = value;
						_IsNull[ColIdx.DEPLOY_TYPE] = false;
						_IsModified[ColIdx.DEPLOY_TYPE] = true;
					}
				}
			}


			private int _PROJECT_ID = 0;
			public int PROJECT_ID
			{
				get {return _PROJECT_ID; }
				set 
				{ 
					if (_PROJECT_ID != value || _IsNull[ColIdx.PROJECT_ID])
					{
						_PROJECT_ID = value;
						_IsNull[ColIdx.PROJECT_ID] = false;
						_IsModified[ColIdx.PROJECT_ID] = true;
					}
				}
			}


			private string _DESCRIPTION = "";
			public string DESCRIPTION
			{
				get {return _DESCRIPTION; }
				set 
				{ 
					// The length check comes before the change test, so an over-long value fails
					// even if it matches the current one; a null string would fail here at
					// value.Length, since database nulls are expressed through IsNull instead. For
					// DESCRIPTION the limit is 50 characters, so 51 characters fail.
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.DESCRIPTION], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: DESCRIPTION\nValue: " + value + "\n");
					if (_DESCRIPTION != value || _IsNull[ColIdx.DESCRIPTION])
					{
						_DESCRIPTION = value;
						_IsNull[ColIdx.DESCRIPTION] = false;
						_IsModified[ColIdx.DESCRIPTION] = true;
					}
				}
			}


			private string _DEPLOY_DEFAULT = "";
			public string DEPLOY_DEFAULT
			{
				get {return _DEPLOY_DEFAULT; }
				set 
				{ 
					// The limit for this column is 1, so only "" or a single character pass the
					// check.
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.DEPLOY_DEFAULT], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: DEPLOY_DEFAULT\nValue: " + value + "\n");
					if (_DEPLOY_DEFAULT != value || _IsNull[ColIdx.DEPLOY_DEFAULT])
					{
						_DEPLOY_DEFAULT = value;
						_IsNull[ColIdx.DEPLOY_DEFAULT] = false;
						_IsModified[ColIdx.DEPLOY_DEFAULT] = true;
					}
				}
			}


			private string _HTTPBASE = "";
			public string HTTPBASE
			{
				get {return _HTTPBASE; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.HTTPBASE], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: HTTPBASE\nValue: " + value + "\n");
					if (_HTTPBASE != value || _IsNull[ColIdx.HTTPBASE])
					{
						_HTTPBASE = value;
						_IsNull[ColIdx.HTTPBASE] = false;
						_IsModified[ColIdx.HTTPBASE] = true;
					}
				}
			}


			private string _FIELD1 = "";
			public string FIELD1
			{
				get {return _FIELD1; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.FIELD1], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: FIELD1\nValue: " + value + "\n");
					if (_FIELD1 != value || _IsNull[ColIdx.FIELD1])
					{
						_FIELD1 = value;
						_IsNull[ColIdx.FIELD1] = false;
						_IsModified[ColIdx.FIELD1] = true;
					}
				}
			}


			private string _FIELD2 = "";
			public string FIELD2
			{
				get {return _FIELD2; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.FIELD2], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: FIELD2\nValue: " + value + "\n");
					if (_FIELD2 != value || _IsNull[ColIdx.FIELD2])
					{
						_FIELD2 = value;
						_IsNull[ColIdx.FIELD2] = false;
						_IsModified[ColIdx.FIELD2] = true;
					}
				}
			}


			private string _FIELD3 = "";
			public string FIELD3
			{
				get {return _FIELD3; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.FIELD3], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: FIELD3\nValue: " + value + "\n");
					if (_FIELD3 != value || _IsNull[ColIdx.FIELD3])
					{
						_FIELD3 = value;
						_IsNull[ColIdx.FIELD3] = false;
						_IsModified[ColIdx.FIELD3] = true;
					}
				}
			}


			private string _FIELD4 = "";
			public string FIELD4
			{
				get {return _FIELD4; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.FIELD4], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: FIELD4\nValue: " + value + "\n");
					if (_FIELD4 != value || _IsNull[ColIdx.FIELD4])
					{
						_FIELD4 = value;
						_IsNull[ColIdx.FIELD4] = false;
						_IsModified[ColIdx.FIELD4] = true;
					}
				}
			}


			private string _FIELD5 = "";
			public string FIELD5
			{
				get {return _FIELD5; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.FIELD5], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: FIELD5\nValue: " + value + "\n");
					if (_FIELD5 != value || _IsNull[ColIdx.FIELD5])
					{
						_FIELD5 = value;
						_IsNull[ColIdx.FIELD5] = false;
						_IsModified[ColIdx.FIELD5] = true;
					}
				}
			}


			private string _FIELD6 = "";
			public string FIELD6
			{
				get {return _FIELD6; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.FIELD6], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: FIELD6\nValue: " + value + "\n");
					if (_FIELD6 != value || _IsNull[ColIdx.FIELD6])
					{
						_FIELD6 = value;
						_IsNull[ColIdx.FIELD6] = false;
						_IsModified[ColIdx.FIELD6] = true;
					}
				}
			}


			private int _OUTPUTTYPE = 0;
			public int OUTPUTTYPE
			{
				get {return _OUTPUTTYPE; }
				set 
				{ 
					if (_OUTPUTTYPE != value || _IsNull[ColIdx.OUTPUTTYPE])
					{
						_OUTPUTTYPE = value;
						_IsNull[ColIdx.OUTPUTTYPE] = false;
						_IsModified[ColIdx.OUTPUTTYPE] = true;
					}
				}
			}


			private string _DEPLOYSUPPORTFILES = "";
			public string DEPLOYSUPPORTFILES
			{
				get {return _DEPLOYSUPPORTFILES; }
				set 
				{ 
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.DEPLOYSUPPORTFILES], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: DEPLOYSUPPORTFILES\nValue: " + value + "\n");
					if (_DEPLOYSUPPORTFILES != value || _IsNull[ColIdx.DEPLOYSUPPORTFILES])
					{
						_DEPLOYSUPPORTFILES = value;
						_IsNull[ColIdx.DEPLOYSUPPORTFILES] = false;
						_IsModified[ColIdx.DEPLOYSUPPORTFILES] = true;
					}
				}
			}


			private string _EXTENSION = "";
			public string EXTENSION
			{
				get {return _EXTENSION; }
				set 
				{ 
					// The limit for this column is 10 characters.
					Torrerix.Core.exception.e.IfTrue(value.Length > FieldSize[(int)ColIdx.EXTENSION], "Value exceeds maximum length.\nReader: DEPLOY\nColumn: EXTENSION\nValue: " + value + "\n");
					if (_EXTENSION != value || _IsNull[ColIdx.EXTENSION])
					{
						_EXTENSION = value;
						_IsNull[ColIdx.EXTENSION] = false;
						_IsModified[ColIdx.EXTENSION] = true;
					}
				}
			}


			/// <summary>
			/// Puts a column back to its default, 0 or "", and is called by ColBitArray when the
			/// column is flagged null so the getter never exposes a stale value.
			/// </summary>
			protected void Reset(DEPLOYBase.ColIdx aColIdx)
			{
				switch (aColIdx)
				{
					case ColIdx.DEPLOY_ID: {_DEPLOY_ID = 0; break;}
					case ColIdx.DEPLOY_TYPE: {_DEPLOY_TYPE = 0; break;}
					case ColIdx.PROJECT_ID: {_PROJECT_ID = 0; break;}
					case ColIdx.DESCRIPTION: {_DESCRIPTION = ""; break;}
					case ColIdx.DEPLOY_DEFAULT: {_DEPLOY_DEFAULT = ""; break;}
					case ColIdx.HTTPBASE: {_HTTPBASE = ""; break;}
					case ColIdx.FIELD1: {_FIELD1 = ""; break;}
					case ColIdx.FIELD2: {_FIELD2 = ""; break;}
					case ColIdx.FIELD3: {_FIELD3 = ""; break;}
					case ColIdx.FIELD4: {_FIELD4 = ""; break;}
					case ColIdx.FIELD5: {_FIELD5 = ""; break;}
					case ColIdx.FIELD6: {_FIELD6 = ""; break;}
					case ColIdx.OUTPUTTYPE: {_OUTPUTTYPE = 0; break;}
					case ColIdx.DEPLOYSUPPORTFILES: {_DEPLOYSUPPORTFILES = ""; break;}
					case ColIdx.EXTENSION: {_EXTENSION = ""; break;}
				}
			}


			/// <summary>
			/// Boxed, read-only access by column index, used by AsHashtable for its keys; a null
			/// column returns its default value, not DBNull.
			/// </summary>
			public object this[DEPLOYBase.ColIdx aColIdx]
			{
				get
				{
					switch (aColIdx)
					{
						case ColIdx.DEPLOY_ID: return DEPLOY_ID;
						case ColIdx.DEPLOY_TYPE: return DEPLOY_TYPE;
						case ColIdx.PROJECT_ID: return PROJECT_ID;
						case ColIdx.DESCRIPTION: return DESCRIPTION;
						case ColIdx.DEPLOY_DEFAULT: return DEPLOY_DEFAULT;
						case ColIdx.HTTPBASE: return HTTPBASE;
						case ColIdx.FIELD1: return FIELD1;
						case ColIdx.FIELD2: return FIELD2;
						case ColIdx.FIELD3: return FIELD3;
						case ColIdx.FIELD4: return FIELD4;
						case ColIdx.FIELD5: return FIELD5;
						case ColIdx.FIELD6: return FIELD6;
						case ColIdx.OUTPUTTYPE: return OUTPUTTYPE;
						case ColIdx.DEPLOYSUPPORTFILES: return DEPLOYSUPPORTFILES;
						case ColIdx.EXTENSION: return EXTENSION;
					}
					// Reached only for a number outside the defined ColIdx values; the return
					// after it only satisfies the compiler's need for a value on every path.
					Torrerix.Core.exception.e.Throw("Unknown column.");
					return null;
				}
			}

		
			/// <summary>
			/// Per-column flag set over the bit storage of the base BoolArray, indexed by ColIdx.
			/// </summary>
			public class ColBitArray : Torrerix.Core.BoolArray
			{
				/// <summary>
				/// Owning Row for the null set; null for the modified set, which switches off the
				/// side effects in the setter.
				/// </summary>
				private DEPLOYBase.Row r;
				public ColBitArray(DEPLOYBase.Row aRow, int aSize) : base(aSize)
				{
					r = aRow;
				}


				/// <summary>
				/// The getter reads the bit directly; the setter does work only when the bit
				/// actually changes, so repeated assignments of the same flag have no effect.
				/// </summary>
				public bool this[DEPLOYBase.ColIdx aCol]
				{
					get
					{
						return _BitArray[(int)aCol];
					}

					set 
					{
						if (_BitArray[(int)aCol] != value)
						{
							if (r != null)
							{
								// Setting a column to null first resets its field to the default
								// and then marks it modified, so a later Insert or Update sends an
								// explicit null for that column.
								if (value == true) r.Reset(aCol);
								r.IsModified[aCol] = true;
							}
							// The bit is written last, after the owner's field and modified flag
							// have been updated.
							_BitArray[(int)aCol] = value;
						}
					}
				}
			}
		}
	} // DEPLOYBase
}  // namespace ADOPlusGen
