using System;
using System.Reflection;

namespace Torrerix.IntraWeb.Studio.Properties
{
	/// <summary>
	/// The studio's text resources (the resource file was not in the repository; these are written anew).
	/// </summary>
	internal class Strings
	{
		internal static string NewFolder1 { get { return "New Folder{0}"; } }
		internal static string NewFolderFmt1 { get { return "New Folder{0}"; } }
		internal static string ProjectExists { get { return "A project with this name already exists."; } }
		internal static string msg_PasswordMismatch { get { return "The password and its confirmation differ."; } }
		internal static string msg_PasswordMinimumLength8 { get { return "The password must have at least 8 characters."; } }
	}
}

namespace Torrerix.IntraWeb.Studio
{
	internal class ResourcesManager
	{
		// Looks a text up by its resource name
		internal static string GetString(string AName)
		{
			PropertyInfo property = typeof(Torrerix.IntraWeb.Studio.Properties.Strings).GetProperty(AName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			return property != null ? (string)property.GetValue(null, null) : AName;
		}
	}
}
