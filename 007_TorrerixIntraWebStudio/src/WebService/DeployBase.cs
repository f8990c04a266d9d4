/*
 * Sends deployment output to a target through one interface: callers create folders and write
 * streams through DeployBase, using paths relative to the target root. DeployLocal maps each path
 * under a local folder. DeployFTP turns each path into an FTP request with the location's
 * credentials and settings. BeginDeploy and EndDeploy are hooks that do nothing unless a subclass
 * overrides them.
 */
using System;
using System.IO;
using System.Net;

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
			// The local file is opened, handed to the stream overload and closed again once that
			// overload returns.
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
			// Example: root "C:\site" and path "\img/a.png" give "img/a.png" after normalising and
			// trimming, then "img\a.png" on Windows, so the result is "C:\site\img\a.png". The
			// leading slash is trimmed because Path.Combine returns a rooted second argument
			// unchanged.
			return Path.Combine(FRoot, APath.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
		}

		internal override void MakeDir(string APath)
		{
			Directory.CreateDirectory(LocalPath(APath));
		}

		internal override void Put(string APath, Stream AData)
		{
			string LPath = LocalPath(APath);
			// The parent folder is created first, so a Put needs no earlier MakeDir. File.Create
			// then replaces any existing file.
			Directory.CreateDirectory(Path.GetDirectoryName(LPath));
			// A seekable stream is rewound so that all of it is written. A stream that cannot seek
			// is copied from its current position.
			if (AData.CanSeek)
				AData.Position = 0;
			using (FileStream LFile = File.Create(LPath))
				AData.CopyTo(LFile);
		}
	}
}

namespace Torrerix.IntraWeb.Studio.WebService
{
	// A deployment to an FTP server: the location's host, port, user, remote root and passive mode.
	public class DeployFTP : DeployBase
	{
		private DeployFTPInfo FInfo;
		private string FPassword;

		internal DeployFTP(DeployFTPInfo AInfo, string APassword)
		{
			FInfo = AInfo;
			FPassword = APassword;
		}

		private FtpWebRequest Request(string APath, string AMethod)
		{
			// Example: RemoteRoot "/www/" and path "docs\a.htm" give "www/docs/a.htm". A null
			// RemoteRoot gives "/docs/a.htm", and the outer Trim turns that into "docs/a.htm".
			string LPath = ((FInfo.RemoteRoot ?? "").Trim('/', '\\') + "/" + APath.Replace('\\', '/').Trim('/')).Trim('/');
			FtpWebRequest LRequest = (FtpWebRequest)WebRequest.Create("ftp://" + FInfo.Host + ":" + FInfo.Port + "/" + LPath);
			LRequest.Method = AMethod;
			LRequest.Credentials = new NetworkCredential(FInfo.Username, FPassword);
			LRequest.UsePassive = FInfo.Passive;
			// Binary mode transfers the bytes unchanged.
			LRequest.UseBinary = true;
			return LRequest;
		}

		// Creates each folder of the path; one that is already there is kept.
		internal override void MakeDir(string APath)
		{
			string LPath = "";
			foreach (string LPart in APath.Replace('\\', '/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// The path grows one part at a time: "a/b" sends MakeDirectory for "a/" and then
				// for "a/b/".
				LPath += LPart + "/";
				try
				{
					Request(LPath, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
				}
				catch (WebException E)
				{
					FtpWebResponse LResponse = E.Response as FtpWebResponse;
					// Only an FTP response with status ActionNotTakenFileUnavailable is passed
					// over. A failure with no FTP response, or with any other status, is rethrown.
					if (LResponse == null || LResponse.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
						throw;
				}
			}
		}

		internal override void Put(string APath, Stream AData)
		{
			FtpWebRequest LRequest = Request(APath, WebRequestMethods.Ftp.UploadFile);
			if (AData.CanSeek)
				AData.Position = 0;
			using (Stream LStream = LRequest.GetRequestStream())
				AData.CopyTo(LStream);
			// Asking for the response after the request stream is closed completes the upload and
			// surfaces any server error.
			LRequest.GetResponse().Close();
		}
	}
}
