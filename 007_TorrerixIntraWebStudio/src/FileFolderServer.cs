/*
 * Base for server-side folders and documents: each node holds its project and parent folder and
 * builds its HTTP path by walking up the parent chain.
 */
using System;

namespace Torrerix.IntraWeb.Studio
{
	public abstract class FileFolderServer
	{
		protected ServerProject FProject;
		protected ServerFolder FParent;

		public ServerProject Project
		{
			get
			{
				return FProject;
			}
		}

		public ServerFolder Parent
		{
			get
			{
				return FParent;
			}
		}

		public string GetHTTPRef()
		{
			return GetHTTPRef(false);
		}

		/// <summary>
		/// The root yields an empty string, or the project name plus a backslash when asked; each
		/// folder below it appends its name and a slash, and other nodes append just their name.
		/// </summary>
		public string GetHTTPRef(bool AIncludeProjectName)
		{
			if (FParent != null)
			{
				if (this is ServerFolder)
					return FParent.GetHTTPRef(AIncludeProjectName) + GetName() + '/';

				return FParent.GetHTTPRef(AIncludeProjectName) + GetName();
			}

			if (AIncludeProjectName)
				return FProject.GetName() + "\\";

			return "";
		}

		/// <summary>
		/// Returns the part after the other node's path when this path starts with it; otherwise
		/// prefixes "../" and retries against that node's parent.
		/// </summary>
		public string GetHTTPRef(FileFolderServer ARelativeTo)
		{
			string path = GetHTTPRef();

			string relative = ARelativeTo.GetHTTPRef();

			if (path.StartsWith(relative))
			{
				// found common path
				return path.Substring(relative.Length);
			}

			// turn into a relative path
			return "../" + GetHTTPRef((FileFolderServer) ARelativeTo.FParent);
		}

		public abstract string GetName();
		public abstract void Rename(string AValue);
		public abstract void MoveTo(ServerFolder ANewParent);

		public override string ToString()
		{
			return GetName();
		}
	}
}
