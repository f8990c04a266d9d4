using System;
using System.IO;

namespace Torrerix.IntraWeb.Studio.WebService
{
	// Where a deployment writes its files. Paths are relative to the target's root.
	public abstract class DeployBase
	{
		internal virtual void BeginDeploy()
		{
		}

		internal virtual void EndDeploy()
		{
		}

		internal abstract void MakeDir(string APath);

		internal abstract void Put(string APath, Stream AData);

		internal virtual void Put(string ALocalFile, string APath)
		{
			using (FileStream LFile = File.OpenRead(ALocalFile))
				Put(APath, LFile);
		}
	}

	// A deployment into a folder on this machine.
	public class DeployLocal : DeployBase
	{
		private string FRoot;

		internal DeployLocal(string ARoot)
		{
			FRoot = ARoot;
		}

		private string LocalPath(string APath)
		{
			return Path.Combine(FRoot, APath.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
		}

		internal override void MakeDir(string APath)
		{
			Directory.CreateDirectory(LocalPath(APath));
		}

		internal override void Put(string APath, Stream AData)
		{
			string LPath = LocalPath(APath);
			Directory.CreateDirectory(Path.GetDirectoryName(LPath));
			if (AData.CanSeek)
				AData.Position = 0;
			using (FileStream LFile = File.Create(LPath))
				AData.CopyTo(LFile);
		}
	}
}
