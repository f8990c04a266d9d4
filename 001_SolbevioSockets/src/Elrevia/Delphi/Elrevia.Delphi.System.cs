/*
 * Defines an attribute, usable only on classes, that records a Type, together with a nested
 * metaclass that can build such attributes at run time. The metaclass's static constructor runs
 * the attribute's static constructor, which in turn runs the one for Elrevia.Delphi.Units.System.
 * Touching either type therefore initialises that unit first.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using System.IO.Compression;





using Microsoft.Win32;






namespace Elrevia.Delphi
{
  using System;
using Elrevia.Delphi.Units;







  [AttributeUsage( AttributeTargets.Class )]
  [TUnitName( "Elrevia.Delphi.System" )]
  public class TClassRefAttribute : Attribute
  {
    [CLSCompliant( false )]
    [ComVisible( false )]
    public class TClassRefAttributeClass : TClass
    {
      /// <summary>
      /// Stores the attribute's type handle in the inherited FInstanceTypeHandle, tying this
      /// metaclass to the type it creates.
      /// </summary>
      public TClassRefAttributeClass()
      { FInstanceTypeHandle = typeof( TClassRefAttribute ).TypeHandle;




      }

      public virtual object Create( Type AInstanceType ) { return new TClassRefAttribute( AInstanceType ); }

      static TClassRefAttributeClass()
      { RuntimeHelpers.RunClassConstructor( typeof( TClassRefAttribute ).TypeHandle ); }

      public static TClassRefAttribute.TClassRefAttributeClass Instance = new TClassRefAttribute.TClassRefAttributeClass();
    }


    [BrowsableAttribute( false )]
    public Type InstanceType
    { get { return FInstanceType; }
    }

    /// <summary>
    /// Set only by the constructor and exposed read-only, so the recorded type is fixed for the
    /// attribute's lifetime.
    /// </summary>
    Type FInstanceType;

    public TClassRefAttribute( Type AInstanceType )
    { FInstanceType = AInstanceType;
    }


    /// <summary>
    /// Runs the static constructor of Elrevia.Delphi.Units.System before this attribute is first
    /// used.
    /// </summary>
    static TClassRefAttribute()
    { RuntimeHelpers.RunClassConstructor( typeof( Elrevia.Delphi.Units.System ).TypeHandle ); }
  }
}
