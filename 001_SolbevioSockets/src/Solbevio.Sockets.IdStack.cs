/*
 * Defines a socket error exception that carries a numeric error code besides its message, along
 * with a metaclass that creates instances through overridable Create and CreateError methods. The
 * metaclass names EIdException's metaclass as its parent and exposes a shared Instance. MetaClass
 * is a thin subclass that returns that same Instance. Static constructors chain, so initialising
 * the metaclass runs EIdSocketError's class constructor, which runs the one for the IdStack unit.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.Net.Sockets;

namespace Solbevio.Sockets
{
  using Elrevia.Delphi;
  using Solbevio.Sockets.Units;


  [ TUnitName( "Solbevio.Sockets.IdStack" ) ]
  public class EIdSocketError : EIdException
  {
    [ CLSCompliant( false ) ]
    [ ComVisible( false ) ]
    public class EIdSocketErrorClass : EIdException.EIdExceptionClass
    { public static new EIdSocketError.EIdSocketErrorClass Instance = new EIdSocketError.EIdSocketErrorClass();


      public EIdSocketErrorClass()
      { FInstanceTypeHandle = typeof( EIdSocketError ).TypeHandle;
        // Links to the parent metaclass so that the metaclass chain mirrors EIdSocketError
        // deriving from EIdException.
        FClassParent = EIdException.EIdExceptionClass.Instance;



      }

      public override object Create() { return new EIdSocketError(); }

      public override object Create( String AMsg ) { return new EIdSocketError( AMsg ); }

      public override object Create( string message, Exception innerException ) { return new EIdSocketError( message, innerException ); }

      /// <summary>
      /// Forwards to the error-code constructor; of its three arguments, only AErr and AMsg end up
      /// stored in the exception.
      /// </summary>
      public virtual object CreateError( [ In ] int AErr, [ In ] string AMsg, [ In ][ DefaultParameterValue( default( TIdRaiseMode ) ) ] TIdRaiseMode ADoRaise ) { return new EIdSocketError( AErr, AMsg, ADoRaise ); }

      static EIdSocketErrorClass()
      {
        RuntimeHelpers.RunClassConstructor( typeof( EIdSocketError ).TypeHandle );
      }
    }

    /// <summary>
    /// The metaclass EIdSocketErrorClass under the name Solbevio.Sockets.MetaClasses.cs gives it.
    /// </summary>
    [ CLSCompliant( false ) ]
    [ ComVisible( false ) ]
    public new class MetaClass : EIdSocketErrorClass
    { public static new EIdSocketErrorClass Instance => EIdSocketErrorClass.Instance;
    }


    /// <summary>
    /// Holds the code passed to CreateError; it stays 0 for exceptions built by the other
    /// constructors.
    /// </summary>
    internal int FLastError;

    [ BrowsableAttribute( false ) ]
    public int LastError
    { get { return FLastError; }
    }

    static EIdSocketError()
    { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( Solbevio.Sockets.Units.IdStack ).TypeHandle ); }

    public EIdSocketError( string AMsg ) : base( AMsg )
    {
    }

    [ TIdentifier( "CreateError" ) ]
    public EIdSocketError( [ In ] int AErr, [ In ] string AMsg, [ In ][ DefaultParameterValue( default( TIdRaiseMode ) ) ] TIdRaiseMode ADoRaise ) : base( AMsg )
    { FLastError = AErr;

    }

    public EIdSocketError()
    {
    }

    public EIdSocketError( string message, System.Exception innerException ) : base( message, innerException )
    {
    }
  }
}
