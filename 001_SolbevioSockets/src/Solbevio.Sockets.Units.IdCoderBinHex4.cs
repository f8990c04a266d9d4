/*
 * Declares an exception type, derived from EIdException, plus a nested nx type that creates it
 * without naming it directly. nx stores this exception's type handle and a parent reference taken
 * from EIdException.cs.bdm. Its Create overloads mirror the exception's three constructors. Both
 * static constructors force other type initializers to run first, so the unit's static setup
 * happens before either type is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Runtime;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdCoderBinHex4")]
	public class EIdMissingColon : EIdException
	{
		static EIdMissingColon()
		{
			// Runs the IdCoderBinHex4 unit's static constructor before anything here is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdCoderBinHex4).TypeHandle);
		}
		
		public EIdMissingColon(string AMsg) : base(AMsg)
		{
		}
		
		public EIdMissingColon()
		{
		}
		
		public EIdMissingColon(string message, System.Exception innerException) : base(message, innerException)
		{
		}
		
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class nx : EIdException.cs
		{
			static nx()
			{
				// Chains initialization: this type's initializer runs first, and through it the
				// unit's.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdMissingColon).TypeHandle);
			}
			
			public nx() : base()
			{
				// Tells callers holding only this nx object which concrete type it builds.
				this.FInstanceTypeHandle = typeof(EIdMissingColon).TypeHandle;
				this.FClassParent = EIdException.cs.bdm;
			}
			/// <summary>
			/// bom is the one shared nx instance created when the type initializes.
			/// </summary>
			public static EIdMissingColon.nx bom = new EIdMissingColon.nx();
			/// <summary>
			/// Each Create overload calls the matching exception constructor and returns the result
			/// as object.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = default(object);
				object TempResult;
				TempResult = new EIdMissingColon(AMsg);
				result = TempResult;
				return result;
			}
			
			public override object Create()
			{
				object result = default(object);
				object TempResult;
				TempResult = new EIdMissingColon();
				result = TempResult;
				return result;
			}
			
			public override object Create(string message, System.Exception innerException)
			{
				object result = default(object);
				object TempResult;
				TempResult = new EIdMissingColon(message, innerException);
				result = TempResult;
				return result;
			}
		}
		
	}
}
