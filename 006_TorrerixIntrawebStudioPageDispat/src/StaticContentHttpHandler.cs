/*
 * Serves one file for a single request. The constructor stores the file's local path, an optional
 * Cache-Control value and the requested path. ProcessRequest sends the header, then writes the
 * file either raw or after ReplaceFlags has put request values into its text. A missing file, or
 * any exception, is handed to ErrorHttpHandler as status 500.
 */
using System;
using System.Text;
using System.Web;

namespace Torrerix.Intraweb.Studio.PageDispatcher
{
  /// <summary>
  /// Handles static content and errors
  /// </summary>
  public partial class StaticContentHttpHandler :
    IHttpHandler
  {
    private string FileLocalPath;
    private string CacheControl;
    private string RequestedPath;

    public StaticContentHttpHandler(string fileLocalPath, string cacheControl, string requestedPath)
    {
      FileLocalPath = fileLocalPath;
      CacheControl = cacheControl;
      RequestedPath = requestedPath;
    }

    /// <summary>
    /// Scans left to right. Each match is replaced in Result, and Start jumps past the inserted
    /// text, so substituted values are never scanned again.
    /// </summary>
    private string ReplaceFlags(HttpContext context, string contents)
    {
      int Start = 0;

      string Result = contents;

      while (true)
      {
        int Found = Result.IndexOf("{", Start);

        if (Found == -1)
          break;

        // The flag text is taken to start two characters after the brace, so a replacement removes
        // everything from Found-2 through Fin+1.
        Found += 2;

        int Fin = Found > Result.Length ? -1 : Result.IndexOf("}", Found);

        if (Fin == -1)
          break;

        string Flag = Result.Substring(Found, Fin - Found);

        // The flag is trimmed and uppercased, so the lookups below use the uppercase name; for
        // example, " %get.id " looks up parameter ID.
        Flag = Flag.Trim().ToUpper();

        if (Flag.StartsWith("%GET."))
        {
          // A GET parameter
          Flag = Flag.Substring(5);

          Flag = context.Request.Params[Flag];

          if (Flag == null)
            Flag = "";

          // Values are HTML-encoded before insertion, and a missing value becomes empty.
          Flag = HttpUtility.HtmlEncode(Flag);

          Result = Result.Substring(0, Found-2) + Flag + Result.Substring(Fin+2);

          Start = Found - 2 + Flag.Length;
          continue;
        }
        if (Flag.StartsWith("%COOK."))
        {
          // A cookie
          Flag = Flag.Substring(6);

          HttpCookie C = context.Request.Cookies[Flag];
          Flag = C == null ? null : C.Value;

          if (Flag == null)
            Flag = "";

          Flag = HttpUtility.HtmlEncode(Flag);

          Result = Result.Substring(0, Found - 2) + Flag + Result.Substring(Fin + 2);

          Start = Found - 2 + Flag.Length;
          continue;
        }
        if (Flag.StartsWith("$"))
        {
          Flag = Flag.Substring(7);

          Flag = context.Request.ServerVariables[Flag];

          if (Flag == null)
            Flag = "";

          Flag = HttpUtility.HtmlEncode(Flag);

          Result = Result.Substring(0, Found - 2) + Flag + Result.Substring(Fin + 2);

          Start = Found - 2 + Flag.Length;
          continue;
        }

        // Unknown flags starting with a percent sign are written back in braces, others are left as they are
        if (Flag.StartsWith("%"))
        {
          // The flag is written back in its trimmed, uppercased form, and Start skips past it.
          Result = Result.Substring(0, Found - 2) + "{" + Flag + "}" + Result.Substring(Fin + 2);
          Start = Found + Flag.Length;
        }
        else
          Start = Fin;
      }


      return Result;
    }


    public void ProcessRequest(HttpContext context)
    {
      try
      {
        // The header is added before any output is written.
        if (CacheControl != null)
          context.Response.AddHeader("Cache-Control", CacheControl);

        if (System.IO.File.Exists(FileLocalPath))
        {
          // Only paths whose lowercased form ends with this suffix are read through
          // GetFileContent, run through ReplaceFlags and sent as UTF-8 bytes; all other files are
          // streamed unchanged.
          if (FileLocalPath.ToLower().EndsWith(string.Intern(StringDecryptor.Decrypt("", 1500500783))))
          {
            context.Response.BinaryWrite(System.Text.Encoding.UTF8.GetBytes(ReplaceFlags(context, GetFileContent(FileLocalPath))));
          }
          else
            context.Response.WriteFile(FileLocalPath);
        }
        else
          new ErrorHttpHandler(500, RequestedPath + System.Environment.NewLine+"Not Found", context.Request.RawUrl).ProcessRequest(context);
      }
      catch (Exception E)
      {
        new ErrorHttpHandler(500, "Internal Server Error: " + E.Message, context.Request.RawUrl).ProcessRequest(context);
      }
    }

    /// <summary>
    /// Returns false, so ASP.NET never reuses an instance, whose fields hold one request's paths,
    /// across requests.
    /// </summary>
    public bool IsReusable
    {
      get { return false; }
    }
  }
}
