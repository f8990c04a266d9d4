/*
 * Defines an exception type for range errors and a nested factory, ik, whose Create overloads
 * build one from a message, from nothing, or from a message and inner exception. Static
 * constructors force other class constructors to run first, so that setup is done before either
 * type is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;

using Solbevio.Sockets.Units;



namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdException")]
	public class EIdRangeException : EIdException
	{

		/// <summary>
		/// Runs the IdException unit's class constructor, so that unit's initialization finishes
		/// before this exception is first used.
		/// </summary>
		static EIdRangeException()
		{
			//initialization section
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdException).TypeHandle);
		}

		public EIdRangeException(string AMsg) : base(AMsg)
		{
		}

		public EIdRangeException() : base()
		{
		}

		public EIdRangeException(string message, Exception innerException) : base(message, innerException)
		{
		}

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class ik : EIdException.cs
		{
			public static ik bjb;
			public ik() : base()
			{
				// Ties this factory to EIdRangeException, the type its Create methods return.
				FInstanceTypeHandle = typeof(EIdRangeException).TypeHandle;
				FClassParent = EIdException.cs.bdm;
			}

			static ik()
			{
				//Initialization Section
				bjb = new ik();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdRangeException).TypeHandle);
			}

			override public object Create(string AMsg)
			{
				// Typed as object to match the overridden signature, so callers must cast.
				object result = new EIdRangeException(AMsg);
				return result;
			}

			override public object Create()
			{
				object result = new EIdRangeException();
				return result;
			}

			override public object Create(string message, Exception innerException)
			{
				object result = new EIdRangeException(message, innerException);
				return result;
			}
		}
	}
}
