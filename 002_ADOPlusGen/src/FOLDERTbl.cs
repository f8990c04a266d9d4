/*
 * Sets _Where on FOLDERBase queries to pick folders with a given parent folder or project; these
 * methods do not run the query.
 */
#pragma warning disable 1591

namespace ADOPlusGen
{
	using ADOPlus;
	
	public class FOLDERTbl : FOLDERBase {
		
		public FOLDERTbl(DBConnection aConnection) : 
				base(aConnection) {
		}
		
		public void SelectParentFolder(int aParentFolderID) {
			this.Close();
			this._Where = ("PARENTFOLDER = " 
						+ (aParentFolderID + ""));
		}
		
		public void SelectProject(int aProjectID) {
			this.Close();
			this._Where = ("PROJECT = " 
						+ (aProjectID + ""));
		}
	}
}

#pragma warning restore 1591
