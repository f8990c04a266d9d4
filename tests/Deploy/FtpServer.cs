using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Deploy
{
	/// <summary>
	/// An FTP server on 127.0.0.1 (Debian's python3-pyftpdlib) on a free port, user deployer/secret,
	/// serving a new folder under /tmp; stopped, and the folder deleted, at Dispose.
	/// </summary>
	public class FtpServer : IDisposable
	{
		public readonly string Root;
		public readonly int Port;
		readonly Process FProcess;

		public FtpServer()
		{
			Root = Path.Combine(Path.GetTempPath(), "ftp_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			FProcess = Process.Start(new ProcessStartInfo("/usr/bin/python3",
				"-m pyftpdlib -i 127.0.0.1 -p " + Port + " -w -d " + Root + " -u deployer -P secret")
				{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
			for (int i = 0; i < 100; i++)
			{
				try { new TcpClient("127.0.0.1", Port).Close(); break; }
				catch (SocketException) { Thread.Sleep(100); }
			}
		}

		public void Dispose()
		{
			FProcess.Kill();
			FProcess.WaitForExit();
			Directory.Delete(Root, true);
		}
	}
}
