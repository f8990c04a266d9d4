using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// Icons and type names of files by extension. The image lists get one image for each extension met;
	/// the image is drawn here, as the system's icons can't be asked for on every platform.
	/// </summary>
	public class FileIcons
	{
		private static ImageList FLargeImageList;
		private static ImageList FSmallImageList;
		private static Hashtable FIconIds = new Hashtable();

		public static void SetLargeImageList(ImageList AList)
		{
			FLargeImageList = AList;
		}

		public static void SetSmallImageList(ImageList AList)
		{
			FSmallImageList = AList;
		}

		public static ImageList GetSmallImageList()
		{
			return FSmallImageList;
		}

		private static Image DrawIcon(Size ASize, string AExtension)
		{
			Bitmap image = new Bitmap(ASize.Width, ASize.Height);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.White);
				g.DrawRectangle(Pens.Gray, 0, 0, ASize.Width - 1, ASize.Height - 1);
			}
			return image;
		}

		// Index of the icon of the extension (".GIF") in both image lists
		public static int GetIconId(string AExtension)
		{
			string key = AExtension.ToUpper();
			if (FIconIds.Contains(key))
				return (int)FIconIds[key];

			int id = -1;
			if (FSmallImageList != null)
			{
				FSmallImageList.Images.Add(DrawIcon(FSmallImageList.ImageSize, key));
				id = FSmallImageList.Images.Count - 1;
			}
			if (FLargeImageList != null)
			{
				while (FLargeImageList.Images.Count < id)
					FLargeImageList.Images.Add(DrawIcon(FLargeImageList.ImageSize, ""));
				FLargeImageList.Images.Add(DrawIcon(FLargeImageList.ImageSize, key));
				if (id == -1)
					id = FLargeImageList.Images.Count - 1;
			}
			FIconIds[key] = id;
			return id;
		}

		public static string GetTypeName(string AExtension)
		{
			string ext = AExtension.TrimStart('.').ToUpper();
			return ext == "" ? "File" : ext + " File";
		}
	}
}
