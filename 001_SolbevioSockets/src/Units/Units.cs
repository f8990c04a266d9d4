// Unit classes that the exception classes run (typeof(...).TypeHandle) and that no file declares.
// They hold no unit state; IdGlobal also holds IsNumeric, which ReplyFTP calls.
namespace Solbevio.Sockets.Units
{
	public sealed class IdAuthenticationDigest { }
	public sealed class IdCoderBinHex4 { }
	public sealed class IdCustomHTTPServer { }
	public sealed class IdException { }
	public sealed class IdExceptionCore { }
	public sealed class IdIMAP4 { }
	public sealed class IdIMAP4Server { }
	public sealed class IdSASLCollection { }
	public sealed class IdSASLOTP { }
	public sealed class IdSASLUserPass { }
	public sealed class IdSMTPRelay { }
	public sealed class IdStack { }

	public sealed class IdGlobal
	{
		/// <summary>True when AString is not empty and holds only the digits 0-9.</summary>
		public static bool IsNumeric(string AString)
		{
			if (string.IsNullOrEmpty(AString)) return false;
			foreach (char c in AString)
				if (c < '0' || c > '9') return false;
			return true;
		}
	}
}
