/*
 * Concrete DEVELOPERBase subclass that passes its connection through unchanged.
 */
using ADOPlus;

namespace ADOPlusGen {
  public class DEVELOPERTbl : DEVELOPERBase {
    public DEVELOPERTbl( DBConnection aConnection ) : base( aConnection ) {}
  }
}
