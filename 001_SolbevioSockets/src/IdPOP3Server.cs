/*
 * Sets up metaclass objects for two POP3 server exceptions: EIdPOP3ServerException under
 * EIdException, and EIdPOP3ImplicitTLSRequiresSSL under EIdPOP3ServerException. Each __ClassType's
 * static constructor creates the System instance, whose constructor records the exception type
 * handle and the parent metaclass. The static constructor then runs the exception class's static
 * setup. The Create overloads construct the exception with a message, with no arguments, or with a
 * message and inner exception, and return it as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Solbevio.Sockets;

namespace Solbevio.Sockets
{
	[TUnitName("Solbevio.Sockets.IdPOP3Server")]
	public partial class EIdPOP3ServerException : EIdException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class __ClassType : EIdException.__ClassType
		{
			public __ClassType() : 
				base()
			{
				FInstanceTypeHandle = typeof(EIdPOP3ServerException).TypeHandle;
				FClassParent = EIdException.__ClassType.System;
			}
			
			static __ClassType()
			{
				System = new EIdPOP3ServerException.__ClassType();
				RuntimeHelpers.RunClassConstructor(typeof(EIdPOP3ServerException).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object Result = new EIdPOP3ServerException(AMsg);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new EIdPOP3ServerException();
				return Result;
			}
			
			public override object Create(string message, Exception innerException)
			{
				object Result = new EIdPOP3ServerException(message, innerException);
				return Result;
			}
		}
	}
	
	[TUnitName("Solbevio.Sockets.IdPOP3Server")]
	public partial class EIdPOP3ImplicitTLSRequiresSSL : EIdPOP3ServerException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class __ClassType : EIdPOP3ServerException.__ClassType
		{
			public __ClassType() : 
				base()
			{
				FInstanceTypeHandle = typeof(EIdPOP3ImplicitTLSRequiresSSL).TypeHandle;
				// Links to EIdPOP3ServerException's metaclass, so walking FClassParent from here
				// reaches the POP3 server base before EIdException.
				FClassParent = EIdPOP3ServerException.__ClassType.System;
			}
			
			static __ClassType()
			{
				System = new EIdPOP3ImplicitTLSRequiresSSL.__ClassType();
				RuntimeHelpers.RunClassConstructor(typeof(EIdPOP3ImplicitTLSRequiresSSL).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object Result = new EIdPOP3ImplicitTLSRequiresSSL(AMsg);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new EIdPOP3ImplicitTLSRequiresSSL();
				return Result;
			}
			
			/// <summary>
			/// Passes both values straight to the matching exception constructor. The result is
			/// typed object, so callers must cast it before raising it.
			/// </summary>
			public override object Create(string message, Exception innerException)
			{
				object Result = new EIdPOP3ImplicitTLSRequiresSSL(message, innerException);
				return Result;
			}
		}
	}
}
