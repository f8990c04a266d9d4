/*
 * Defines two IMAP4 server exception types, the second derived from the first, each paired with a
 * nested class object that stands for the exception type at run time. Each nested class keeps one
 * static instance, records its exception's type handle and its parent class object, and builds new
 * exceptions through three Create overloads that mirror the exception constructors. Static
 * constructors make the unit class and the exception type initialize before either is used.
 */
using System;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdIMAP4Server")]
	public class EIdIMAP4ServerException : EIdException
	{
		/// <summary>
		/// Runs the static constructor of Solbevio.Sockets.Units.IdIMAP4Server before this
		/// exception type is first used.
		/// </summary>
		static EIdIMAP4ServerException() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdIMAP4Server).TypeHandle); }
		public EIdIMAP4ServerException(string AMsg) : base(AMsg) {}
		public EIdIMAP4ServerException() {}
		public EIdIMAP4ServerException(string message, Exception innerException) : base(message, innerException) {}
		/// <summary>
		/// The nested class is hidden from COM and marked not CLS compliant; its instances describe
		/// the exception type instead of being exceptions.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class ServerExceptionClass : Solbevio.Sockets.EIdException.cs
		{
			public static Solbevio.Sockets.EIdIMAP4ServerException.ServerExceptionClass ServerExceptionClassInstance;
			public ServerExceptionClass() : base()
			{
				FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIMAP4ServerException).TypeHandle;
				// Links this class object to bdm on EIdException.cs, giving the chain
				// ImplicitTLSRequiresSSLClass, then ServerExceptionClass, then bdm.
				FClassParent = Solbevio.Sockets.EIdException.cs.bdm;
			}
			static ServerExceptionClass()
			{
				// The instance is stored before the outer exception type is initialized, so code
				// run by that initialization already sees it set.
				Solbevio.Sockets.EIdIMAP4ServerException.ServerExceptionClass.ServerExceptionClassInstance = new Solbevio.Sockets.EIdIMAP4ServerException.ServerExceptionClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIMAP4ServerException).TypeHandle);
			}
			/// <summary>
			/// Each overload hands back a new EIdIMAP4ServerException typed as object, matching the
			/// base signatures.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new Solbevio.Sockets.EIdIMAP4ServerException(AMsg);
				return result;
			}
			public override object Create()
			{
				object result = new Solbevio.Sockets.EIdIMAP4ServerException();
				return result;
			}
			public override object Create(string message, Exception innerException)
			{
				object result = new Solbevio.Sockets.EIdIMAP4ServerException(message, innerException);
				return result;
			}
		}
	}
}
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitName("Solbevio.Sockets.IdIMAP4Server")]
	public class EIdIMAP4ImplicitTLSRequiresSSL : Solbevio.Sockets.EIdIMAP4ServerException
	{
		/// <summary>
		/// Like the base exception, this initializes the unit class first.
		/// </summary>
		static EIdIMAP4ImplicitTLSRequiresSSL() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.Units.IdIMAP4Server).TypeHandle); }
		public EIdIMAP4ImplicitTLSRequiresSSL(string AMsg) : base(AMsg) {}
		public EIdIMAP4ImplicitTLSRequiresSSL() {}
		public EIdIMAP4ImplicitTLSRequiresSSL(string message, Exception innerException) : base(message, innerException) {}
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class ImplicitTLSRequiresSSLClass : Solbevio.Sockets.EIdIMAP4ServerException.ServerExceptionClass
		{
			public static Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL.ImplicitTLSRequiresSSLClass ImplicitTLSRequiresSSLClassInstance;
			public ImplicitTLSRequiresSSLClass() : base()
			{
				FInstanceTypeHandle = typeof(Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL).TypeHandle;
				// The base() call has already triggered ServerExceptionClass's static
				// initialization, so this field is read after it has been assigned there.
				FClassParent = Solbevio.Sockets.EIdIMAP4ServerException.ServerExceptionClass.ServerExceptionClassInstance;
			}
			static ImplicitTLSRequiresSSLClass()
			{
				Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL.ImplicitTLSRequiresSSLClass.ImplicitTLSRequiresSSLClassInstance = new Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL.ImplicitTLSRequiresSSLClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL).TypeHandle);
			}
			/// <summary>
			/// Through a ServerExceptionClass reference these overrides still produce the derived
			/// exception.
			/// </summary>
			public override object Create(string AMsg)
			{
				object result = new Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL(AMsg);
				return result;
			}
			public override object Create()
			{
				object result = new Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL();
				return result;
			}
			public override object Create(string message, Exception innerException)
			{
				object result = new Solbevio.Sockets.EIdIMAP4ImplicitTLSRequiresSSL(message, innerException);
				return result;
			}
		}
	}
}
