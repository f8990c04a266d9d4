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
			string regPath =  string.Intern(Resources.com_torrerix_apps_j("1148036463"));
			RegistryKey Key= Registry.LocalMachine.OpenSubKey( Resources.com_torrerix_apps_j("1580032260") + regPath + Resources.com_torrerix_apps_j("1160837971"));
			string command = (string)Key.GetValue("");

			int lastQuote = command.LastIndexOf('"') ;
			string browser = command.Substring(0, lastQuote + 1);
			string argumentsBegin = command.Substring(lastQuote + 1);
			string argumentsRest = string.Intern(Resources.com_torrerix_apps_j("1010905891"));
			string pageToOpen = AURL;

			Process proc = new Process();
			proc.StartInfo.FileName = browser;
			
			proc.StartInfo.Arguments = argumentsBegin + argumentsRest + pageToOpen;
			proc.StartInfo.UseShellExecute = true;
			proc.Start();
		}
	}
}
