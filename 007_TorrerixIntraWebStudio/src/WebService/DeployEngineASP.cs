/*
 * Builds small ASP stub pages that set a few script variables, include a shared engine script
 * through a relative path and call DisplayPage, then uploads them over FTP. GenerateElement and
 * FinalizeDoc both look up a document and send GenerateSourceCode's stream to FTP.Put.
 * PrepareDeployment makes a directory and uploads the engine script embedded in the assembly.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Reflection;
using System.Drawing.Imaging;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Torrerix.Base;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio.WebService
{
	public class DeployEngineASP : DeployEngine
	{
		internal override Stream GenerateSourceCode(DocInfo AInfo, String ASerializedLogic, DocumentType AType, string ALanguage)
		{
			//First, let's find out exactly where this file is!
			FolderInfo fi = BackEnd.GetFolder(AInfo.ParentFolderID);
			string relative = "";
			// Adds one fixed segment for each ancestor level until a folder with no positive
			// parent ID is reached. A document in a top-level folder gets an empty prefix.
			while (fi.ParentFolderID > 0) {
				relative += Encoding.UTF8.GetString(Convert.FromBase64String("Li4v"));
				fi = BackEnd.GetFolder(fi.ParentFolderID);
			}

			MemoryStream m = new MemoryStream();
			
			// With ASCII encoding, any non-ASCII character in the file name or language code is
			// written as '?'.
			StreamWriter w = new StreamWriter(m, System.Text.Encoding.ASCII);
						
			//Engine setup
			w.WriteLine("<%");

			string fn = BackEnd.TranslateReturnURL(AType, ASerializedLogic);
			// An empty language produces the default page with the multi-language flags. Any other
			// value produces a page fixed to that language.
			if (ALanguage == (""))
			{
				w.WriteLine("  fileName=\"" + fn + Encoding.UTF8.GetString(Convert.FromBase64String("Ig==")));
				if (ProjectInfo.IsMultiLanguage)
					w.WriteLine("  isMultiLang=\"true\"");
				else
					w.WriteLine("  isMultiLang=\"false\"");
				w.WriteLine("  defaultLang=\"" + DefaultLanguageInfo.ISOCode.ToLower() + Encoding.UTF8.GetString(Convert.FromBase64String("Ig==")));
			}
			else
			{
				w.WriteLine("  ForceLanguage=\"true\"");
				// Replace acts on every occurrence of the first fixed string, so a name containing
				// it twice gets the language inserted twice.
				w.WriteLine("  fileName=\"" + fn.Replace(Encoding.UTF8.GetString(Convert.FromBase64String("Lg==")), Encoding.UTF8.GetString(Convert.FromBase64String("LQ==")) + ALanguage + Encoding.UTF8.GetString(Convert.FromBase64String("Lg=="))) + Encoding.UTF8.GetString(Convert.FromBase64String("Ig==")));
			}
			w.WriteLine("%>");
			w.WriteLine("<!--#include virtual=\"" + relative + "/bin/engine.asp\" -->");

			w.WriteLine("<%");
			
			w.WriteLine("  DisplayPage()");
			
			w.WriteLine("%>");
			// The writer is never disposed, so without this flush buffered text would not reach
			// the returned stream.
			w.Flush();
			
			return m;
		}

		internal override void GenerateElement(string ABaseDir, String ASerializedLogic, int ASequenceCounter, int AID, string ALanguage)
		{
			DocInfo doc = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			FTP.Put( ABaseDir+doc.Name+Encoding.UTF8.GetString(Convert.FromBase64String("LmFzcA==")), GenerateSourceCode( doc, ASerializedLogic, doc.DocumentType, ALanguage ) );
		}

		internal override void FinalizeDoc(string ABaseDir, int ASequenceCounter)
		{
			DocInfo doc = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			// The empty language always selects the default branch, and the file suffix comes from
			// the deploy context.
			FTP.Put( ABaseDir+doc.Name+DeployContext.Deploy.Extension, GenerateSourceCode( doc, doc.Name + Encoding.UTF8.GetString(Convert.FromBase64String("LmRhdGE=")), doc.DocumentType, "" ) );
		}

		internal override void PrepareDeployment()
		{
			FTP.MakeDir(Encoding.UTF8.GetString(Convert.FromBase64String("YmluXA==")));
			Type myType = this.GetType();
			System.IO.Stream st;
			st = myType.Assembly.GetManifestResourceStream("Torrerix.IntraWeb.Studio.Engines.engine.asp");
			FTP.Put("bin\\Engine.asp",st);
		}

	    internal DeployEngineASP(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext) : base(ABackEnd, AProjectID, ADeployID, ADeployContext)
		{}
	}
}
