/*
 * Declares exception, holder, hash, list and collection-item types, each paired with a nested
 * metaclass whose one shared instance is created in that metaclass's static constructor and kept
 * in a static field. Every metaclass constructor records the type it builds in
 * FInstanceTypeHandle. Those with a parent also set FClassParent to the parent metaclass's shared
 * instance, so the instances form a chain that follows the inheritance. Code holding a metaclass
 * reference builds objects through its virtual Create overloads, which each metaclass overrides to
 * construct its own type with the same arguments.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

// Base types that the files derive from or name and that no file declares: each with its
// metaclass, its shared-instance field and the virtual factories that the derived metaclasses
// override, and nothing else.
namespace Solbevio.Sockets
{
	public class EIdFTPException : EIdException
	{
		/// <summary>
		/// The message travels through EIdException and EIdExceptionBase to System.Exception, so
		/// new EIdFTPException("x").Message is "x".
		/// </summary>
		public EIdFTPException(string AMsg) : base(AMsg) { }
		public EIdFTPException() { }
		/// <summary>
		/// The causing exception goes down the same chain and ends up as InnerException on
		/// System.Exception.
		/// </summary>
		public EIdFTPException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// zf derives from EIdException.bf, so code that holds a reference typed as that parent
		/// metaclass gets an EIdFTPException from Create when it is handed zf.bqo.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class zf : EIdException.bf
		{
			/// <summary>
			/// The single shared zf, assigned by the static constructor, which runs before any
			/// static member of zf is first used.
			/// </summary>
			public static zf bqo;
			/// <summary>
			/// FClassParent is read from EIdException.bf.asw, which links this metaclass to
			/// EIdException's metaclass in the parent chain.
			/// </summary>
			public zf() { FInstanceTypeHandle = typeof(EIdFTPException).TypeHandle; FClassParent = EIdException.bf.asw; }
			/// <summary>
			/// Creating the instance runs the constructor above once. RunClassConstructor then
			/// forces EIdFTPException's own static initialisation, so the exception type is
			/// initialised by the time bqo can be read.
			/// </summary>
			static zf() { bqo = new EIdFTPException.zf(); RuntimeHelpers.RunClassConstructor(typeof(EIdFTPException).TypeHandle); }
			/// <summary>
			/// Each override mirrors one constructor, so zf.bqo.Create("x") returns new
			/// EIdFTPException("x") typed as object, and the caller casts it.
			/// </summary>
			public override object Create(string AMsg) { return new EIdFTPException(AMsg); }
			public override object Create() { return new EIdFTPException(); }
			public override object Create(string message, Exception innerException) { return new EIdFTPException(message, innerException); }
		}
	}

	public class EIdHTTPServerError : EIdException
	{
		public EIdHTTPServerError(string AMsg) : base(AMsg) { }
		public EIdHTTPServerError() { }
		public EIdHTTPServerError(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Same layout as EIdFTPException.zf, with cec as the shared instance and
		/// EIdException.bf.asw as the parent.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class adr : EIdException.bf
		{
			public static adr cec;
			public adr() { FInstanceTypeHandle = typeof(EIdHTTPServerError).TypeHandle; FClassParent = EIdException.bf.asw; }
			static adr() { cec = new EIdHTTPServerError.adr(); RuntimeHelpers.RunClassConstructor(typeof(EIdHTTPServerError).TypeHandle); }
			public override object Create(string AMsg) { return new EIdHTTPServerError(AMsg); }
			public override object Create() { return new EIdHTTPServerError(); }
			public override object Create(string message, Exception innerException) { return new EIdHTTPServerError(message, innerException); }
		}
	}

	public class EIdSocketHandleError : EIdException
	{
		public EIdSocketHandleError(string AMsg) : base(AMsg) { }
		public EIdSocketHandleError() { }
		public EIdSocketHandleError(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Same layout again; gt.ayi is the shared instance and it builds EIdSocketHandleError.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class gt : EIdException.bf
		{
			public static gt ayi;
			public gt() { FInstanceTypeHandle = typeof(EIdSocketHandleError).TypeHandle; FClassParent = EIdException.bf.asw; }
			static gt() { ayi = new EIdSocketHandleError.gt(); RuntimeHelpers.RunClassConstructor(typeof(EIdSocketHandleError).TypeHandle); }
			public override object Create(string AMsg) { return new EIdSocketHandleError(AMsg); }
			public override object Create() { return new EIdSocketHandleError(); }
			public override object Create(string message, Exception innerException) { return new EIdSocketHandleError(message, innerException); }
		}
	}

	public class EIdMessageException : EIdException
	{
		public EIdMessageException(string AMsg) : base(AMsg) { }
		public EIdMessageException() { }
		public EIdMessageException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Declared new because EIdMessageException inherits the nested type
		/// EIdException.MetaClass. EIdMessageException.MetaClass now names this class, and the
		/// inherited one can still be reached by its full name.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public new class MetaClass : EIdException.MetaClass
		{
			/// <summary>
			/// This field hides the Instance property inherited from EIdException.MetaClass. Inside
			/// this class the bare name Instance means the field, which is why the parent link
			/// below writes out EIdException.MetaClass.Instance.
			/// </summary>
			public static new MetaClass Instance;
			/// <summary>
			/// EIdException.MetaClass.Instance returns asw, so the parent here is the same object
			/// that the bf-based metaclasses above link to.
			/// </summary>
			public MetaClass() { FInstanceTypeHandle = typeof(EIdMessageException).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
			static MetaClass() { Instance = new EIdMessageException.MetaClass(); RuntimeHelpers.RunClassConstructor(typeof(EIdMessageException).TypeHandle); }
			public override object Create(string AMsg) { return new EIdMessageException(AMsg); }
			public override object Create() { return new EIdMessageException(); }
			public override object Create(string message, Exception innerException) { return new EIdMessageException(message, innerException); }
		}
	}

	public class EIdTLSClientException : EIdException
	{
		public EIdTLSClientException(string AMsg) : base(AMsg) { }
		public EIdTLSClientException() { }
		public EIdTLSClientException(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>
		/// Same shape as EIdMessageException.MetaClass, but it builds EIdTLSClientException.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public new class MetaClass : EIdException.MetaClass
		{
			public static new MetaClass Instance;
			public MetaClass() { FInstanceTypeHandle = typeof(EIdTLSClientException).TypeHandle; FClassParent = EIdException.MetaClass.Instance; }
			static MetaClass() { Instance = new EIdTLSClientException.MetaClass(); RuntimeHelpers.RunClassConstructor(typeof(EIdTLSClientException).TypeHandle); }
			public override object Create(string AMsg) { return new EIdTLSClientException(AMsg); }
			public override object Create() { return new EIdTLSClientException(); }
			public override object Create(string message, Exception innerException) { return new EIdTLSClientException(message, innerException); }
		}
	}

	/// <summary>Base of the ThreadSafe* value holders; its metaclass is jf, also named MetaClass.</summary>
	public class ThreadSafe
	{
		/// <summary>
		/// jf sets no FClassParent, because ThreadSafe has no base type other than object.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class jf : TClass
		{
			public static jf bar;
			public jf() { FInstanceTypeHandle = typeof(ThreadSafe).TypeHandle; }
			static jf() { bar = new ThreadSafe.jf(); RuntimeHelpers.RunClassConstructor(typeof(ThreadSafe).TypeHandle); }
			public virtual object Create() { return new ThreadSafe(); }
		}
		/// <summary>
		/// MetaClass has no instance of its own. Instance returns bar, the jf created by jf's
		/// static constructor.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class MetaClass : jf { public static jf Instance => bar; }
	}

	/// <summary>Base of the hash classes.</summary>
	public class Hash
	{
		/// <summary>
		/// rf is the root hash metaclass. Hash32.vn and HashMessageDigest.MetaClass override its
		/// Create and link to bip.
		/// </summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class rf : TClass
		{
			public static rf bip;
			public rf() { FInstanceTypeHandle = typeof(Hash).TypeHandle; }
			static rf() { bip = new Hash.rf(); RuntimeHelpers.RunClassConstructor(typeof(Hash).TypeHandle); }
			public virtual object Create() { return new Hash(); }
		}
	}

	public class Hash32 : Hash
	{
		[ComVisible(false)][CLSCompliant(false)]
		public new class vn : Hash.rf
		{
			public static vn bmw;
			/// <summary>
			/// The parent link is Hash.rf.bip, so the chain from vn.bmw runs vn and then rf.
			/// </summary>
			public vn() { FInstanceTypeHandle = typeof(Hash32).TypeHandle; FClassParent = Hash.rf.bip; }
			static vn() { bmw = new Hash32.vn(); RuntimeHelpers.RunClassConstructor(typeof(Hash32).TypeHandle); }
			public override object Create() { return new Hash32(); }
		}
	}

	public class HashMessageDigest : Hash
	{
		[ComVisible(false)][CLSCompliant(false)]
		public class MetaClass : Hash.rf
		{
			/// <summary>
			/// A plain field named Instance, assigned in the static constructor below. It hides
			/// nothing, because rf has no member of that name.
			/// </summary>
			public static MetaClass Instance;
			public MetaClass() { FInstanceTypeHandle = typeof(HashMessageDigest).TypeHandle; FClassParent = Hash.rf.bip; }
			static MetaClass() { Instance = new HashMessageDigest.MetaClass(); RuntimeHelpers.RunClassConstructor(typeof(HashMessageDigest).TypeHandle); }
			public override object Create() { return new HashMessageDigest(); }
		}
	}

	/// <summary>A string list; BubbleSortStringList derives from it.</summary>
	public class SolbevioStringList : List<string>
	{
		[ComVisible(false)][CLSCompliant(false)]
		public class bp : TClass
		{
			/// <summary>
			/// Shared SolbevioStringList metaclass. Its Create returns an empty list, since the
			/// base List&lt;string&gt; constructor starts with no items.
			/// </summary>
			public static bp atg;
			public bp() { FInstanceTypeHandle = typeof(SolbevioStringList).TypeHandle; }
			static bp() { atg = new SolbevioStringList.bp(); RuntimeHelpers.RunClassConstructor(typeof(SolbevioStringList).TypeHandle); }
			public virtual object Create() { return new SolbevioStringList(); }
		}
	}

	/// <summary>An item of an FTP directory listing.</summary>
	public class FTPListItem : TCollectionItem
	{
		/// <summary>
		/// The owner collection is handed unchanged to TCollectionItem's constructor.
		/// </summary>
		public FTPListItem(TCollection AOwner) : base(AOwner) { }

		[ComVisible(false)][CLSCompliant(false)]
		public new class bt : TCollectionItem.MetaClass
		{
			public static bt atk;
			/// <summary>
			/// The parent is the collection-item root TCollectionItem.MetaClass.Instance. Create
			/// takes the owning collection and passes it to the item constructor.
			/// </summary>
			public bt() { FInstanceTypeHandle = typeof(FTPListItem).TypeHandle; FClassParent = TCollectionItem.MetaClass.Instance; }
			static bt() { atk = new FTPListItem.bt(); RuntimeHelpers.RunClassConstructor(typeof(FTPListItem).TypeHandle); }
			public override object Create(TCollection ACollection) { return new FTPListItem(ACollection); }
		}
	}

	/// <summary>The reply texts handed to a Reply.</summary>
	public class Replies : TCollection
	{
	}

	/// <summary>
	/// A server reply, held in a collection. Its metaclass hp carries the end-of-reply rule
	/// (IsEndMarker) that ReplyRFC and ReplyFTP refine.
	/// </summary>
	public class Reply : TCollectionItem
	{
		/// <summary>
		/// Holds the texts given to the two-argument constructor. It stays null when the
		/// one-argument constructor is used.
		/// </summary>
		protected internal Replies FReplyTexts;

		public Reply(TCollection ACollection) : base(ACollection) { }
		/// <summary>
		/// Stores the reference as passed, so the reply shares the same Replies collection with the
		/// caller.
		/// </summary>
		public Reply(TCollection ACollection, Replies AReplyTexts) : base(ACollection) { FReplyTexts = AReplyTexts; }

		[ComVisible(false)][CLSCompliant(false)]
		public new class hp : TCollectionItem.MetaClass
		{
			public static hp aze;
			public hp() { FInstanceTypeHandle = typeof(Reply).TypeHandle; FClassParent = TCollectionItem.MetaClass.Instance; }
			/// <summary>
			/// Same static-constructor pattern as the exception metaclasses: aze is created first,
			/// then Reply's class constructor is run.
			/// </summary>
			static hp() { aze = new Reply.hp(); RuntimeHelpers.RunClassConstructor(typeof(Reply).TypeHandle); }
			/// <summary>A plain reply has no continuation lines: every line ends it.</summary>
			public virtual bool IsEndMarker([In] string ALine) { return true; }
			public override object Create(TCollection ACollection) { return new Reply(ACollection); }
			/// <summary>
			/// An extra factory, virtual so that a derived reply metaclass can build its own type
			/// with reply texts. hp's version returns a Reply that keeps AReplyTexts in
			/// FReplyTexts.
			/// </summary>
			public virtual object Create(TCollection ACollection, Replies AReplyTexts) { return new Reply(ACollection, AReplyTexts); }
		}
	}

	/// <summary>
	/// These enums have no named members, so their only values come from default(...), which is 0,
	/// or from casts.
	/// </summary>
	public enum TIdRaiseMode { }
	/// <summary>IP version of an address being resolved.</summary>
	public enum IPVersion { IPv4, IPv6 }
	public enum TIdReplyData { }
	public enum aej { }
}

// Namespaces that the files name in using lines only.
namespace Solbevio.Sockets.Protocols { internal class _ { } }
namespace Solbevio.Sockets.Stack { internal class _ { } }
namespace Solbevio.Sockets.Types { internal class _ { } }
namespace Solbevio.Sockets.Utils { internal class _ { } }
