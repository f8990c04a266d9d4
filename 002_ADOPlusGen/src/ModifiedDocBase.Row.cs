/*
 * Fills one ModifiedDoc row from the reader's current record. It reads fifteen columns at ordinals
 * 0 to 14, sets a null flag per column in _IsNull, and assigns a value only where the column is
 * not NULL. Its first eleven ordinals match DocDetail's; ALWAYSDEPLOY, MODIFIED, DEPLOY_ID and
 * STYLESHEET follow.
 */
namespace ADOPlusGen
{
	public partial class ModifiedDocBase
	{
		public partial class Row
		{
			/// <summary>
			/// Copies one row by its ordinal in FieldList, which must follow ColIdx.
			/// </summary>
			public Row(FirebirdSql.Data.FirebirdClient.FbDataReader pReader) : this()
			{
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

				// ISHIDDEN is read as text, not as a bool.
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

				// MODIFIED is unboxed to short, so the column must arrive as a boxed Int16, such
				// as a SMALLINT. An INTEGER column would throw InvalidCastException here.
				_IsNull[ColIdx.MODIFIED] = pReader.IsDBNull(12);
				if (_IsNull[ColIdx.MODIFIED] == false)
					MODIFIED = (short)pReader[12];

				// A NULL DEPLOY_ID sets only its flag. Code reading the field must check _IsNull
				// to tell a NULL from whatever value the field already held.
				_IsNull[ColIdx.DEPLOY_ID] = pReader.IsDBNull(13);
				if (_IsNull[ColIdx.DEPLOY_ID] == false)
					DEPLOY_ID = (int)pReader[13];

				// STYLESHEET is the last ordinal, 14. FieldList, ColIdx and this constructor must
				// grow together if a column is added.
				_IsNull[ColIdx.STYLESHEET] = pReader.IsDBNull(14);
				if (_IsNull[ColIdx.STYLESHEET] == false)
					STYLESHEET = (int)pReader[14];

				// A freshly read row starts unmodified.
				_IsModified.Reset(false);
			}
		}
	}
}
