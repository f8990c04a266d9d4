/*
 * Defines an exception for DNS resolver errors, plus a nested metaclass that builds it from a
 * message, from nothing, or from a message with an inner exception. Static constructors chain:
 * touching the metaclass creates its singleton, then runs the exception's class constructor, which
 * runs the unit's.
 */
namespace Solbevio.Sockets
{
	using Elrevia.Delphi;
	using Solbevio.Sockets.Units;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[TUnitName("Solbevio.Sockets.IdExceptionCore")]
	public class EIdDnsResolverError : EIdException
	{
		static EIdDnsResolverError()
		{
			// Runs the unit's static initialization the first time this type is touched.
			RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdExceptionCore).TypeHandle);
		}

		public EIdDnsResolverError(string AMsg) : base(AMsg)
		{
		}
		public EIdDnsResolverError() : base()
		{
		}
		public EIdDnsResolverError(string message, System.Exception innerException) : base(message, innerException)
		{
		}
		[ComVisible(false), CLSCompliant(false)]
		public class MetaClass : EIdException.cs
		{
			public static EIdDnsResolverError.MetaClass Instance;
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(EIdDnsResolverError).TypeHandle;
				this.FClassParent = EIdException.cs.bdm;
			}
			static MetaClass()
			{
				// The singleton is assigned before the exception's class constructor runs.
				EIdDnsResolverError.MetaClass.Instance = new EIdDnsResolverError.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdDnsResolverError).TypeHandle);
			}
			/// <summary>
			/// Returns object so callers can create this exception through the base metaclass
			/// overrides without naming the type.
			/// </summary>
			public override object Create(string AMsg)
			{
				object NewInstance = new EIdDnsResolverError(AMsg);
				return NewInstance;
			}
			public override object Create()
			{
				object NewInstance = new EIdDnsResolverError();
				return NewInstance;
			}
			public override object Create(string message, System.Exception innerException)
			{
				object NewInstance = new EIdDnsResolverError(message, innerException);
				return NewInstance;
			}
		}
	}
}
