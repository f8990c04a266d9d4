/*
 * Defines EIdSASLMechNeeded, a subtype of EIdSASLException, and its nested factory class xd, which
 * extends EIdSASLException.xe. Constructing xd first runs the xe constructor, which sets the
 * fields for EIdSASLException; the xd constructor then overwrites them. Its static constructor
 * creates the shared instance bxp and forces the exception's static constructor, which initializes
 * the IdSASLCollection unit.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
  [Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdSASLCollection")]
	public class EIdSASLMechNeeded : EIdSASLException
	{
    [ComVisible(false), CLSCompliant(false)]
    public class xd : EIdSASLException.xe
    {
      public static EIdSASLMechNeeded.xd bxp;
      
      public xd() : base()
      {
        // This replaces the EIdSASLException handle that the base xe() constructor had just
        // stored.
        FInstanceTypeHandle = typeof(EIdSASLMechNeeded).TypeHandle;
        // Reading bxq triggers xe's static constructor if it has not run yet, so the parent link
        // points to that shared instance.
        FClassParent = EIdSASLException.xe.bxq;

      }

      static xd()
      {
        bxp = new EIdSASLMechNeeded.xd();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSASLMechNeeded).TypeHandle);
      }

      /// <summary>
      /// Each override builds an EIdSASLMechNeeded instead of the base type, so a caller holding xd
      /// as an xe gets the subtype.
      /// </summary>
      public override Object Create(String AMsg)
      {
        Object c;
        c = new EIdSASLMechNeeded(AMsg);
        return c;
      }

      public override Object Create()
      {
        Object c;
        c = new EIdSASLMechNeeded();
        return c;
      }

      public override Object Create(String message, System.Exception innerException)
      {
        Object c;
        c = new EIdSASLMechNeeded(message, innerException);
        return c;
      }
    }

		static EIdSASLMechNeeded()
		{
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdSASLCollection).TypeHandle);
		}

		public EIdSASLMechNeeded(String AMsg) : base(AMsg)
		{
		}

		public EIdSASLMechNeeded() : base()
		{
		}

		public EIdSASLMechNeeded(String message, System.Exception innerException) : base(message, innerException) 
		{
    }
	}
}
