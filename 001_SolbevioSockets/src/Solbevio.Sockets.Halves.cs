/*
 * Supplies the constructors through which partial exception, reply, item and helper types are
 * built. Most pass a message, an inner exception or an owning collection unchanged to the base
 * constructor. Nested metaclass halves add the typed static field for a type's shared metaclass
 * instance, so a reference such as EIdUDPException.MetaClass.Instance is already typed as that
 * metaclass and needs no cast. The classes sz and EIdTCPServerError.MetaClass hold no instance
 * field: each exposes a shared instance through a static property. aq keeps a path and a listing
 * item, and EHL7CommunicationError keeps an interface name.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

// The halves of partial classes that no file holds: the constructors that their metaclass
// factories call, the shared-instance fields that those metaclasses assign (new static where a
// parent metaclass has a field of the same name, so the parent's stays its own), and the other
// names under which the files reach a metaclass. Grouped by the file that holds the other half.
namespace Solbevio.Sockets
{
	// ---- Solbevio.Sockets.cs (aq)
	internal partial class aq
	{
		/// <summary>
		/// Path given at construction, stored exactly as passed, including null.
		/// </summary>
		private string FPathName;
		/// <summary>
		/// Listing item paired with FPathName. Only the reference is stored, so later changes to
		/// the item are seen through this field.
		/// </summary>
		private FTPListOutputItem FDirListItem;
		/// <summary>
		/// Both arguments are kept as given, with no null check, so aq(null, null) is accepted and
		/// holds neither a path nor an item.
		/// </summary>
		public aq(string APathName, FTPListOutputItem ADirListItem) { FPathName = APathName; FDirListItem = ADirListItem; }
		/// <summary>aq holds no unmanaged resources; Dispose has nothing to release.</summary>
		public void Dispose() { }
	}

	// ---- EIdCanNotBindRang.cs
	public partial class EIdCanNotBindRang
	{
		/// <summary>
		/// Passes the message to the base constructor unchanged. Nothing here validates it, so a
		/// null message reaches the base as null.
		/// </summary>
		public EIdCanNotBindRang(string AMsg) : base(AMsg) { }
		/// <summary>
		/// Parameterless form that leaves the choice of message to the base.
		/// </summary>
		public EIdCanNotBindRang() { }
		/// <summary>
		/// Hands both the message and the causing exception to the base, so a wrapped lower-level
		/// failure stays attached to this exception.
		/// </summary>
		public EIdCanNotBindRang(string message, Exception innerException) : base(message, innerException) { }
		new public partial class __ClassType { public static new __ClassType System; }
	}

	// ---- EIdFTPMustUseExtWithNATFastTrack.cs
	public partial class EIdFTPMustUseExtWithNATFastTrack
	{
		/// <summary>
		/// Like most exception types here, this one has the message, parameterless and
		/// inner-exception constructors. They match the three Create overloads that exception
		/// metaclasses such as EIdFTPException.zf override. Its nested zh half adds only the field
		/// bqq.
		/// </summary>
		public EIdFTPMustUseExtWithNATFastTrack(string AMsg) : base(AMsg) { }
		public EIdFTPMustUseExtWithNATFastTrack() { }
		public EIdFTPMustUseExtWithNATFastTrack(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zh { public static zh bqq; }
	}

	// ---- EIdFTPOnCustomFTPProxyRequired.cs
	public partial class EIdFTPOnCustomFTPProxyRequired
	{
		/// <summary>
		/// Same three forms. The nested zj half declares bqs typed as zj, so reading it gives that
		/// metaclass without a cast.
		/// </summary>
		public EIdFTPOnCustomFTPProxyRequired(string AMsg) : base(AMsg) { }
		public EIdFTPOnCustomFTPProxyRequired() { }
		public EIdFTPOnCustomFTPProxyRequired(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zj { public static zj bqs; }
	}

	// ---- EIdFTPSToSNATFastTrack.cs
	public partial class EIdFTPSToSNATFastTrack
	{
		/// <summary>
		/// Same three forms; zm.bqv is the typed field for this type's metaclass instance.
		/// </summary>
		public EIdFTPSToSNATFastTrack(string AMsg) : base(AMsg) { }
		public EIdFTPSToSNATFastTrack() { }
		public EIdFTPSToSNATFastTrack(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zm { public static zm bqv; }
	}

	// ---- EIdFTPServerSentInvalidPort.cs
	public partial class EIdFTPServerSentInvalidPort
	{
		/// <summary>
		/// Same three forms, with the typed field zk.bqt for the metaclass instance.
		/// </summary>
		public EIdFTPServerSentInvalidPort(string AMsg) : base(AMsg) { }
		public EIdFTPServerSentInvalidPort() { }
		public EIdFTPServerSentInvalidPort(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zk { public static zk bqt; }
	}

	// ---- EIdFTPSiteToSiteTransfer.cs
	public partial class EIdFTPSiteToSiteTransfer
	{
		/// <summary>
		/// Same three forms; zn.bqw is the field for the metaclass instance.
		/// </summary>
		public EIdFTPSiteToSiteTransfer(string AMsg) : base(AMsg) { }
		public EIdFTPSiteToSiteTransfer() { }
		public EIdFTPSiteToSiteTransfer(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zn { public static zn bqw; }
	}

	// ---- EIdFTPUnknownOTPMethodException.cs
	public partial class EIdFTPUnknownOTPMethodException
	{
		/// <summary>
		/// Same three forms; zl.bqu is the field for the metaclass instance.
		/// </summary>
		public EIdFTPUnknownOTPMethodException(string AMsg) : base(AMsg) { }
		public EIdFTPUnknownOTPMethodException() { }
		public EIdFTPUnknownOTPMethodException(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zl { public static zl bqu; }
	}

	// ---- EIdFTPWrongIOHandler.cs
	public partial class EIdFTPWrongIOHandler
	{
		/// <summary>
		/// Same three forms; zi.bqr is the field for the metaclass instance.
		/// </summary>
		public EIdFTPWrongIOHandler(string AMsg) : base(AMsg) { }
		public EIdFTPWrongIOHandler() { }
		public EIdFTPWrongIOHandler(string message, Exception innerException) : base(message, innerException) { }
		public new partial class zi { public static zi bqr; }
	}

	// ---- EIdIcmpException.cs
	public partial class EIdIcmpException
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}

	// ---- IdNNTP.cs
	public partial class EIdNNTPConnectionRefused
	{
		/// <summary>
		/// Reply-carrying form. The numeric code, reply text and reply data go to the base
		/// constructor in the same order, so the base decides how they are stored.
		/// </summary>
		public EIdNNTPConnectionRefused(int AErrorCode, string AReplyMessage, TIdReplyData AReplyData) : base(AErrorCode, AReplyMessage, AReplyData) { }
		/// <summary>
		/// Plain message form, alongside the reply form above.
		/// </summary>
		public EIdNNTPConnectionRefused(string AMsg) : base(AMsg) { }
		public EIdNNTPConnectionRefused() { }
		public EIdNNTPConnectionRefused(string message, Exception innerException) : base(message, innerException) { }
		new public partial class __ClassType { public static new __ClassType System; }
	}
	public partial class EIdNNTPStringListNotInitialized
	{
		/// <summary>
		/// Same three forms. Like the other NNTP and POP3 exceptions here, its nested __ClassType
		/// declares a System field typed as its own __ClassType.
		/// </summary>
		public EIdNNTPStringListNotInitialized(string AMsg) : base(AMsg) { }
		public EIdNNTPStringListNotInitialized() { }
		public EIdNNTPStringListNotInitialized(string message, Exception innerException) : base(message, innerException) { }
		new public partial class __ClassType { public static new __ClassType System; }
	}
	public partial class EIdNNTPException
	{
		/// <summary>
		/// Same three forms. Inside any of these nested __ClassType classes, the simple name System
		/// resolves to the field before the namespace, so code placed there must write
		/// global::System to reach the namespace.
		/// </summary>
		public EIdNNTPException(string AMsg) : base(AMsg) { }
		public EIdNNTPException() { }
		public EIdNNTPException(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>The metaclass __ClassType under the name the IdNNTP.* files give it. It derives from
		/// bf, not from __ClassType, so that the System.Runtime calls in those files do not meet the System field.</summary>
		[ComVisible(false)][CLSCompliant(false)]
		public class sz : EIdException.bf { public static __ClassType bki => __ClassType.System; }
		new public partial class __ClassType { public static new __ClassType System; }
	}

	// ---- IdPOP3Server.cs
	public partial class EIdPOP3ServerException
	{
		/// <summary>
		/// Same three forms for the POP3 server exception. Its __ClassType also gets its own typed
		/// System field.
		/// </summary>
		public EIdPOP3ServerException(string AMsg) : base(AMsg) { }
		public EIdPOP3ServerException() { }
		public EIdPOP3ServerException(string message, Exception innerException) : base(message, innerException) { }
		new public partial class __ClassType { public static new __ClassType System; }
	}
	public partial class EIdPOP3ImplicitTLSRequiresSSL
	{
		/// <summary>
		/// Same three forms. The nested __ClassType follows the same System-field pattern as
		/// EIdPOP3ServerException's.
		/// </summary>
		public EIdPOP3ImplicitTLSRequiresSSL(string AMsg) : base(AMsg) { }
		public EIdPOP3ImplicitTLSRequiresSSL() { }
		public EIdPOP3ImplicitTLSRequiresSSL(string message, Exception innerException) : base(message, innerException) { }
		new public partial class __ClassType { public static new __ClassType System; }
	}

	// ---- Solbevio.Sockets.MetaClasses.cs
	public partial class EIdHttpProxyError
	{
		/// <summary>
		/// Same three forms. The nested MetaClass half declares Instance typed as
		/// EIdHttpProxyError.MetaClass, so EIdHttpProxyError.MetaClass.Instance needs no cast.
		/// </summary>
		public EIdHttpProxyError(string AMsg) : base(AMsg) { }
		public EIdHttpProxyError() { }
		public EIdHttpProxyError(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdUDPServerException
	{
		/// <summary>
		/// Same three forms, with a typed MetaClass.Instance field as for EIdHttpProxyError.
		/// </summary>
		public EIdUDPServerException(string AMsg) : base(AMsg) { }
		public EIdUDPServerException() { }
		public EIdUDPServerException(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdUDPException
	{
		/// <summary>
		/// Same three forms and the same typed MetaClass.Instance field.
		/// </summary>
		public EIdUDPException(string AMsg) : base(AMsg) { }
		public EIdUDPException() { }
		public EIdUDPException(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdUDPReceiveErrorZeroBytes
	{
		/// <summary>
		/// Same three forms and typed MetaClass.Instance field as the other UDP exception above.
		/// </summary>
		public EIdUDPReceiveErrorZeroBytes(string AMsg) : base(AMsg) { }
		public EIdUDPReceiveErrorZeroBytes() { }
		public EIdUDPReceiveErrorZeroBytes(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdInvalidAlgorithm
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class HashMessageDigest2
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdTextInvalidCount
	{
		/// <summary>
		/// Same pattern: three forwarding constructors and a typed MetaClass.Instance field.
		/// </summary>
		public EIdTextInvalidCount(string AMsg) : base(AMsg) { }
		public EIdTextInvalidCount() { }
		public EIdTextInvalidCount(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdTLSClientTLSNegCmdFailed
	{
		/// <summary>
		/// Same pattern, for the failure of the TLS negotiation command.
		/// </summary>
		public EIdTLSClientTLSNegCmdFailed(string AMsg) : base(AMsg) { }
		public EIdTLSClientTLSNegCmdFailed() { }
		public EIdTLSClientTLSNegCmdFailed(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdNoExecuteSpecified
	{
		/// <summary>
		/// Same pattern, with the message passed to the base unchanged.
		/// </summary>
		public EIdNoExecuteSpecified(string AMsg) : base(AMsg) { }
		public EIdNoExecuteSpecified() { }
		public EIdNoExecuteSpecified(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdTerminateThreadTimeout
	{
		/// <summary>
		/// Same pattern, with the message passed to the base unchanged.
		/// </summary>
		public EIdTerminateThreadTimeout(string AMsg) : base(AMsg) { }
		public EIdTerminateThreadTimeout() { }
		public EIdTerminateThreadTimeout(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class ThreadSafeCardinal
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class ThreadSafeInt64
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class ThreadSafeString
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class ThreadSafeStringList
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class ThreadSafeDateTime
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class ThreadSafeDouble
	{
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdFiber
	{
		/// <summary>
		/// The fiber exceptions EIdFiber, EIdFiberFinished and EIdFibersNotSupported each get the
		/// same three forwarding constructors and a typed MetaClass.Instance field.
		/// </summary>
		public EIdFiber(string AMsg) : base(AMsg) { }
		public EIdFiber() { }
		public EIdFiber(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdFiberFinished
	{
		public EIdFiberFinished(string AMsg) : base(AMsg) { }
		public EIdFiberFinished() { }
		public EIdFiberFinished(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdFibersNotSupported
	{
		public EIdFibersNotSupported(string AMsg) : base(AMsg) { }
		public EIdFibersNotSupported() { }
		public EIdFibersNotSupported(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdResponseError
	{
		/// <summary>
		/// Each type from EIdResponseError through EIdSetSizeExceeded follows that same pattern of
		/// three forwarding constructors and one typed MetaClass.Instance field.
		/// </summary>
		public EIdResponseError(string AMsg) : base(AMsg) { }
		public EIdResponseError() { }
		public EIdResponseError(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdInterceptPropIsNil
	{
		public EIdInterceptPropIsNil(string AMsg) : base(AMsg) { }
		public EIdInterceptPropIsNil() { }
		public EIdInterceptPropIsNil(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdInterceptPropInvalid
	{
		public EIdInterceptPropInvalid(string AMsg) : base(AMsg) { }
		public EIdInterceptPropInvalid() { }
		public EIdInterceptPropInvalid(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdInvalidSocket
	{
		public EIdInvalidSocket(string AMsg) : base(AMsg) { }
		public EIdInvalidSocket() { }
		public EIdInvalidSocket(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdThreadMgrError
	{
		public EIdThreadMgrError(string AMsg) : base(AMsg) { }
		public EIdThreadMgrError() { }
		public EIdThreadMgrError(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdThreadClassNotSpecified
	{
		public EIdThreadClassNotSpecified(string AMsg) : base(AMsg) { }
		public EIdThreadClassNotSpecified() { }
		public EIdThreadClassNotSpecified(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdSetSizeExceeded
	{
		public EIdSetSizeExceeded(string AMsg) : base(AMsg) { }
		public EIdSetSizeExceeded() { }
		public EIdSetSizeExceeded(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}
	public partial class EIdResolveError
	{
		/// <summary>
		/// Resolver form. The error code and message go to the base together with
		/// default(TIdRaiseMode), which is the value 0, since TIdRaiseMode has no named members.
		/// </summary>
		public EIdResolveError(int AErr, string AMsg, IPVersion AIPVersion) : base(AErr, AMsg, default(TIdRaiseMode)) { }
		/// <summary>
		/// Plain message form, alongside the resolver form above.
		/// </summary>
		public EIdResolveError(string AMsg) : base(AMsg) { }
		public EIdResolveError() { }
		public EIdResolveError(string message, Exception innerException) : base(message, innerException) { }
		public partial class MetaClass { public static new MetaClass Instance; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentException.cs
	public partial class EIdIdentException
	{
		/// <summary>
		/// The Ident exceptions from EIdIdentException to EIdIdentUnknownError follow the
		/// three-constructor pattern. Each nested metaclass half declares one field typed as that
		/// metaclass, ub.blk here.
		/// </summary>
		public EIdIdentException(string AMsg) : base(AMsg) { }
		public EIdIdentException() { }
		public EIdIdentException(string message, Exception innerException) : base(message, innerException) { }
		public partial class ub { public static ub blk; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentHiddenUser.cs
	public partial class EIdIdentHiddenUser
	{
		/// <summary>
		/// Same pattern; uf.blo is the field here.
		/// </summary>
		public EIdIdentHiddenUser(string AMsg) : base(AMsg) { }
		public EIdIdentHiddenUser() { }
		public EIdIdentHiddenUser(string message, Exception innerException) : base(message, innerException) { }
		public partial class uf { public static uf blo; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentInvalidPort.cs
	public partial class EIdIdentInvalidPort
	{
		public EIdIdentInvalidPort(string AMsg) : base(AMsg) { }
		public EIdIdentInvalidPort() { }
		public EIdIdentInvalidPort(string message, Exception innerException) : base(message, innerException) { }
		public partial class ud { public static ud blm; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentNoUser.cs
	public partial class EIdIdentNoUser
	{
		public EIdIdentNoUser(string AMsg) : base(AMsg) { }
		public EIdIdentNoUser() { }
		public EIdIdentNoUser(string message, Exception innerException) : base(message, innerException) { }
		public partial class ue { public static ue bln; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentQueryTimeOut.cs
	public partial class EIdIdentQueryTimeOut
	{
		public EIdIdentQueryTimeOut(string AMsg) : base(AMsg) { }
		public EIdIdentQueryTimeOut() { }
		public EIdIdentQueryTimeOut(string message, Exception innerException) : base(message, innerException) { }
		public partial class uh { public static uh blq; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentReply.cs
	public partial class EIdIdentReply
	{
		public EIdIdentReply(string AMsg) : base(AMsg) { }
		public EIdIdentReply() { }
		public EIdIdentReply(string message, Exception innerException) : base(message, innerException) { }
		public partial class uc { public static uc bll; }
	}

	// ---- Solbevio.Sockets.IdIdent.EIdIdentUnknownError.cs
	public partial class EIdIdentUnknownError
	{
		public EIdIdentUnknownError(string AMsg) : base(AMsg) { }
		public EIdIdentUnknownError() { }
		public EIdIdentUnknownError(string message, Exception innerException) : base(message, innerException) { }
		public partial class ug { public static ug blp; }
	}

	// ---- Solbevio.Sockets.IdNNTP.EIdNNTPNoOnNewGroupsList.cs
	public partial class EIdNNTPNoOnNewGroupsList
	{
		/// <summary>
		/// The NNTP list exceptions from here to EIdNNTPNoOnXOVER repeat the pattern, with one
		/// typed field per nested metaclass, tb.bkk here.
		/// </summary>
		public EIdNNTPNoOnNewGroupsList(string AMsg) : base(AMsg) { }
		public EIdNNTPNoOnNewGroupsList() { }
		public EIdNNTPNoOnNewGroupsList(string message, Exception innerException) : base(message, innerException) { }
		public partial class tb { public static tb bkk; }
	}

	// ---- Solbevio.Sockets.IdNNTP.EIdNNTPNoOnNewNewsList.cs
	public partial class EIdNNTPNoOnNewNewsList
	{
		public EIdNNTPNoOnNewNewsList(string AMsg) : base(AMsg) { }
		public EIdNNTPNoOnNewNewsList() { }
		public EIdNNTPNoOnNewNewsList(string message, Exception innerException) : base(message, innerException) { }
		public partial class tc { public static tc bkl; }
	}

	// ---- Solbevio.Sockets.IdNNTP.EIdNNTPNoOnNewsgroupList.cs
	public partial class EIdNNTPNoOnNewsgroupList
	{
		public EIdNNTPNoOnNewsgroupList(string AMsg) : base(AMsg) { }
		public EIdNNTPNoOnNewsgroupList() { }
		public EIdNNTPNoOnNewsgroupList(string message, Exception innerException) : base(message, innerException) { }
		public partial class ta { public static ta bkj; }
	}

	// ---- Solbevio.Sockets.IdNNTP.EIdNNTPNoOnXHDREntry.cs
	public partial class EIdNNTPNoOnXHDREntry
	{
		public EIdNNTPNoOnXHDREntry(string AMsg) : base(AMsg) { }
		public EIdNNTPNoOnXHDREntry() { }
		public EIdNNTPNoOnXHDREntry(string message, Exception innerException) : base(message, innerException) { }
		public partial class td { public static td bkm; }
	}

	// ---- Solbevio.Sockets.IdNNTP.EIdNNTPNoOnXOVER.cs
	public partial class EIdNNTPNoOnXOVER
	{
		public EIdNNTPNoOnXOVER(string AMsg) : base(AMsg) { }
		public EIdNNTPNoOnXOVER() { }
		public EIdNNTPNoOnXOVER(string message, Exception innerException) : base(message, innerException) { }
		public partial class te { public static te bkn; }
	}

	// ---- Solbevio.Sockets.IdReplyIMAP4.EIdReplyIMAP4Error.cs
	public partial class EIdReplyIMAP4Error
	{
		/// <summary>
		/// IMAP4 form. AReplyMessage goes to the base's message constructor, the same one the
		/// single-argument form below calls.
		/// </summary>
		public EIdReplyIMAP4Error(string AReplyMessage, aej ACommandType) : base(AReplyMessage) { }
		public EIdReplyIMAP4Error(string AMsg) : base(AMsg) { }
		public EIdReplyIMAP4Error() { }
		public EIdReplyIMAP4Error(string message, Exception innerException) : base(message, innerException) { }
		public partial class va { public static va bmj; }
	}

	// ---- Solbevio.Sockets.cs
	public partial class EHL7CommunicationError
	{
		/// <summary>
		/// AMessage goes to the base and the interface name is stored. new
		/// EHL7CommunicationError("lab", "timeout") therefore passes "timeout" to the base and has
		/// InterfaceName "lab".
		/// </summary>
		public EHL7CommunicationError(string AnInterfaceName, string AMessage) : base(AMessage) { InterfaceName = AnInterfaceName; }
		/// <summary>
		/// Get-only auto-property: it can be set only during construction, so the name given then
		/// stays for the exception's lifetime.
		/// </summary>
		public string InterfaceName { get; }
	}
	public partial class FTPListOutputItem
	{
		/// <summary>
		/// The owner collection is passed straight to the base item constructor.
		/// </summary>
		public FTPListOutputItem(TCollection AOwner) : base(AOwner) { }
	}
	public partial class EIdFileSystemPermissionDenied
	{
		/// <summary>
		/// The file-system exceptions from here to EIdFileSystemNotADir have only the three
		/// forwarding constructors in this file and no metaclass field.
		/// </summary>
		public EIdFileSystemPermissionDenied(string AMsg) : base(AMsg) { }
		public EIdFileSystemPermissionDenied() { }
		public EIdFileSystemPermissionDenied(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFileSystemException
	{
		public EIdFileSystemException(string AMsg) : base(AMsg) { }
		public EIdFileSystemException() { }
		public EIdFileSystemException(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFileSystemCannotRemoveDir
	{
		public EIdFileSystemCannotRemoveDir(string AMsg) : base(AMsg) { }
		public EIdFileSystemCannotRemoveDir() { }
		public EIdFileSystemCannotRemoveDir(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFileSystemFileNotFound
	{
		public EIdFileSystemFileNotFound(string AMsg) : base(AMsg) { }
		public EIdFileSystemFileNotFound() { }
		public EIdFileSystemFileNotFound(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFileSystemNotAFile
	{
		public EIdFileSystemNotAFile(string AMsg) : base(AMsg) { }
		public EIdFileSystemNotAFile() { }
		public EIdFileSystemNotAFile(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFileSystemNotADir
	{
		public EIdFileSystemNotADir(string AMsg) : base(AMsg) { }
		public EIdFileSystemNotADir() { }
		public EIdFileSystemNotADir(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class ReplyFTP
	{
		/// <summary>
		/// Passes the reply texts to the base together with the collection.
		/// </summary>
		public ReplyFTP(TCollection ACollection, Replies AReplyTexts) : base(ACollection, AReplyTexts) { }
		/// <summary>
		/// Collection-only form: this constructor passes no reply texts to the base.
		/// </summary>
		public ReplyFTP(TCollection ACollection) : base(ACollection) { }
	}
	public partial class EIdFTPServerNoOnListDirectory
	{
		/// <summary>
		/// The FTP server exceptions from here to EIdFTPImplicitTLSRequiresSSL also carry only the
		/// three forwarding constructors.
		/// </summary>
		public EIdFTPServerNoOnListDirectory(string AMsg) : base(AMsg) { }
		public EIdFTPServerNoOnListDirectory() { }
		public EIdFTPServerNoOnListDirectory(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFTPServerException
	{
		public EIdFTPServerException(string AMsg) : base(AMsg) { }
		public EIdFTPServerException() { }
		public EIdFTPServerException(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFTPBoundPortMaxGreater
	{
		public EIdFTPBoundPortMaxGreater(string AMsg) : base(AMsg) { }
		public EIdFTPBoundPortMaxGreater() { }
		public EIdFTPBoundPortMaxGreater(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFTPCannotBeNegative
	{
		public EIdFTPCannotBeNegative(string AMsg) : base(AMsg) { }
		public EIdFTPCannotBeNegative() { }
		public EIdFTPCannotBeNegative(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFTPBoundPortMinLess
	{
		public EIdFTPBoundPortMinLess(string AMsg) : base(AMsg) { }
		public EIdFTPBoundPortMinLess() { }
		public EIdFTPBoundPortMinLess(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class EIdFTPImplicitTLSRequiresSSL
	{
		public EIdFTPImplicitTLSRequiresSSL(string AMsg) : base(AMsg) { }
		public EIdFTPImplicitTLSRequiresSSL() { }
		public EIdFTPImplicitTLSRequiresSSL(string message, Exception innerException) : base(message, innerException) { }
	}
	public partial class UserAccount
	{
		/// <summary>
		/// The owner collection goes straight to the base item constructor; UserAccount adds
		/// nothing else in this file.
		/// </summary>
		public UserAccount(TCollection ACollection) : base(ACollection) { }
	}

	// ---- TCPServer.cs.pp.cs
	public partial class EIdTCPServerError
	{
		/// <summary>
		/// Same three forms. The nested MetaClass keeps no field: Instance reads bdk on each
		/// access, so it returns whatever bdk holds at that moment.
		/// </summary>
		public EIdTCPServerError(string AMsg) : base(AMsg) { }
		public EIdTCPServerError() { }
		public EIdTCPServerError(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>The metaclass ly under the name Solbevio.Sockets.MetaClasses.cs gives it.</summary>
		[ComVisible(false)][CLSCompliant(false)]
		public new class MetaClass : ly { public static new ly Instance => bdk; }
	}
}
