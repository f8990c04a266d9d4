/*
 * Holds interface texts in two forms: short keyed entries in the Strings dictionary, looked up by
 * a code such as "S090", and numbered static fields read directly.
 */
using System.Collections.Generic;

namespace Torrerix.Base
{
	/// <summary>
	/// User interface texts shared by the Studio and the HTML editor.
	/// </summary>
	public class StringResources
	{
		public static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
		{
			{ "S054", "Cancel" },
			{ "S086", "Select a file" },
			{ "S090", "OK" },
		};

		public static string String247 = "Frames: ";
		public static string String289 = "The document holds no frameset.";
		public static string String292 = "Frame: ";
		public static string String293 = "Editable";
		public static string String294 = "Save the frame";
		public static string String295 = "Show the body of the frame";
		public static string String296 = "Save the content of the frame ";
		/// <summary>
		/// String296 ends and String297 starts with a space, so the two can wrap a frame name into
		/// one question.
		/// </summary>
		public static string String297 = " now?";
		public static string String322 = "This operation is currently not supported.";
		public static string String334 = "The document could not be saved: ";
	}
}
