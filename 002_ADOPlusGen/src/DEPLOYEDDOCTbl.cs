/*
 * Concrete DEPLOYEDDOCBase subclass that passes its connection through unchanged.
 */
using ADOPlus;

namespace ADOPlusGen {
  public class DEPLOYEDDOCTbl : DEPLOYEDDOCBase {
    public DEPLOYEDDOCTbl( DBConnection aConnection ) : base( aConnection ) {}
  }
}
