/*
 * Defines an exception type tagged with the IdSASLUserPass unit name, plus a nested metaclass
 * object xi whose three Create overloads mirror its three constructors. The static constructors of
 * both types force class initialization of the unit and of each other, so the unit is set up
 * before either type is used.
 */
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Classes;

namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdSASLUserPass")]
	public class EIdUserPassProviderUnassigned : EIdException
	{
		#region Class constructor
		static EIdUserPassProviderUnassigned()
		{
			// Forces the unit's class constructor to run before this exception type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdSASLUserPass).TypeHandle);
		}
	
		#endregion
		#region Constructors
		public EIdUserPassProviderUnassigned(string AMsg) : base(AMsg)
		{
		}
	
		public EIdUserPassProviderUnassigned() : base()
		{
		}
	
		public EIdUserPassProviderUnassigned(string message, Exception innerException) : base(message, innerException)
		{
		}
	
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class xi : EIdException.cs
		{
			public static EIdUserPassProviderUnassigned.xi bxu;
			public xi() : base()
			{
				// Records the type this metaclass creates and links it to the parent metaclass
				// instance.
				FInstanceTypeHandle = typeof(EIdUserPassProviderUnassigned).TypeHandle;
				FClassParent = EIdException.cs.bdm;
			}

			static xi()
			{
				// Builds the shared instance before triggering the exception type's static
				// constructor.
				bxu = new EIdUserPassProviderUnassigned.xi();
				RuntimeHelpers.RunClassConstructor(typeof(EIdUserPassProviderUnassigned).TypeHandle);
			}

			/// <summary>
			/// Returns the new exception as object, so callers holding only the metaclass can
			/// construct it.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result;
				result = new EIdUserPassProviderUnassigned(AMsg);
				return result;
			}

			public override object Create()
			{
				object result;
				result = new EIdUserPassProviderUnassigned();
				return result;
			}

			public override object Create(string message, Exception innerException)
			{
				object result;
				result = new EIdUserPassProviderUnassigned(message, innerException);
				return result;
			}
		}

		#endregion
	}
}
