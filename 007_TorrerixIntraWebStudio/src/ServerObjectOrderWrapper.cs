namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// A folder or document in an ordering list: shows its name and carries its ID.
	/// </summary>
	public class ServerObjectOrderWrapper
	{
		public int FPK;
		private FileFolderServer FObject;

		public ServerObjectOrderWrapper(ServerFolder AFolder)
		{
			FObject = AFolder;
			FPK = AFolder.FPK;
		}

		public ServerObjectOrderWrapper(ServerDoc ADoc)
		{
			FObject = ADoc;
			FPK = ADoc.FPK;
		}

		public override string ToString()
		{
			return FObject.GetName();
		}
	}
}
