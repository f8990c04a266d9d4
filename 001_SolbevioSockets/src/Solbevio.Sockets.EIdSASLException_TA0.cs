/*
 * Defines an exception type and a nested factory class, xe, whose three Create overloads build it
 * through the matching constructors and return it as Object. The static constructor of xe creates
 * the single shared instance bxq. It then forces EIdSASLException's own static constructor to run,
 * which first runs the type initializer of Solbevio.Sockets.Units.IdSASLCollection.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Solbevio.Sockets
{
  [Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdSASLCollection")]
	public class EIdSASLException : EIdException
	{
    [ComVisible(false), CLSCompliant(false)]
    public class xe : EIdException.cs
    {
      public static EIdSASLException.xe bxq;
      
      public xe() : base()
      {
        FInstanceTypeHandle = typeof(EIdSASLException).TypeHandle;
        // Reading this static field of EIdException.cs makes that class's static initialization
        // run before the assignment completes.
        FClassParent = EIdException.cs.bdm;

      }

      static xe()
      {
        bxq = new EIdSASLException.xe();
        // This runs after bxq is assigned, so the bxq reference already exists when the
        // exception's initializer chain runs.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSASLException).TypeHandle);
      }

      public override Object Create(String AMsg)
      {
        Object c;
        c = new EIdSASLException(AMsg);
        return c;
      }

      public override Object Create()
      {
        Object c;
        c = new EIdSASLException();
        return c;
      }

      public override Object Create(String message, System.Exception innerException)
      {
        Object c;
        c = new EIdSASLException(message, innerException);
        return c;
      }
    }

		static EIdSASLException()
		{
      // RunClassConstructor does nothing if that initializer has already run.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdSASLCollection).TypeHandle);
		}

		public EIdSASLException(String AMsg) : base(AMsg)
		{
		}

		public EIdSASLException() : base()
		{
		}

		public EIdSASLException(String message, System.Exception innerException) : base(message, innerException) 
		{
    }
	}
}
