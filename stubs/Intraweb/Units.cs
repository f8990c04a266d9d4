// Stand-in for the page runtime that namespace Torrerix.Intraweb.Units names (a product that is neither in
// the repository nor served by a registry). It holds only what the page dispatcher (006) calls: the handler
// factory base, the licence key hand-over, the runtime start and the reference-service slot. It renders no
// runtime page: a request that the dispatcher hands to the runtime is answered 501.
using System;
using System.ComponentModel.Design;
using System.Web;

namespace Torrerix.Intraweb.Units
{
	public static class Global
	{
		private static string licenseKey;

		// Keeps the licence text handed over by the host; the stand-in checks nothing and grants nothing.
		public static void SetLicenseKey(string key)
		{
			licenseKey = key;
		}
	}

	public static class NETPageModeInit
	{
		// Starts the page runtime; the stand-in has no runtime to start.
		public static void IWRun()
		{
		}
	}

	public static class NETPageModeWebDispatcherModule
	{
		// Resolves page names to page objects for the runtime.
		public static IReferenceService GReferenceService;
	}

	public class TDotNETFactory : IHttpHandlerFactory
	{
		private static readonly object initLock = new object();
		private static bool initialized;

		// Called once per application, before the first request is dispatched.
		protected virtual void InitializeApplication()
		{
		}

		public virtual IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
		{
			return new RuntimePageHandler();
		}

		public virtual void ReleaseHandler(IHttpHandler handler)
		{
		}

		IHttpHandler IHttpHandlerFactory.GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
		{
			lock (initLock)
			{
				if (!initialized)
				{
					InitializeApplication();
					initialized = true;
				}
			}
			return GetHandler(context, requestType, url, pathTranslated);
		}

		private class RuntimePageHandler : IHttpHandler
		{
			public void ProcessRequest(HttpContext context)
			{
				context.Response.StatusCode = 501;
				context.Response.ContentType = "text/plain";
				context.Response.Write("The page runtime is a stand-in here and renders no pages.");
			}

			public bool IsReusable
			{
				get { return true; }
			}
		}
	}
}
