/*
 * Concrete DEPENDSBase subclass that passes its connection through unchanged.
 */
using ADOPlus;

namespace ADOPlusGen {
  public class DEPENDSTbl : DEPENDSBase {
    public DEPENDSTbl( DBConnection aConnection ) : base( aConnection ) {}
  }
}
