/*
 * Sets _Where filters for DocItemDetailBase rows by document, by document and language, or by
 * project through a subquery on DOC.
 */
#pragma warning disable 1591

namespace ADOPlusGen
{
	using ADOPlus;
	
	public class DocItemDetailQry : DocItemDetailBase {
		
		public DocItemDetailQry(DBConnection aConnection) : 
				base(aConnection) {
		}
		
		public void SelectDocItem(int aDocID, int aLanguageID) {
			this.Close();
			this._Where = ("DOC_ID = " 
						+ (aDocID + " AND LANGUAGE = " 
						+ (aLanguageID + "")));
		}
		
		public void SelectDocItem(int aDocID) {
			this.Close();
			this._Where = ("DOC_ID = " 
						+ (aDocID + ""));
		}
		
		public void SelectProject(int aProjectID) {
			this.Close();
			// For example, project 4 gives DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = 4 ).
			this._Where = ("DOC_ID IN ( SELECT DOC_ID FROM DOC WHERE PROJECT = " 
						+ (aProjectID + " )"));
		}
	}
}

#pragma warning restore 1591
