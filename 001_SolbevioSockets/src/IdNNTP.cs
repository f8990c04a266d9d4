/*
 * Defines metaclass objects for three NNTP exception types: EIdNNTPException under EIdException,
 * EIdNNTPStringListNotInitialized under EIdNNTPException, and EIdNNTPConnectionRefused under
 * EIdReplyRFCError. Each nested __ClassType records two things in its constructor: its instance
 * type and its parent's metaclass. Its static constructor sets up a System instance. Its Create
 * calls become constructor calls on its exception type, so code holding only a metaclass can build
 * the matching exception without naming the class.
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
	[TUnitName("Solbevio.Sockets.IdNNTP")]
	public partial class EIdNNTPConnectionRefused : EIdReplyRFCError
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class __ClassType : EIdReplyRFCError.__ClassType
		{
			public __ClassType() : 
				base()
			{
				FInstanceTypeHandle = typeof(EIdNNTPConnectionRefused).TypeHandle;
				// Reads the parent metaclass's System value during construction. That construction
				// happens inside the static constructor below, so the parent link is set before
				// System is assigned here.
				FClassParent = EIdReplyRFCError.__ClassType.System;
			}
			
			static __ClassType()
			{
				System = new EIdNNTPConnectionRefused.__ClassType();
				// Runs after System is assigned, so the exception class's static setup sees the
				// metaclass already in place.
				RuntimeHelpers.RunClassConstructor(typeof(EIdNNTPConnectionRefused).TypeHandle);
			}
			
			/// <summary>
			/// Only this metaclass in the file overrides CreateError. It forwards an error code,
			/// reply text and reply data, and it marks reply data with a default of 0 cast to
			/// TIdReplyData.
			/// </summary>
			public override object CreateError([In] int AErrorCode, [In] string AReplyMessage, [DefaultParameterValue((TIdReplyData)0)] [In] TIdReplyData AReplyData)
			{
				object Result = new EIdNNTPConnectionRefused(AErrorCode, AReplyMessage, AReplyData);
				return Result;
			}
			
			public override object Create(string AMsg)
			{
				object Result = new EIdNNTPConnectionRefused(AMsg);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new EIdNNTPConnectionRefused();
				return Result;
			}
			
			public override object Create(string message, Exception innerException)
			{
				object Result = new EIdNNTPConnectionRefused(message, innerException);
				return Result;
			}
		}
	}
	
	[TUnitName("Solbevio.Sockets.IdNNTP")]
	public partial class EIdNNTPStringListNotInitialized : EIdNNTPException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class __ClassType : EIdNNTPException.__ClassType
		{
			public __ClassType() : 
				base()
			{
				FInstanceTypeHandle = typeof(EIdNNTPStringListNotInitialized).TypeHandle;
				// EIdNNTPStringListNotInitialized sits under the NNTP base exception, so its
				// parent link is EIdNNTPException's metaclass rather than EIdException's.
				FClassParent = EIdNNTPException.__ClassType.System;
			}
			
			static __ClassType()
			{
				System = new EIdNNTPStringListNotInitialized.__ClassType();
				RuntimeHelpers.RunClassConstructor(typeof(EIdNNTPStringListNotInitialized).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object Result = new EIdNNTPStringListNotInitialized(AMsg);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new EIdNNTPStringListNotInitialized();
				return Result;
			}
			
			public override object Create(string message, Exception innerException)
			{
				object Result = new EIdNNTPStringListNotInitialized(message, innerException);
				return Result;
			}
		}
	}
	
	[TUnitName("Solbevio.Sockets.IdNNTP")]
	public partial class EIdNNTPException : EIdException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class __ClassType : EIdException.__ClassType
		{
			public __ClassType() : 
				base()
			{
				FInstanceTypeHandle = typeof(EIdNNTPException).TypeHandle;
				FClassParent = EIdException.__ClassType.System;
			}
			
			static __ClassType()
			{
				System = new EIdNNTPException.__ClassType();
				RuntimeHelpers.RunClassConstructor(typeof(EIdNNTPException).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object Result = new EIdNNTPException(AMsg);
				return Result;
			}
			
			public override object Create()
			{
				object Result = new EIdNNTPException();
				return Result;
			}
			
			public override object Create(string message, Exception innerException)
			{
				object Result = new EIdNNTPException(message, innerException);
				return Result;
			}
		}
	}
}
