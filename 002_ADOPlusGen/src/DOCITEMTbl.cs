/*
 * Narrows DOCITEMBase queries by setting the inherited _Where filter to a document, optionally
 * also a language.
 */
#pragma warning disable 1591

namespace ADOPlusGen
{
	using ADOPlus;
	
	public class DOCITEMTbl : DOCITEMBase {
		
		public DOCITEMTbl(DBConnection aConnection) : 
				base(aConnection) {
		}
		
		public void SelectDocItem(int aDocID, int aLanguageID) {
			this.Close();
			// For example, (5, 2) gives DOC_ID = 5 AND LANGUAGE = 2.
			this._Where = ("DOC_ID = " 
						+ (aDocID + (" AND LANGUAGE = " 
						+ (aLanguageID + ""))));
		}
		
		public void SelectDocItem(int aDocID) {
			this.Close();
			this._Where = ("DOC_ID = " 
						+ (aDocID + ""));
		}
	}
}

#pragma warning restore 1591
