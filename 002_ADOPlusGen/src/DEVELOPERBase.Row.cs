/*
 * Builds one DEVELOPER row from the current record of an open FbDataReader. It copies nine
 * columns, ordinals 0 to 8, and records for each one whether it was NULL.
 */
namespace ADOPlusGen
{
	public partial class DEVELOPERBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				// Each column sets its null flag first and assigns the value only when the flag is
				// false. A NULL column therefore leaves its field as the parameterless constructor
				// left it.
				_IsNull[ColIdx.DEVELOPER_ID] = pReader.IsDBNull(0);
				if (_IsNull[ColIdx.DEVELOPER_ID] == false)
					DEVELOPER_ID = (int)pReader[0];

				_IsNull[ColIdx.NAME] = pReader.IsDBNull(1);
				if (_IsNull[ColIdx.NAME] == false)
					NAME = (string)pReader[1];

				_IsNull[ColIdx.DESCRIPTION] = pReader.IsDBNull(2);
				if (_IsNull[ColIdx.DESCRIPTION] == false)
					DESCRIPTION = (string)pReader[2];

				_IsNull[ColIdx.USERNAME] = pReader.IsDBNull(3);
				if (_IsNull[ColIdx.USERNAME] == false)
					USERNAME = (string)pReader[3];

				_IsNull[ColIdx.USERPASS] = pReader.IsDBNull(4);
				if (_IsNull[ColIdx.USERPASS] == false)
					USERPASS = (string)pReader[4];

				_IsNull[ColIdx.EMAIL] = pReader.IsDBNull(5);
				if (_IsNull[ColIdx.EMAIL] == false)
					EMAIL = (string)pReader[5];

				// ISDBADMIN and ISACTIVE are read as strings, not bools. The (string) cast throws
				// InvalidCastException if the column does not come back as text.
				_IsNull[ColIdx.ISDBADMIN] = pReader.IsDBNull(6);
				if (_IsNull[ColIdx.ISDBADMIN] == false)
					ISDBADMIN = (string)pReader[6];

				_IsNull[ColIdx.ISACTIVE] = pReader.IsDBNull(7);
				if (_IsNull[ColIdx.ISACTIVE] == false)
					ISACTIVE = (string)pReader[7];

				_IsNull[ColIdx.CREATED] = pReader.IsDBNull(8);
				if (_IsNull[ColIdx.CREATED] == false)
					CREATED = (System.DateTime)pReader[8];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
