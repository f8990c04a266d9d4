/*
 * Keeps one running instance per user. The first launch listens on a loopback TCP port, writes the
 * port number to a per-user file in the temp folder and raises MyEvent with its own arguments. A
 * later launch reads that port, sends its arguments as a count line followed by one line per
 * argument, and returns. A background thread in the first instance reads each such message and
 * raises MyEvent on the thread that created FInvoker, marking the arguments as not from a new
 * instance.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio
{
	/// <summary>
	/// bNewInstance is true for the first instance's own startup arguments and false for arguments
	/// handed over from a later launch.
	/// </summary>
	[System.Serializable ]
	public class MyEventArgs : System.EventArgs
	{
		public	string [] strArgs;
		public	bool bNewInstance;

		public MyEventArgs(string [] strNewArgs, bool NewInst)
		{
			strArgs = strNewArgs;
			bNewInstance = NewInst;
		}
	}

	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public int cbData;
		public IntPtr lpData;
	}

	public class SingleInstance
	{
		// The running instance listens on a loopback port; the port is kept in this file while it runs.
		internal static string PortFile = Path.Combine(Path.GetTempPath(), "Torrerix.IntraWeb.Studio." + Environment.UserName + ".instance");

		// Hands the arguments to a running instance; false when none answers.
		internal static bool SendToRunning(string[] AArgs)
		{
			try
			{
				// Any failure (no port file, a non-numeric port, nothing listening) lands in the
				// catch, so the caller goes on to become the first instance.
				int port = int.Parse(File.ReadAllText(PortFile).Trim());
				using (TcpClient client = new TcpClient())
				{
					client.Connect(IPAddress.Loopback, port);
					using (StreamWriter w = new StreamWriter(client.GetStream(), Encoding.UTF8))
					{
						w.WriteLine(AArgs.Length);
						// Line breaks become spaces because the receiver reads one argument per
						// line; an embedded newline would split an argument and shift the count.
						foreach (string a in AArgs)
							w.WriteLine(a.Replace("\r", " ").Replace("\n", " "));
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public class SingleInstanceHandler
	{
		public event MyEventHandler MyEvent;

		private TcpListener FListener;
		// Created on the thread that runs the first instance's window: hand-overs run there
		private Control FInvoker;

		public void Run(string[] args)
		{
			if (args == null)
				args = new string[0];

			if (SingleInstance.SendToRunning(args))
				return;

			// Port 0 lets the system choose a free port; the chosen one is read back from
			// LocalEndpoint after Start.
			FListener = new TcpListener(IPAddress.Loopback, 0);
			FListener.Start();
			File.WriteAllText(SingleInstance.PortFile, ((IPEndPoint)FListener.LocalEndpoint).Port.ToString());
			Thread listen = new Thread(new ThreadStart(Listen));
			listen.IsBackground = true;
			// The control's handle is created on this thread before the listener starts, since
			// Listen calls BeginInvoke on it and that marshals to this thread.
			FInvoker = new Control();
			FInvoker.CreateControl();
			listen.Start();
			try
			{
				// The handler runs synchronously here, so Run returns only when it does; the
				// listener and port file stay in place for that whole time.
				OnMyEvent(new MyEventArgs(args, true));
			}
			finally
			{
				// Stopping the listener ends the blocked AcceptTcpClient with an exception, which
				// the catch clauses in Listen turn into a return.
				FListener.Stop();
				try
				{
					File.Delete(SingleInstance.PortFile);
				}
				catch (Exception)
				{
				}
			}
		}

		private void Listen()
		{
			while (true)
			{
				string[] args;
				try
				{
					using (TcpClient client = FListener.AcceptTcpClient())
					using (StreamReader r = new StreamReader(client.GetStream(), Encoding.UTF8))
					{
						// A missing or non-numeric count line throws and falls to the general
						// catch, which drops that connection and keeps listening.
						args = new string[int.Parse(r.ReadLine())];
						for (int i = 0; i < args.Length; i++)
							args[i] = r.ReadLine();
					}
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (SocketException)
				{
					return;
				}
				catch (Exception)
				{
					continue;
				}

				// The handler runs on the thread of the running window
				MyEventArgs e = new MyEventArgs(args, false);
				// BeginInvoke does not wait, so the loop returns to accepting while the handler is
				// still queued.
				FInvoker.BeginInvoke(new MyEventHandler(delegate(object s, MyEventArgs a) { OnMyEvent(a); }), this, e);
			}
		}

		protected virtual void OnMyEvent(MyEventArgs e)
		{
			if (MyEvent != null)
				MyEvent(this, e);
		}
	}
}
