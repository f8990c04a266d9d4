/*
 * Declares ReplyRFC, a Reply subclass, with its reference class hs. hs both creates ReplyRFC
 * objects and answers, through IsEndMarker, whether a reply line ends a reply. The sole hs lives
 * in azh, carries ReplyRFC's type handle and links to Reply.hp.aze. Both Create overrides forward
 * to the matching ReplyRFC constructors, which pass the collection and reply texts on to Reply.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Solbevio.Sockets
{
	/// <summary>
	/// Reply type whose end-of-reply rule depends on the fourth character of a line.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("Solbevio.Sockets.IdReplyRFC")]
	public class ReplyRFC : Reply
	{
		public ReplyRFC(TCollection ACollection) : base(ACollection) { }
		public ReplyRFC(TCollection ACollection, Replies AReplyTexts) : base(ACollection, AReplyTexts) { }
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), CLSCompliant(false)]
		new public class hs : Reply.hp
		{
			public static hs azh;
			
			public  hs() : base()
			{
				FInstanceTypeHandle = typeof(ReplyRFC).TypeHandle;
				FClassParent = Reply.hp.aze;
			}
			static hs()
			{
				azh = new ReplyRFC.hs();
				RuntimeHelpers.RunClassConstructor(typeof(ReplyRFC).TypeHandle);
			}
			
			/// <summary>
			/// A null, empty or shorter-than-four-character line counts as the end. Otherwise the
			/// line ends the reply only when the one character Copy takes from position 4 equals a
			/// space. Taking that position as the fourth character, "250-More" gives false and "250
			/// Done" gives true.
			/// </summary>
			public override bool IsEndMarker([In] string ALine)
			{
				bool result = default(bool);
				int endFlag = default(int);
				if ((ALine?.Length ?? 0) >= 4 && Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(ALine, (4), (1)), " ") != 0)
				{
					endFlag = 0;
				}
				else
				{
					endFlag = 1;
				}
				// endFlag is 1 for an end line and 0 otherwise, so the comparison turns it into
				// the bool result.
				result = endFlag != 0;
				return result;
			}
			public override object Create(TCollection ACollection)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new ReplyRFC(ACollection);
					instance = Self;
				}
				finally
				{
					result = instance;
				}
				return result;
			}
			public override object Create(TCollection ACollection, Replies AReplyTexts)
			{
				object result = default(object);
				System.Object instance = default(System.Object);
				try
				{
					object Self = new ReplyRFC(ACollection, AReplyTexts);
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
