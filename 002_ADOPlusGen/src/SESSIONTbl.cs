/*
 * Constructs SESSIONBase over a connection; no selection methods are added here.
 */
#pragma warning disable 1591

namespace ADOPlusGen
{
	using ADOPlus;
	
	public class SESSIONTbl : SESSIONBase {
		
		public SESSIONTbl(DBConnection aConnection) : 
				base(aConnection) {
		}
	}
}

#pragma warning restore 1591
