/*
 * Defines an exception type and a nested factory that builds it by type rather than by a direct
 * constructor call. Touching either type first runs the static constructor of
 * IdAuthenticationDigest, so that unit's static setup is done before any instance exists. The
 * factory's single shared instance is created in its own static constructor.
 */
using global::Elrevia.Delphi;
using global::Solbevio.Sockets.Units;

namespace Solbevio.Sockets
{
	[global::Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdAuthenticationDigest")]
	public partial class EIdInvalidAlgorithm : EIdException
	{
		static EIdInvalidAlgorithm()
		{
			// Forces the IdAuthenticationDigest type initializer to run before the first instance
			// or static member of this exception is used.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Solbevio.Sockets.Units.IdAuthenticationDigest).TypeHandle);
		}

		public EIdInvalidAlgorithm(string AMsg) : base(AMsg)
		{
		}

		public EIdInvalidAlgorithm()
		{
		}

		public EIdInvalidAlgorithm(string message, global::System.Exception innerException) : base(message, innerException)
		{
		}

		[global::System.CLSCompliant(false)]
		[global::System.Runtime.InteropServices.ComVisible(false)]
		public class ol : EIdException.cs
		{
			/// <summary>
			/// Single shared instance, assigned once by the static constructor below.
			/// </summary>
			public static global::Solbevio.Sockets.EIdInvalidAlgorithm.ol bpa;

			public ol()
			{
				// Records which concrete type this factory produces.
				FInstanceTypeHandle = typeof(global::Solbevio.Sockets.EIdInvalidAlgorithm).TypeHandle;
				FClassParent = EIdException.cs.bdm;
			}

			static ol()
			{
				bpa = new global::Solbevio.Sockets.EIdInvalidAlgorithm.ol();
				// Also runs the outer exception's static constructor, which in turn triggers
				// IdAuthenticationDigest's.
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Solbevio.Sockets.EIdInvalidAlgorithm).TypeHandle);
			}

			/// <summary>
			/// Each Create overload mirrors the outer constructor with the same parameters and
			/// returns the new exception typed as object.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new global::Solbevio.Sockets.EIdInvalidAlgorithm(AMsg);
				return result;
			}

			public override object Create()
			{
				object result = new global::Solbevio.Sockets.EIdInvalidAlgorithm();
				return result;
			}

			public override object Create(string message, global::System.Exception innerException)
			{
				object result = new global::Solbevio.Sockets.EIdInvalidAlgorithm(message, innerException);
				return result;
			}
		}
	}
}
