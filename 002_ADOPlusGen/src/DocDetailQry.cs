/*
 * Filters DocDetailBase rows to one project, to rows whose LANGUAGE equals the document's
 * DEFAULTLANGUAGE, and to documents in or out of a deploy.
 */
#pragma warning disable 1591

namespace ADOPlusGen
{
	using ADOPlus;
	
	public class DocDetailQry : DocDetailBase {
		
		public DocDetailQry(DBConnection aConnection) : 
				base(aConnection) {
		}
		
		public void SelectProject(int aProjectID, int aDeployID, bool ANot) {
			this.Close();
			// ANot false keeps documents listed in DEPLOYEDDOC for aDeployID, and true keeps the
			// rest.
			if ((ANot == false)) {
				this._Where = ("DOC.PROJECT = " 
								+ (aProjectID + (" AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
			else {
				this._Where = ("DOC.PROJECT = " 
								+ (aProjectID + (" AND LANGUAGE = DOC.DEFAULTLANGUAGE AND ( DOC.DOC_ID NOT IN ( SELECT DOC_ID FROM DEPLOYEDDOC WHERE DEPLOY_ID = " 
								+ (aDeployID + " ))"))));
			}
		}
	}
}

#pragma warning restore 1591
