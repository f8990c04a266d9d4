/*
 * Table class over DEPLOYBase that can restrict its rows to one PROJECT_ID value.
 */
using ADOPlus;

namespace ADOPlusGen {
  public class DEPLOYTbl : DEPLOYBase {
    public DEPLOYTbl( DBConnection aConnection ) : base( aConnection ) {}

    public void SelectByProjectID( int AProjectID ) {
      Close();
      _Where = "PROJECT_ID = " + AProjectID;
    }
  }
}
