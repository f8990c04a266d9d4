/*
 * Builds _Where filters for DOCBase queries by document, folder or project, and none of these
 * methods runs the query. Except for the ordered folder method, each one also keeps or drops
 * documents listed in DEPLOYEDDOC for a deploy ID.
 */
#pragma warning disable 1591

namespace ADOPlusGen
{
	using ADOPlus;
	
	public class DOCTbl : DOCBase {
		
		public DOCTbl(DBConnection aConnection) : 
				base(aConnection) {
		}
		
		public void SelectByDocID(int aDocID, int aDeployID, bool ANot) {
			this.Close();
			// ANot false keeps rows deployed under aDeployID, and true keeps the rest. For
			// example, (7, 3, true) gives DOC_ID = 7 AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM
			// DEPLOYEDDOC WHERE DEPLOY_ID = 3 )).
			if ((ANot == false)) {
				this._Where = ("DOC_ID = " 
								+ (aDocID + (" AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
			else {
				this._Where = ("DOC_ID = " 
								+ (aDocID + (" AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
		}
		
		public void SelectFolderOrderByOrder(int aFolderID) {
			this.Close();
			this._Where = ("FOLDER = " 
						+ (aFolderID + ""));
			// Sorts by INDEXVALUE; the other methods here do not set _Order.
			this._Order = "INDEXVALUE";
		}
		
		public void SelectFolder(int aFolderID, int aDeployID, bool ANot) {
			this.Close();
			// Uses the same IN or NOT IN choice as SelectByDocID, keyed on FOLDER.
			if ((ANot == false)) {
				this._Where = ("FOLDER = " 
								+ (aFolderID + (" AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
			else {
				this._Where = ("FOLDER = " 
								+ (aFolderID + (" AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
		}
		
		public void SelectProject(int aProjectID, int aDeployID, bool ANot) {
			this.Close();
			if ((ANot == false)) {
				this._Where = ("PROJECT = " 
								+ (aProjectID + (" AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
			else {
				this._Where = ("PROJECT = " 
								+ (aProjectID + (" AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
		}
	}
}

#pragma warning restore 1591
