/*
 * Starts programs, documents and URLs through the operating system, and checks the Windows
 * registry for a shell verb registered for a file's extension. Execute with one argument hands the
 * target to the shell, or to xdg-open on Unix, while Execute with parameters starts an executable
 * directly. Open, Edit and Print pass a verb to DoAction, which starts the file through
 * ShellExecute with that verb. CanOpen, CanEdit and CanPrint ask CanDoAction whether that verb is
 * registered for the file's type.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace Torrerix.IntraWeb.Studio 
{
	public class Shell
	{
		public static void Execute(string ACommand)
		{
			// Mono's shell execute finds no handler for a URL or document: the desktop's opener starts it
			if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
				Process.Start("xdg-open", "\"" + ACommand + "\"");
			else
				Process.Start(ACommand);
		}

		/// <summary>
		/// Runs ACommand directly with AParams as its command line, bypassing the shell, so
		/// ACommand must name an executable rather than a document or URL.
		/// </summary>
		public static void Execute(string ACommand, string AParams)
		{
			Process p = new Process();
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.FileName = ACommand;
			p.StartInfo.Arguments = AParams;
			p.StartInfo.RedirectStandardOutput = false;
			p.Start();
		}

		/// <summary>
		/// With UseShellExecute set, the handler registered for the file's type carries out AVerb.
		/// </summary>
		public static void ShellExecute(string AVerb, string AFilename)
		{
			Process proc = new Process();
			proc.StartInfo.FileName = AFilename;
			proc.StartInfo.Arguments = "";
			proc.StartInfo.Verb = AVerb;
			proc.StartInfo.UseShellExecute = true;
			proc.StartInfo.RedirectStandardOutput = false;
			bool started = proc.Start();
		}

		/// <summary>
		/// Two lookups: for "a.txt" it opens HKEY_CLASSES_ROOT\.txt, reads its default value (a
		/// type name such as "txtfile"), then checks for HKEY_CLASSES_ROOT\txtfile\Shell\Print. A
		/// missing extension key or default value gives false.
		/// </summary>
		public static bool CanDoAction(string AFile, string AAction)
		{
			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(Path.GetExtension(AFile));
			
			if (k != null) 
			{
				string command = (string)k.GetValue("");
				if (command != null)
				{
					k = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(command + "\\Shell\\" + AAction);
					return k != null;
				}
			}
			return false;
		}

		public static void DoAction(string AFile, string AAction)
		{
			ShellExecute(AAction, AFile);
		}

		public static void Open(string AFile)
		{
			DoAction(AFile, string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f( "B{,}H),~}R(+x\\&zg}&x*):v&zg}", 408980619)));
		}

		public static void Edit(string AFile)
		{
			DoAction(AFile, string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f( "-&q]),~}", 823937451)));
		}

		public static void Print(string AFile)
		{
			DoAction(AFile, "Print");
		}

		public static bool CanEdit(string AFile)
		{
			return CanDoAction(AFile, string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f( "=1w,~}", 2022363468)));
		}

		public static bool CanOpen(string AFile)
		{
			return CanDoAction(AFile, string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f( "B{,}H),~})0)0-2$", 2027247287)));
		}

		/// <summary>
		/// The verb here must match the one Print passes to DoAction.
		/// </summary>
		public static bool CanPrint(string AFile)
		{
			return CanDoAction(AFile, "Print");
		}
	}
}
