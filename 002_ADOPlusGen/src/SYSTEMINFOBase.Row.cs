namespace ADOPlusGen
{
	public partial class SYSTEMINFOBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				_IsNull[ColIdx.SYSTEMINFO_ID] = pReader.IsDBNull(0);
				if (_IsNull[ColIdx.SYSTEMINFO_ID] == false)
					SYSTEMINFO_ID = (int)pReader[0];

				_IsNull[ColIdx.SYSTEMVER] = pReader.IsDBNull(1);
				if (_IsNull[ColIdx.SYSTEMVER] == false)
					SYSTEMVER = (int)pReader[1];

				_IsNull[ColIdx.BUILDVERSION] = pReader.IsDBNull(2);
				if (_IsNull[ColIdx.BUILDVERSION] == false)
					BUILDVERSION = (string)pReader[2];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
