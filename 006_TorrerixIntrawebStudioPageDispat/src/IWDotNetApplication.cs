/*
 * Chooses an HTTP handler for each request. A "/iwres" path info gets an embedded stylesheet.
 * Other paths are refused if they contain ".." or fall outside the application root. Files not
 * ending in .aspx or .iwp are served as static content. For those two extensions, the file is read
 * as XML, and attributes of its page element name a target. An .iwp target is recorded in ltFiles
 * and passed to the base factory. An .aspx target gets a language suffix and is served statically.
 * ltFiles is shared with the ReferenceService built at start-up, and any exception becomes a 500
 * page.
 */
using System;
using System.IO;
using System.Web;
using System.Collections;
using Torrerix.Intraweb.Units;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Studio.PageDispatcher
{
	public class IWDotNetApplication: TDotNETFactory
	{
		private const string ext = ".iwp";
		private const string aspxExtension = ".aspx";

		private const string fileName = "fileName";
		private const string isMultiLang = "isMultiLang";
		private const string defaultLang = "defaultLang";

		private const string cacheControl = "cacheControl";

		/// <summary>
		/// Maps a lower-case file name without extension to the fileName attribute that registered
		/// it. The table is wrapped as synchronized because concurrent requests write it, and
		/// ReferenceService reads this same instance.
		/// </summary>
		private Hashtable ltFiles = Hashtable.Synchronized(new Hashtable());

		
		protected override void InitializeApplication()
		{
			string AppPath = AppDomain.CurrentDomain.BaseDirectory;

			// The license file is optional; when it is absent, no key is set.
			if (File.Exists(AppPath + @"bin\License.xml"))
			{
				FileStream fs = File.OpenRead(AppPath + @"bin\License.xml");
				string licKey = new StreamReader(fs).ReadToEnd();
				fs.Close();

				Global.SetLicenseKey(licKey);
			}

			base.InitializeApplication();
			NETPageModeInit.IWRun();
			// Handing over ltFiles means names that GetHandler registers later can be resolved
			// through GReferenceService.
			IReferenceService rs = new ReferenceService(ltFiles);
			NETPageModeWebDispatcherModule.GReferenceService = rs;

		}
		
		
		public override IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated) 
		{
			IHttpHandler r;
			string headerUrl;
			try
			{
				// The comparison is lower-cased, so "/IWRes" also matches.
				if (context.Request.PathInfo.ToLower() == "/iwres")
				{
					r = new ResourceHttpHandler("Torrerix.Intraweb.Studio.PageDispatcher.IWStudio.-IWResources-.Default.css");
				}
				else
				{
					string d = AppDomain.CurrentDomain.BaseDirectory;
					d = d.Replace("\\","/");
					if (!d.EndsWith("/"))
						d = d + "/";

					// Example: a base directory of C:\app\bin\ becomes "C:/app/bin/", and removing
					// the last 4 characters gives "C:/app/".
					string appRoot = d;
					if (appRoot.ToLower().EndsWith("bin/"))
						appRoot = appRoot.Substring(0, appRoot.Length - 4);

					String HeaderLang = "";

					if (pathTranslated.IndexOf("..") > -1)
					{
						r = new ErrorHttpHandler(403, "Forbidden", url);
						return r;
					}

					// A non-empty STR query value sets the language and is kept in a cookie for a
					// year. Otherwise the cookie is read, and with neither HeaderLang stays empty.
					if ((context.Request.QueryString["STR"] != null) && (context.Request.QueryString["STR"] != ""))
					{
						HeaderLang = context.Request.QueryString["STR"];

						HttpCookie cookie = new HttpCookie("StudioTestRun", HeaderLang);
						cookie.Expires = DateTime.Now.AddYears(1);
						context.Response.Cookies.Add(cookie);
					}
					else if (context.Request.Cookies["StudioTestRun"] != null)
					{
						HeaderLang = context.Request.Cookies["StudioTestRun"].Value;
					}

					// Both sides use forward slashes and lower case, so "C:\App\x.aspx" matches
					// the root "c:/app/".
					if (!pathTranslated.Replace("\\","/").ToLower().StartsWith(appRoot.ToLower()))
					{
						r = new ErrorHttpHandler(403, "Forbidden", url);
						return r;
					}

					String path = Path.GetExtension(pathTranslated);
					// This comparison is case-sensitive, so a ".ASPX" file is served as static
					// content.
					if ((path != aspxExtension) && (path != ext))
					{
						r = new StaticContentHttpHandler(pathTranslated, null, pathTranslated);
						return r;
					}

					if (!File.Exists(pathTranslated))
					{
						r = new ErrorHttpHandler(404, "", url);
						return r;
					}

					String AFileName = null;
					Boolean IsMultiLang = false;
					String ADefaultLang = "";
					String ACacheControl = null;
					Boolean ForceLanguage = false;

					// With a null XmlResolver, external DTDs and entities are not fetched. If
					// there are several page elements, later attribute values overwrite earlier
					// ones. A non-boolean flag makes Convert.ToBoolean throw, which ends in a 500
					// page.
					XmlTextReader reader = new XmlTextReader(pathTranslated);
					reader.XmlResolver = null;
					while (reader.Read())
					{
						if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "page"))
						{
							while (reader.MoveToNextAttribute())
							{
								string attrName = reader.Name;
								string attrValue = reader.Value;

								if (attrName == fileName)
									AFileName = attrValue;
								else if (attrName == isMultiLang)
									IsMultiLang = Convert.ToBoolean(attrValue);
								else if (attrName == "ForceLanguage")
									ForceLanguage = Convert.ToBoolean(attrValue);
								else if (attrName == defaultLang)
									ADefaultLang = attrValue;
								else if (attrName == cacheControl)
									ACacheControl = attrValue;
							}
						}
					}
					reader.Close();

					if (AFileName == null)
					{
						r = new ErrorHttpHandler(500, "Missing file name", url);
						return r;
					}

					// Example: "Main.iwp" is stored under the key "main", and the request then
					// goes unchanged to the base factory.
					if (Path.GetExtension(AFileName) == ext)
					{
						string name = Path.GetFileNameWithoutExtension(AFileName).ToLower();

						if (ltFiles.ContainsKey(name))
						{
							ltFiles.Remove(name);
						}

						ltFiles[name] = AFileName;

						r = base.GetHandler(context, requestType, url, pathTranslated);
						return r;
					}

					string dir = System.IO.Path.GetDirectoryName(pathTranslated);

					if (IsMultiLang && !ForceLanguage)
					{
						headerUrl = context.Request.Headers["Accept-Language"];

						if ((headerUrl != null) && (headerUrl != ""))
						{
							// Example: "pt-BR,pt;q=0.9" is cut at the first '-' or ',' to give
							// "pt". With no header, the default language is used.
							int pos = headerUrl.IndexOfAny(new char[2]{'-',','});
							if (pos > -1)
							{
								headerUrl = headerUrl.Substring(0, pos);
							}
						}
						else
						{
							headerUrl = ADefaultLang;
						}

						// Rules for the query or cookie value: empty or "AUTO" uses the browser
						// language, "NONE" uses the default, and any other value is used trimmed.
						if ((HeaderLang == null) || (HeaderLang == ""))
						{
							HeaderLang = headerUrl;
						}
						else
						{
							HeaderLang = HeaderLang.Trim();
							if (HeaderLang.ToUpper() == "NONE")
							{
								HeaderLang = ADefaultLang;
							}
							else if (HeaderLang.ToUpper() == "AUTO")
							{
								HeaderLang = headerUrl;
							}
						}

						// a language is a file name part: one with a path separator names no page here
						char[] separators = new char[2]{'/','\\'};
						if (HeaderLang.IndexOfAny(separators) > -1)
							HeaderLang = ADefaultLang;
						if (headerUrl.IndexOfAny(separators) > -1)
							headerUrl = ADefaultLang;

						// Example: with "index.aspx" and HeaderLang "fr", "index_fr.aspx" is used
						// if it exists in dir. Otherwise the browser-language file is tried, and
						// finally the default suffix is applied without checking that the file
						// exists. Replace acts on every ".aspx" in the name.
						if (System.IO.File.Exists(dir + @"\" + AFileName.Replace(".aspx", "_" + HeaderLang + ".aspx")))
						{
							AFileName = AFileName.Replace(".aspx", "_" + HeaderLang + ".aspx");
						}
						else if (System.IO.File.Exists(dir + @"\" + AFileName.Replace(".aspx", "_" + headerUrl + ".aspx")))
						{
							AFileName = AFileName.Replace(".aspx", "_" + headerUrl + ".aspx");
						}
						else
						{
							AFileName = AFileName.Replace(".aspx", "_" + ADefaultLang + ".aspx");
						}
					}
					else if ((ADefaultLang != "") && !ForceLanguage)
					{
						// Without multi-language support, a set default language always adds its
						// suffix. ForceLanguage leaves the name unchanged in both branches.
						AFileName = AFileName.Replace(".aspx", "_" + ADefaultLang + ".aspx");
					}

					r = new StaticContentHttpHandler(dir + @"\" + AFileName, ACacheControl, AFileName);
				}
			}
			catch(Exception e)
			{
				// The exception message becomes the page content, which ErrorHttpHandler encodes.
				r = new ErrorHttpHandler(500, "Error: " + e.Message, url);
			}

			return r;
		}
	}
}
