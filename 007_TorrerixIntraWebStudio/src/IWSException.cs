/*
 * Parses exception text marked with IWS tags. The class name lies between IWSClass and IWSMessage,
 * the message between the next IWSMessage pair, and the stack between IWSStack and IWSException.
 * Untagged text yields an empty string.
 */
using System;

namespace Torrerix.IntraWeb.Studio
{
	public class IWSException
	{
		public static bool IsIWSException(string AMessage)
		{
			return AMessage.IndexOf("IWSIWS") > -1;
		}

		public static string GetClassName(string AMessage)
		{
			if (!IsIWSException(AMessage))
			{
				return "";
			}
			// The offset 8 skips the IWSClass tag and 10 skips IWSMessage; if a tag is missing,
			// Substring throws.
			AMessage = AMessage.Substring(AMessage.IndexOf("IWSClass")+8);
			string result = AMessage.Substring(0, AMessage.IndexOf("IWSMessage"));

			AMessage = AMessage.Substring(result.Length+10);

			AMessage = AMessage.Substring(0, AMessage.IndexOf("IWSMessage"));

			return result;
		}

		public static string GetExceptionMessage(string AMessage)
		{
			if (!IsIWSException(AMessage))
			{
				return "";
			}

			int index = AMessage.IndexOf("IWSClass");
			AMessage = AMessage.Substring(index+8);
			string className = AMessage.Substring(0, AMessage.IndexOf("IWSMessage"));
			AMessage = AMessage.Substring(className.Length+10);
			AMessage = AMessage.Substring(0, AMessage.IndexOf("IWSMessage"));
			return AMessage;
		}

		public static string GetExceptionStack(string AMessage)
		{
			if (!IsIWSException(AMessage))
			{
				return "";
			}
	
			// The offset 8 skips the IWSStack tag; text after the second IWSStack up to
			// IWSException is returned.
			AMessage = AMessage.Substring(AMessage.IndexOf("IWSStack")+8);
			string className = AMessage.Substring(0, AMessage.IndexOf("IWSStack"));
			AMessage = AMessage.Substring(className.Length+8);
			AMessage = AMessage.Substring(0, AMessage.IndexOf("IWSException"));
			return AMessage;
		}

	}
}
