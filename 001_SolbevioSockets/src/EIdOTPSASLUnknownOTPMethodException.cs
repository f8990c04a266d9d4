/*
 * Declares a more specific exception that derives from EIdOTPSASLException and mirrors its setup.
 * Its static constructor likewise forces the IdSASLOTP unit class to initialize. The nested
 * metaclass derives from the parent's metaclass, and its FAsClass hides the parent's field, so
 * each level has its own singleton. Its FClassParent points at the EIdOTPSASLException metaclass
 * singleton. Through the overridden Create methods, a caller holding only a parent metaclass
 * reference still gets this subclass.
 */
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdSASLOTP")]
	public class EIdOTPSASLUnknownOTPMethodException : EIdOTPSASLException
	{
		static EIdOTPSASLUnknownOTPMethodException()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Solbevio.Sockets.Units.IdSASLOTP).TypeHandle);
		}

		public EIdOTPSASLUnknownOTPMethodException(string AMsg) : base(AMsg)
		{
		}

		public EIdOTPSASLUnknownOTPMethodException() : base()
		{
		}

		public EIdOTPSASLUnknownOTPMethodException(string message, global::System.Exception innerException) : base(message, innerException)
		{
		}

		[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[global::System.CLSCompliantAttribute(false)]
		public class MetaClass : EIdOTPSASLException.MetaClass
		{
			/// <summary>
			/// Because of new, EIdOTPSASLException.MetaClass.FAsClass and this field are separate;
			/// the one reached depends on the static type used to name it.
			/// </summary>
			public static new global::Solbevio.Sockets.EIdOTPSASLUnknownOTPMethodException.MetaClass FAsClass;

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(EIdOTPSASLUnknownOTPMethodException).TypeHandle;
				// The parent is the EIdOTPSASLException metaclass singleton, one step up the
				// chain.
				FClassParent = EIdOTPSASLException.MetaClass.FAsClass;
			}

			static MetaClass()
			{
				MetaClass.FAsClass = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdOTPSASLUnknownOTPMethodException).TypeHandle);
			}

			/// <summary>
			/// Each override returns the derived exception, typed as object like the base
			/// overloads.
			/// </summary>
			public override object Create(string AMsg)
			{
				object Result = new EIdOTPSASLUnknownOTPMethodException(AMsg);
				return Result;
			}

			public override object Create()
			{
				object Result = new EIdOTPSASLUnknownOTPMethodException();
				return Result;
			}

			public override object Create(string message, global::System.Exception innerException)
			{
				object Result = new EIdOTPSASLUnknownOTPMethodException(message, innerException);
				return Result;
			}
		}
	}
}
