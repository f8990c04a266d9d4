namespace ADOPlusGen
{
	public partial class SESSIONBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				_IsNull[ColIdx.SESSION_ID] = pReader.IsDBNull(0);
				if (_IsNull[ColIdx.SESSION_ID] == false)
					SESSION_ID = (string)pReader[0];

				_IsNull[ColIdx.USER_ID] = pReader.IsDBNull(1);
				if (_IsNull[ColIdx.USER_ID] == false)
					USER_ID = (int)pReader[1];

				_IsNull[ColIdx.EXPIRES] = pReader.IsDBNull(2);
				if (_IsNull[ColIdx.EXPIRES] == false)
					EXPIRES = (System.DateTime)pReader[2];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
