using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.Base
{
	/// <summary>
	/// Common base of the forms of the Studio and the editor.
	/// </summary>
	public class FormTemplate : Form
	{
	}

	/// <summary>
	/// Base of the modal dialogs.
	/// </summary>
	public class FormTemplateDialog : FormTemplate
	{
	}

	/// <summary>
	/// Base of the main windows (the Studio's main form and the HTML editor).
	/// </summary>
	public class FormTemplateMain : FormTemplate
	{
		/// <summary>
		/// The class of the application's main form, set by Main before the first form is created.
		/// </summary>
		public static Type MainFormClass;

		public static void EnableVisualStyles()
		{
			Application.EnableVisualStyles();
			Application.DoEvents();
		}

		/// <summary>
		/// Rebuilds an image list as a 32-bit list with the same images, keys and size, so that
		/// images with an alpha channel keep it.
		/// </summary>
		protected void ReFillImageList(ref ImageList AList)
		{
			if (AList == null)
				return;

			ImageList list = new ImageList();
			list.ColorDepth = ColorDepth.Depth32Bit;
			list.ImageSize = AList.ImageSize;
			list.TransparentColor = AList.TransparentColor;
			for (int i = 0; i < AList.Images.Count; i++)
			{
				string key = AList.Images.Keys[i];
				Image image = AList.Images[i];
				if (string.IsNullOrEmpty(key))
					list.Images.Add(image);
				else
					list.Images.Add(key, image);
			}
			AList = list;
		}

		protected void ShowWaitCursor(bool AWait)
		{
			Cursor.Current = AWait ? Cursors.WaitCursor : Cursors.Default;
			UseWaitCursor = AWait;
		}
	}
}
