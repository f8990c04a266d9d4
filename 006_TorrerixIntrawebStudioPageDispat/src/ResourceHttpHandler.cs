/*
 * Copies a manifest resource of this assembly to the response as raw bytes. A content type is set
 * only for names ending in ".png"; other resources keep the response's existing type.
 */
using System;
using System.Web;
using System.IO;
using System.Reflection;

namespace Torrerix.Intraweb.Studio.PageDispatcher
{
	public class ResourceHttpHandler : IHttpHandler
	{
		private string fResourceName;
	
		public ResourceHttpHandler(string AResourceName)
		{
			fResourceName = AResourceName;
		}

		public void ProcessRequest(System.Web.HttpContext context)
		{
			Assembly thisExe  = this.GetType().Assembly;

			System.IO.Stream file;
			
		    // GetManifestResourceStream returns null for an unknown name, and then reading
		    // file.Length throws.
		    file = thisExe.GetManifestResourceStream(fResourceName);

            byte[] ADados = new byte[file.Length];

			file.Read(ADados, 0, ADados.Length);

			file.Close();

			if (fResourceName.ToLower().EndsWith(".png"))
			{				
				context.Response.ContentType = "image/png";
			}

			context.Response.BinaryWrite(ADados);
		}  		

		public bool IsReusable
		{
			get { return false; }
		}
	}
}
