/*
 * Fills one DOCITEM row from the reader's current record. It takes eleven columns at ordinals 0 to
 * 10 and keeps a null flag per column in _IsNull.
 */
namespace ADOPlusGen
{
	public partial class DOCITEMBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
				// The (int) casts unbox, so each ordinal must hold exactly a boxed Int32. A wider
				// integer type, or a FieldList in another order, makes the cast throw
				// InvalidCastException.
				_IsNull[ColIdx.DOCITEM_ID] = pReader.IsDBNull(0);
				if (_IsNull[ColIdx.DOCITEM_ID] == false)
					DOCITEM_ID = (int)pReader[0];

				_IsNull[ColIdx.DOC_ID] = pReader.IsDBNull(1);
				if (_IsNull[ColIdx.DOC_ID] == false)
					DOC_ID = (int)pReader[1];

				_IsNull[ColIdx.TEMPLATE] = pReader.IsDBNull(2);
				if (_IsNull[ColIdx.TEMPLATE] == false)
					TEMPLATE = (int)pReader[2];

				_IsNull[ColIdx.TITLE] = pReader.IsDBNull(3);
				if (_IsNull[ColIdx.TITLE] == false)
					TITLE = (string)pReader[3];

				_IsNull[ColIdx.CREATED] = pReader.IsDBNull(4);
				if (_IsNull[ColIdx.CREATED] == false)
					CREATED = (System.DateTime)pReader[4];

				// In this table MODIFIED is a timestamp read as DateTime, unlike the short
				// MODIFIED of DEPLOYEDDOC and ModifiedDoc.
				_IsNull[ColIdx.MODIFIED] = pReader.IsDBNull(5);
				if (_IsNull[ColIdx.MODIFIED] == false)
					MODIFIED = (System.DateTime)pReader[5];

				_IsNull[ColIdx.DATASIZE] = pReader.IsDBNull(6);
				if (_IsNull[ColIdx.DATASIZE] == false)
					DATASIZE = (int)pReader[6];

				_IsNull[ColIdx.LOCKEDBY] = pReader.IsDBNull(7);
				if (_IsNull[ColIdx.LOCKEDBY] == false)
					LOCKEDBY = (int)pReader[7];

				_IsNull[ColIdx.LANGUAGE] = pReader.IsDBNull(8);
				if (_IsNull[ColIdx.LANGUAGE] == false)
					LANGUAGE = (int)pReader[8];

				// ISINSYNC is a text column. A NULL only sets its flag and leaves ISINSYNC
				// untouched.
				_IsNull[ColIdx.ISINSYNC] = pReader.IsDBNull(9);
				if (_IsNull[ColIdx.ISINSYNC] == false)
					ISINSYNC = (string)pReader[9];

				_IsNull[ColIdx.SUMMARY] = pReader.IsDBNull(10);
				if (_IsNull[ColIdx.SUMMARY] == false)
					SUMMARY = (string)pReader[10];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
