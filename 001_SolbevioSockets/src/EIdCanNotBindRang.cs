/*
 * Gives EIdCanNotBindRang a metaclass object, EIdCanNotBindRang.__ClassType. Its static
 * constructor builds one instance as System and links it to the EIdException metaclass. Its Create
 * overloads build the exception from a message, from no arguments, or from a message and an inner
 * exception.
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
	[TUnitName("Solbevio.Sockets.IdRemoteCMDClient")]
	public partial class EIdCanNotBindRang : EIdException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class __ClassType : EIdException.__ClassType
		{
			public __ClassType() : 
				base()
			{
				// FInstanceTypeHandle ties this metaclass to the exception type it builds.
				// FClassParent points at the parent's metaclass, so the chain can be walked
				// upward.
				FInstanceTypeHandle = typeof(EIdCanNotBindRang).TypeHandle;
				FClassParent = EIdException.__ClassType.System;
			}
			
			static __ClassType()
			{
				System = new EIdCanNotBindRang.__ClassType();
				// Runs the exception class's own static setup once the metaclass instance exists.
				RuntimeHelpers.RunClassConstructor(typeof(EIdCanNotBindRang).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object Result = new EIdCanNotBindRang(AMsg);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new EIdCanNotBindRang();
				return Result;
			}
			
			public override object Create(string message, Exception innerException)
			{
				object Result = new EIdCanNotBindRang(message, innerException);
				return Result;
			}
		}
	}
}
