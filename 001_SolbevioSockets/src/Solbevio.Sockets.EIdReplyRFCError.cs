/*
 * Declares EIdReplyRFCError, a reply error that can carry a numeric ErrorCode, and its reference
 * type ht, which inherits from EIdReplyError.hu and keeps its single instance in azi. Besides the
 * three Create overrides taken from hu, ht adds CreateError, which builds the exception from an
 * error code and reply text.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using aeb = Solbevio.Sockets.TIdReplyData;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdReplyRFC")]
	public class EIdReplyRFCError : EIdReplyError
	{
		
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		new public class ht : EIdReplyError.hu
		{
			public static ht azi;
			
			public  ht() : base()
			{
				FInstanceTypeHandle = typeof(EIdReplyRFCError).TypeHandle;
				// The parent link is EIdReplyError's reference instance, which matches the class
				// inheritance EIdReplyRFCError : EIdReplyError.
				FClassParent = EIdReplyError.hu.azj;
			}
			static ht()
			{
				azi = new EIdReplyRFCError.ht();
				RuntimeHelpers.RunClassConstructor(typeof(EIdReplyRFCError).TypeHandle);
			}
			
			/// <summary>
			/// This method is declared virtual at this level rather than overriding. It reaches the
			/// three-argument constructor, so it is the only Create path here that sets ErrorCode.
			/// For CreateError(550, "denied", ...), the returned object has ErrorCode 550 and has
			/// passed "denied" to the EIdReplyError string constructor.
			/// </summary>
			public virtual object CreateError([In] int AErrorCode, [In] string AReplyMessage, [In] [DefaultParameterValue((aeb)0)] aeb AInstanceOffset)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdReplyRFCError(AErrorCode, AReplyMessage, AInstanceOffset);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdReplyRFCError(AMsg);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create()
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdReplyRFCError();
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create(string message, Exception innerException)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdReplyRFCError(message, innerException);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
		}
		
		/// <summary>
		/// The metaclass ht under the name IdNNTP.cs gives it; System is ht's shared instance.
		/// </summary>
		[System.CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class __ClassType : ht { public static ht System => azi; }
		
		/// <summary>
		/// Read-only after construction; the constructors that take no code leave it at 0.
		/// </summary>
		public int ErrorCode { get; }
		/// <summary>
		/// The reply text becomes the base message, and AErrorCode is stored in ErrorCode.
		/// </summary>
		public EIdReplyRFCError(int AErrorCode, string AReplyMessage, aeb AInstanceOffset) : base(AReplyMessage) { ErrorCode = AErrorCode; }
		public EIdReplyRFCError(string AMsg) : base(AMsg) { }
		public EIdReplyRFCError() { }
		public EIdReplyRFCError(string message, Exception innerException) : base(message, innerException) { }
	}
	
}
