namespace ADOPlusGen
{
	public partial class DEPLOYEDDOCBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				_IsNull[ColIdx.DEPLOYEDDOC_ID] = pReader.IsDBNull(0);
				if (_IsNull[ColIdx.DEPLOYEDDOC_ID] == false)
					DEPLOYEDDOC_ID = (int)pReader[0];

				_IsNull[ColIdx.DOC_ID] = pReader.IsDBNull(1);
				if (_IsNull[ColIdx.DOC_ID] == false)
					DOC_ID = (int)pReader[1];

				_IsNull[ColIdx.DEPLOY_ID] = pReader.IsDBNull(2);
				if (_IsNull[ColIdx.DEPLOY_ID] == false)
					DEPLOY_ID = (int)pReader[2];

				_IsNull[ColIdx.MODIFIED] = pReader.IsDBNull(3);
				if (_IsNull[ColIdx.MODIFIED] == false)
					MODIFIED = (short)pReader[3];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
