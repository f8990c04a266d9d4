/*
 * Defines an exception type, tagged with the IdSASLOTP unit name, plus a nested metaclass that
 * builds instances through a shared class-reference object instead of a direct constructor call.
 * Both static constructors force the IdSASLOTP unit class to initialize first. The metaclass keeps
 * a single shared instance in FAsClass, records the exception's type handle, and points to its
 * parent metaclass so the chain reaches EIdException.
 */
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdSASLOTP")]
	public class EIdOTPSASLException : EIdException
	{
		static EIdOTPSASLException()
		{
			// Running the unit's class constructor here sets up its static state before any
			// instance of this exception is made.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Solbevio.Sockets.Units.IdSASLOTP).TypeHandle);
		}

		public EIdOTPSASLException(string AMsg) : base(AMsg)
		{
		}

		public EIdOTPSASLException() : base()
		{
		}

		public EIdOTPSASLException(string message, global::System.Exception innerException) : base(message, innerException)
		{
		}

		[global::System.CLSCompliantAttribute(false)]
		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaClass : EIdException.MetaClass
		{
			/// <summary>
			/// Shared metaclass instance, assigned once in the static constructor below.
			/// </summary>
			public static global::Solbevio.Sockets.EIdOTPSASLException.MetaClass FAsClass;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(EIdOTPSASLException).TypeHandle;
				// Links this metaclass to the parent's shared instance, forming the chain upward.
				FClassParent = EIdException.MetaClass.FAsClass;
			}

			static MetaClass()
			{
				// The singleton is stored before the exception type's static setup is forced,
				// which in turn loads the unit.
				MetaClass.FAsClass = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdOTPSASLException).TypeHandle);
			}

			/// <summary>
			/// One overload per constructor; each returns a new instance
			/// typed as object.
			/// </summary>
			public override object Create(string AMsg)
			{
				object Result = new EIdOTPSASLException(AMsg);
				return Result;
			}

			public override object Create()
			{
				object Result = new EIdOTPSASLException();
				return Result;
			}

			public override object Create(string message, global::System.Exception innerException)
			{
				object Result = new EIdOTPSASLException(message, innerException);
				return Result;
			}
		}
	}
}
