/*
 * Opens a URL in the browser named by a command stored in a registry value under
 * HKEY_LOCAL_MACHINE. Without that key it passes the URL to Shell.Execute.
 */
using Microsoft.Win32;
using System.Diagnostics;
using System;
using Torrerix.IntraWeb.Studio.com.torrerix.apps;

namespace Torrerix.IntraWeb.Studio
{
	public class WebBrowser
	{
		public WebBrowser()
		{
		}

		internal static void LaunchDefaultBrowser( string AURL)
		{
			string regPath =  string.Intern(c57a6315d050c928.dd0a22b50fc46e2f("1148036463", 0));
			RegistryKey Key= Registry.LocalMachine.OpenSubKey( c57a6315d050c928.dd0a22b50fc46e2f("1580032260", 0) + regPath + c57a6315d050c928.dd0a22b50fc46e2f("1160837971", 0));
			if (Key == null)
			{
				Shell.Execute(AURL);
				return;
			}
			// Reads the key's default (unnamed) value.
			string command = (string)Key.GetValue("");

			// Splits program from arguments: `"C:\b.exe" -x` cuts after the last quote; with no
			// quotes, `b.exe -x` cuts before the first space, giving "b.exe" and " -x".
			int lastQuote = command.LastIndexOf('"') ;
			if (lastQuote < 0)
				lastQuote = (command + " ").IndexOf(' ') - 1;
			string browser = command.Substring(0, lastQuote + 1);
			string argumentsBegin = command.Substring(lastQuote + 1);
			string argumentsRest = string.Intern(c57a6315d050c928.dd0a22b50fc46e2f("1010905891", 0));

			Process proc = new Process();
			proc.StartInfo.FileName = browser;
			
			proc.StartInfo.Arguments = argumentsBegin + argumentsRest + AURL;
			proc.StartInfo.UseShellExecute = true;
			proc.Start();
		}
	}
}
