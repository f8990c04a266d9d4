namespace ADOPlusGen
{
	public partial class DEPENDSBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				_IsNull[ColIdx.DEPENDS_ID] = pReader.IsDBNull(0);
				if (_IsNull[ColIdx.DEPENDS_ID] == false)
					DEPENDS_ID = (int)pReader[0];

				_IsNull[ColIdx.DOCITEM_ID] = pReader.IsDBNull(1);
				if (_IsNull[ColIdx.DOCITEM_ID] == false)
					DOCITEM_ID = (int)pReader[1];

				_IsNull[ColIdx.DEPENDS_ON_DOC_ID] = pReader.IsDBNull(2);
				if (_IsNull[ColIdx.DEPENDS_ON_DOC_ID] == false)
					DEPENDS_ON_DOC_ID = (int)pReader[2];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
