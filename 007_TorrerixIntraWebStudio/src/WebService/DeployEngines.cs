/*
 * Turns repository documents into files at a deploy location through the engine's FTP target, one
 * engine per output type. PrepareDeployment runs first and copies the runtime files. For each
 * page, FinalizeDoc then writes the default-language file. GenerateElement writes one more file
 * per extra language; the HTML engine inherits the base no-op for it. The IWP and ASPX engines
 * write an XML stub that names the page's logic file, and the PHP engine writes a PHP stub that
 * requires a shared engine script. The HTML engine writes the rendered page bytes themselves.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Drawing.Imaging;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Windows;

using Torrerix.Base;
using Torrerix.IntraWeb.Studio.DB.Logic;

namespace Torrerix.IntraWeb.Studio.WebService
{
	/// <summary>
	/// Stub engine for the dynamic .NET outputs. FileExtension is set in the constructor, and
	/// DeployEngineASPX replaces it.
	/// </summary>
	public class DeployEngineIWP : DeployEngine
	{
		/// <summary>
		/// Holds a leading dot. It is appended straight to the document name to form the remote
		/// file name.
		/// </summary>
		internal string FileExtension;
		
		/// <summary>
		/// Builds an XML document with a single root element. For the default language (ALanguage
		/// "") the root carries fileName, a flag only on multi-language projects, and the
		/// lower-cased default ISO code. For any other language it carries a rewritten fileName and
		/// a force flag.
		/// </summary>
		internal override Stream GenerateSourceCode(DocInfo AInfo, String ASerializedLogic, DocumentType AType, string ALanguage)
		{
			XmlDocument doc = new XmlDocument();
			// For FinalizeDoc, ASerializedLogic is the document name plus a fixed suffix. The back
			// end turns it and the type into the file name the stub points at.
			string fn = BackEnd.TranslateReturnURL(AType, ASerializedLogic);
			XmlElement root = doc.CreateElement(Encoding.UTF8.GetString(Convert.FromBase64String("SW50cmFXZWJMb2dpYw==")));
			if (ALanguage == (""))
			{
				root.SetAttribute("fileName", fn);
				if (ProjectInfo.IsMultiLanguage)
					root.SetAttribute(Encoding.UTF8.GetString(Convert.FromBase64String("aXNNdWx0aUxhbmd1YWdl")), Encoding.UTF8.GetString(Convert.FromBase64String("dHJ1ZQ==")));
				root.SetAttribute("defaultLang", DefaultLanguageInfo.ISOCode.ToLower());
			}
			else
			{
				// String.Replace changes every match of the encoded search text in fn, so the
				// language code is inserted at each match, not only the last.
				root.SetAttribute("fileName", fn.Replace(Encoding.UTF8.GetString(Convert.FromBase64String("Lg==")), Encoding.UTF8.GetString(Convert.FromBase64String("LQ==")) + ALanguage + Encoding.UTF8.GetString(Convert.FromBase64String("Lg=="))));
				root.SetAttribute("ForceLanguage", Encoding.UTF8.GetString(Convert.FromBase64String("dHJ1ZQ==")));
			}
			doc.AppendChild(root);
            
			// The stream is created here and handed to the caller, which takes ownership.
			MemoryStream m = new MemoryStream();
			doc.Save(m);
			return m;
		}
		
		/// <summary>
		/// Copies runtime files from the program's own directory to the location before any page
		/// stub is written.
		/// </summary>
		internal override void PrepareDeployment()
		{
			String s = System.AppDomain.CurrentDomain.BaseDirectory;	
			// Makes sure s ends with a separator, so that s + file name forms a valid path.
			if (!s.EndsWith(Path.DirectorySeparatorChar.ToString()))
				s += Path.DirectorySeparatorChar;
			
			FTP.MakeDir(Encoding.UTF8.GetString(Convert.FromBase64String("YmluXA==")));

            // Only these two output types get an output-specific file. Any other type skips both
            // branches.
            if (DeployContext.Deploy.OutputType == DeployOutputType.DynamicDotNetASPX)
				FTP.Put(s+Encoding.UTF8.GetString(Convert.FromBase64String("RW5naW5lLmFzcHg=")), Encoding.UTF8.GetString(Convert.FromBase64String("RW5naW5lLmFzcHg=")));
            else
                if (DeployContext.Deploy.OutputType == DeployOutputType.DynamicDotNetIWP)
							FTP.Put(s+Encoding.UTF8.GetString(Convert.FromBase64String("RW5naW5lLmV4ZQ==")), Encoding.UTF8.GetString(Convert.FromBase64String("YmluXEVuZ2luZS5leGU=")));

			FTP.Put(s+Encoding.UTF8.GetString(Convert.FromBase64String("SW50cmFXZWIuRGxs")), Encoding.UTF8.GetString(Convert.FromBase64String("YmluXEludHJhV2ViLkRsbA==")));
			FTP.Put(s+"Torrerix.Base.dll", "bin\\Torrerix.Base.dll");
			
			// This file is optional: it is copied only when it is present in the program
			// directory, and its absence is not an error.
			if( File.Exists(s+Encoding.UTF8.GetString(Convert.FromBase64String("YmluXExpY2Vuc2UuTm9kZURhdGEuZGF0"))))
				FTP.Put(s+Encoding.UTF8.GetString(Convert.FromBase64String("YmluXExpY2Vuc2UuTm9kZURhdGEuZGF0")), "bin\\License.xml");
				
			FTP.Put(s+Encoding.UTF8.GetString(Convert.FromBase64String("bGljZW5zZS54bWw=")), Encoding.UTF8.GetString(Convert.FromBase64String("YmluXExpY2Vuc2UueG1s")));
			FTP.Put(s+"Solbevio.Sockets.dll", "bin\\Solbevio.Sockets.dll");
		}
		
		/// <summary>
		/// Looks up the document by ASequenceCounter and writes the stub for ALanguage. ABaseDir
		/// must already end with a separator, since it is concatenated directly.
		/// </summary>
		internal override void GenerateElement(string ABaseDir, String ASerializedLogic, int ASequenceCounter, int AID, string ALanguage)
		{
			DocInfo doc = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			FTP.Put( ABaseDir+doc.Name+FileExtension, GenerateSourceCode( doc, ASerializedLogic, doc.DocumentType, ALanguage ) );
		}

		/// <summary>
		/// Writes the default-language stub by passing "" as the language.
		/// </summary>
		internal override void FinalizeDoc(string ABaseDir, int ASequenceCounter)
		{
			DocInfo doc = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			FTP.Put( ABaseDir+doc.Name+FileExtension, GenerateSourceCode( doc, doc.Name + Encoding.UTF8.GetString(Convert.FromBase64String("LmRhdGE=")), doc.DocumentType, "" ) );
		}
		
		/// <summary>
		/// Runs after the base constructor, which has already chosen the local or FTP target.
		/// </summary>
		internal DeployEngineIWP(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext) : base(ABackEnd, AProjectID, ADeployID, ADeployContext)
		{FileExtension = "." + Encoding.UTF8.GetString(Convert.FromBase64String("aXdw"));}
	}
	
	
	/// <summary>
	/// Same runtime files and stubs as IWP. This constructor runs after IWP's, so its extension is
	/// the one used.
	/// </summary>
	public class DeployEngineASPX : DeployEngineIWP
	{
	    internal DeployEngineASPX(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext) : base(ABackEnd, AProjectID, ADeployID, ADeployContext)
	    {FileExtension = "." + Encoding.UTF8.GetString(Convert.FromBase64String("YXNweA=="));}
	}

	/// <summary>
	/// Static output: nothing is copied beforehand, and each page is written once, as rendered
	/// data.
	/// </summary>
	public class DeployEngineHTML : DeployEngine
	{
		internal override void PrepareDeployment()
		{}

	    internal DeployEngineHTML(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext) : base(ABackEnd, AProjectID, ADeployID, ADeployContext)
		{}
		
		internal override void FinalizeDoc(string ABaseDir, int ASequenceCounter)
		{
			// The deploy context is shared by every page. Its current language is set to empty
			// before this default-language page is rendered.
			DeployContext.CurrentLanguageISO = "";
			DocInfo doc = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			// The remote name comes from JintMapping. The content is the bytes GetData renders for
			// the default item in the project's default language.
			FTP.Put( ABaseDir+BackEnd.JintMapping(doc, DeployContext.Deploy.OutputType, OutputType.Deploy), new MemoryStream(BackEnd.GetData(doc.DefaultDocItemID, ProjectInfo.ID, OutputType.otHTML, ProjectInfo.DefaultLanguage, DeployContext.Deploy.OutputType), true));
		}
	}

	
	/// <summary>
	/// Stub engine for PHP output. The file extension comes from the deploy record, not from a
	/// fixed value.
	/// </summary>
	public class DeployEnginePHP : DeployEngine
	{
		internal override void GenerateElement(string ABaseDir, String ASerializedLogic, int ASequenceCounter, int AID, string ALanguage)
		{
			DocInfo doc = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			FTP.Put( ABaseDir+doc.Name+DeployContext.Deploy.Extension, GenerateSourceCode( doc, ASerializedLogic, doc.DocumentType, ALanguage ) );
		}

		internal override void FinalizeDoc(string ABaseDir, int ASequenceCounter)
		{
			DocInfo info = BackEnd.GetDocumentWithDefaultItem( ASequenceCounter );
			FTP.Put( ABaseDir+info.Name+DeployContext.Deploy.Extension, GenerateSourceCode( info, info.Name+Encoding.UTF8.GetString(Convert.FromBase64String("LmRhdGE=")), info.DocumentType, "" ) );
		}

		/// <summary>
		/// Counts how deep the document's folder sits. The loop adds one encoded segment for each
		/// folder that still has a parent above it. Example: chain root A ← B ← C with the document
		/// in C gives two segments, since C and B have parents and A has ParentFolderID 0.
		/// </summary>
		internal override Stream GenerateSourceCode(DocInfo AInfo, String ASerializedLogic, DocumentType AType, string ALanguage)
		{
			//First, let's find out exactly where this file is!
			FolderInfo fi = BackEnd.GetFolder(AInfo.ParentFolderID);
			String relative = "";
			while(fi.ParentFolderID > 0) {
			  relative += Encoding.UTF8.GetString(Convert.FromBase64String("Li4v"));
			  fi = BackEnd.GetFolder(fi.ParentFolderID);
			}
			
			MemoryStream m = new MemoryStream();
			
			// ASCII encoding writes any non-ASCII character in fn or the ISO code as '?'.
			StreamWriter w = new StreamWriter(m, System.Text.Encoding.ASCII);
						
			w.WriteLine("<?php");
			
			string fn = BackEnd.TranslateReturnURL(AType, ASerializedLogic);
			if (ALanguage == (""))
			{
				w.WriteLine("  $fileName='" + fn + "';");
				if (ProjectInfo.IsMultiLanguage)
					w.WriteLine("  $isMultiLang='true';");
				else
					w.WriteLine("  $isMultiLang='false';");
				w.WriteLine("  $defaultLang='" + DefaultLanguageInfo.ISOCode.ToLower() + "';");
			}
			else
			{
				w.WriteLine("  $ForceLanguage='true';");
				// As in the XML stub, every match of the search text in fn gets the language code
				// inserted.
				w.WriteLine("  $fileName='" + fn.Replace(Encoding.UTF8.GetString(Convert.FromBase64String("Lg==")), Encoding.UTF8.GetString(Convert.FromBase64String("LQ==")) + ALanguage + Encoding.UTF8.GetString(Convert.FromBase64String("Lg=="))) + "';");
			}
			// The depth prefix lets a stub at any folder level reach the shared script from the
			// root.
			w.WriteLine("  require('" + relative + "bin/engine.php');");
			
			w.WriteLine("  DisplayPage();");
			
			w.WriteLine("?>");
			// Flush pushes the buffered text into m. The writer is not disposed, because disposing
			// it would close m as well.
			w.Flush();
			
			return m;
		}
		
		/// <summary>
		/// Creates the directory, then copies the embedded engine script to bin\engine.php, which
		/// every PHP stub requires.
		/// </summary>
		internal override void PrepareDeployment()
		{
			FTP.MakeDir(Encoding.UTF8.GetString(Convert.FromBase64String("YmluXA==")));
			Type myType = this.GetType();
			Stream st = myType.Assembly.GetManifestResourceStream("Torrerix.IntraWeb.Studio.Engines.engine.php");
			FTP.Put("bin\\engine.php",st);
		}

        
		internal DeployEnginePHP(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext) : base(ABackEnd, AProjectID, ADeployID, ADeployContext)
		{}
	}
}
