/*
 * Renders an HTML error page from a template embedded in this assembly and writes it with a chosen
 * HTTP status. The constructor stores the status, a content text and the request URL.
 * ProcessRequest picks a message and details by status and passes them with the stored values to
 * GetHTMLError, which fills the template's placeholders.
 */
using System;
using System.Web;
using System.IO;

namespace Torrerix.Intraweb.Studio.PageDispatcher
{
	public class ErrorHttpHandler : IHttpHandler
	{
		/// <summary>
		/// Becomes the response status; 404 selects the "File Not Found" wording and any other
		/// value selects "Program Stopped".
		/// </summary>
		private int fStatusCode;
		private String fContent;
		private string fururl;

		public ErrorHttpHandler(int statusCode, String content, string url)
		{
			fStatusCode = statusCode;
			fContent = content;
			fururl = url;
		}

		private String GetHTMLError(string msg, int code, string details, string url, String content)
		{
			System.Type type = this.GetType();
			System.Reflection.Assembly assembly = type.Assembly;
			Stream fs = assembly.GetManifestResourceStream("Elrevia.NetPageLive.Error.html");
			StreamReader sr = new StreamReader(fs);
			string str;
			str = sr.ReadToEnd();

			// The url and content are HTML-encoded before substitution, so characters such as < or
			// & in them show as text.
			url = HttpUtility.HtmlEncode(url);
			content = HttpUtility.HtmlEncode(content);

			str = str.Replace("%ERRORMSG%", msg);
			str = str.Replace("%CONTENT%", content);
			str = str.Replace("%ERRORCODE%", code.ToString());
			str = str.Replace("%ERRORDETAILS%", details);
			str = str.Replace("%URL%", url);
			// Each IWLiveScript marker becomes the encoded url followed by a closing quote and a
			// </script> tag.
			str = str.Replace("IWLiveScript", url + "\"></script>");

			return str;
		}

		public void ProcessRequest(System.Web.HttpContext context)
		{
			System.Web.HttpContext fileContext = context;

			fileContext.Response.StatusCode = this.fStatusCode;

			string msg = "";

			if (fStatusCode == 404)
			{
				msg = GetHTMLError("File Not Found", fStatusCode, "The file you requested was not found on this server.", this.fururl, this.fContent);
			}
			else
			{
				msg = GetHTMLError("Program Stopped", this.fStatusCode, "A program was executed but it stopped with error code:", this.fururl, this.fContent);
			}

			// Write the error page
			context.Response.Write(msg);
		}

		public bool IsReusable
		{
			// A new instance is needed per error because each one holds its own status, content
			// and URL.
			get { return false; }
		}


	}
}
