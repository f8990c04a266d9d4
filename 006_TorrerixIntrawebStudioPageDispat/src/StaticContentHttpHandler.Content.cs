using System.IO;
using System.Text;

namespace Torrerix.Intraweb.Studio.PageDispatcher
{
  public partial class StaticContentHttpHandler
  {
    // Reads a file as text; it is written back as UTF-8 after the flags are replaced
    private string GetFileContent(string fileLocalPath)
    {
      return File.ReadAllText(fileLocalPath, Encoding.UTF8);
    }
  }
}
