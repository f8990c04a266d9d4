/*
 * Holds the studio's texts as static properties. ResourcesManager.GetString fetches one by its
 * property name through reflection and returns the name itself when no property matches.
 */
using System;
using System.Reflection;

namespace Torrerix.IntraWeb.Studio.Properties
{
	/// <summary>
	/// The studio's text resources (the resource file was not in the repository; these are written anew).
	/// </summary>
	internal class Strings
	{
		/// <summary>
		/// {0} is a format slot; for example, string.Format with 2 gives "New Folder2".
		/// </summary>
		internal static string NewFolder1 { get { return "New Folder{0}"; } }
		internal static string NewFolderFmt1 { get { return "New Folder{0}"; } }
		internal static string ProjectExists { get { return "A project with this name already exists."; } }
		internal static string msg_PasswordMismatch { get { return "The password and its confirmation differ."; } }
		internal static string msg_PasswordMinimumLength8 { get { return "The password must have at least 8 characters."; } }
		internal static string TestLocation { get { return "Test deployment location"; } }
		/// <summary>
		/// Ends with a space so a following text can be appended.
		/// </summary>
		internal static string TestLocationShow { get { return "Contents of "; } }
		internal static string TestLocationShow_Root { get { return "the root folder"; } }
		internal static string DeployTest_State0 { get { return "Preparing..."; } }
		internal static string DeployTest_State1 { get { return "Connecting..."; } }
		internal static string DeployTest_State2 { get { return "Disconnecting..."; } }
		internal static string DeployTest_State3 { get { return "Changing directory..."; } }
		internal static string DeployTest_State4 { get { return "Listing..."; } }
		/// <summary>
		/// Ends with a colon and space so the failure reason can be appended.
		/// </summary>
		internal static string DeployTest_State5 { get { return "The test failed: "; } }
		internal static string DeployTest_Finished { get { return "The test succeeded."; } }
	}
}

namespace Torrerix.IntraWeb.Studio
{
	internal class ResourcesManager
	{
		// Looks a text up by its resource name
		internal static string GetString(string AName)
		{
			// NonPublic is needed because the properties are internal. Static is needed because
			// they belong to no instance, which is why GetValue gets null.
			PropertyInfo property = typeof(Torrerix.IntraWeb.Studio.Properties.Strings).GetProperty(AName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			// An unknown name comes back unchanged, e.g. GetString("Missing") returns "Missing",
			// so a wrong key shows as text instead of throwing.
			return property != null ? (string)property.GetValue(null, null) : AName;
		}
	}
}
