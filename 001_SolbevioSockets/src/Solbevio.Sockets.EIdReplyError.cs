/*
 * Declares EIdReplyError, an EIdException subclass that EIdReplyRFCError builds on, and its
 * reference type hu. hu's static constructor creates the one hu kept in azj, which
 * EIdReplyRFCError.ht uses as its parent link. hu itself links upward to EIdException.bf.asw.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdReply")]
	public class EIdReplyError : EIdException
	{
		public EIdReplyError(string AMsg) : base(AMsg) { }
		/// <summary>
		/// Leaves the message to whatever the base parameterless constructor supplies.
		/// </summary>
		public EIdReplyError() { }
		public EIdReplyError(string message, Exception innerException) : base(message, innerException) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hu : EIdException.bf
		{
			/// <summary>
			/// ht reads this field as its parent link, so it must be set when ht's constructor
			/// runs; that access runs hu's static constructor first if it has not run.
			/// </summary>
			public static hu azj;
			
			public  hu() : base()
			{
				FInstanceTypeHandle = typeof(EIdReplyError).TypeHandle;
				FClassParent = EIdException.bf.asw;
			}
			static hu()
			{
				azj = new EIdReplyError.hu();
				RuntimeHelpers.RunClassConstructor(typeof(EIdReplyError).TypeHandle);
			}
			
			public override object Create(string AMsg)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new EIdReplyError(AMsg);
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
					object Self = new EIdReplyError();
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
					object Self = new EIdReplyError(message, innerException);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
		}
		
	}
	
}
