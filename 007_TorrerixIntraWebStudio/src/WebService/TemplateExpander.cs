/*
 * Replaces each "{%DOC.…%}" placeholder in the text, then each "{%FOLDER.…%}" one, with the value
 * ExpandFieldReference returns for the name between the markers, passing the flag through
 * unchanged.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Windows.Forms;

using Torrerix.IntraWeb.Studio;

namespace Torrerix.IntraWeb.Studio.WebService
{
  internal partial class WDMBase
  {
    internal string ExpandPlaceholders(DocInfo doc, string text, bool flag)
    {
      int i = text.IndexOf("{%DOC.");
      while (i > -1)
      {
        int j = text.IndexOf("%}", i);
        // Takes the name without the braces, e.g. "{%DOC.Title%}" at i=0 gives j=11 and
        // Substring(2, 9) = "DOC.Title"; a closing "%}" must follow the opener.
        string path = text.Substring(i + 2, j - i - 2);
        string a = ExpandFieldReference(doc, path, flag);
        // Replace changes every copy of the placeholder at once, so repeats are looked up only
        // once.
        text = text.Replace("{%" + path + "%}", a);
        i = text.IndexOf("{%DOC.", i + 1);
      }

      i = text.IndexOf("{%FOLDER.");
      while (i > -1)
      {
        int j = text.IndexOf("%}", i);
        string f = text.Substring(i + 2, j - i - 2);

        string aa = ExpandFieldReference(doc, f, flag);
        text = text.Replace("{%" + f + "%}", aa);
        i = text.IndexOf("{%FOLDER.", i + 1);
      }
      return text;
    }
  }
}
