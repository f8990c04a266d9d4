/*
 * Imports and exports skins as zip archives for a server project. Import reads files.xml, which
 * lists each file's type, stylesheet and template, and skin.xml, which holds the skin name. It
 * then picks or creates a folder under "$Skins" and imports every entry except files.xml. A second
 * pass links documents to their stylesheets and templates, and the folder is relinked. Export
 * walks a folder recursively, writing each document into the zip and a row into a file list that
 * is stored last as files.xml.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio {
	public partial class Skins {
		private ServerProject FProject;
		/// <summary>
		/// Raised by Import just before it asks whether to overwrite a skin whose name already
		/// exists.
		/// </summary>
		private EventHandler FOnSkinExists;

		public Skins(ServerProject AProject) {
			FProject = AProject;
		}

		public event EventHandler OnSkinExists {
			add { FOnSkinExists += value; }
			remove { FOnSkinExists -= value; }
		}

		/// <summary>
		/// Returns the name the skin ends up under, or null when the user declines to overwrite and
		/// then enters an empty or null name.
		/// </summary>
		public string Import(string AFilename) {
			ZipFile fFile = new ZipFile(AFilename);
			DSFiles fFileList = new DSFiles();
			DSSkin fSkinInfo = new DSSkin();
			String fName;
			ServerFolder fFolder;

			fFileList.ReadXml(fFile.GetInputStream(fFile.GetEntry("files.xml")), XmlReadMode.IgnoreSchema);

			fSkinInfo.ReadXml(fFile.GetInputStream(fFile.GetEntry("skin.xml")), XmlReadMode.IgnoreSchema);
			// Only the first Skin row is read, and its Name becomes the target folder name.
			fName = ((DSSkin.SkinRow) fSkinInfo.Skin.Rows[0]).Name;
			
			// The "$Skins" container is created on the first import if it does not exist yet.
			fFolder = (ServerFolder) FProject.GetFolders().GetObject("$Skins");
			if (fFolder == null) {
				fFolder = FProject.GetFolders().CreateFolder("$Skins");
			}

			if (fFolder.GetObject(fName) != null) {
				if (FOnSkinExists != null) {
					FOnSkinExists(this, EventArgs.Empty);
				}
				// Yes reuses the existing folder, so entries are imported into it; No asks for
				// another name and creates a fresh folder for it.
				if (FormMain.ShowConfirmDialogYesNo("A skin with the same name already exists, do you wish to overwrite?")) {
					fFolder = (ServerFolder) fFolder.GetObject(fName);
				} else {
					FormMain MainForm = FormMain.GetFormMain();
					fName = InputBox.ShowInputBox(MainForm, "Torrerix.IntraWeb.Studio.com.torrerix.apps.WebAppComp.1155943025", "Please enter a new name for the skin.");
					if ((fName == "") || (fName == null)) {
						return null;
					}
					fFolder = fFolder.CreateFolder(fName);
					// remove defaults
					fFolder.SetDefaultTemplate(0);
				}
			} else {
				fFolder = fFolder.CreateFolder(fName);
				// remove defaults
				fFolder.SetDefaultTemplate(0);
			}

			// In the first pass each entry is read into a buffer of fEntry.Size bytes. The loop
			// advances p and shrinks l by each Read's count, because a single Read may return
			// fewer bytes than asked.
			foreach(ZipEntry fEntry in fFile) {
				if (fEntry.Name.ToLower() != "files.xml") {
					Stream fZStream = fFile.GetInputStream(fEntry);
					byte[] fBuffer = new byte[fEntry.Size];
					int i;
					int p = 0;
					int l = fBuffer.Length;
					while (l > 0) {
						i = fZStream.Read(fBuffer, p, l);
						p += i;
						l -= i;
					}
					fZStream = new MemoryStream(fBuffer);

					String fEntryName = fEntry.Name;
					DSFiles.FileDataTable fTable = fFileList.File;
					// Single quotes are doubled for the DataTable filter, so it's.htm becomes
					// 'it''s.htm'. Entries listed exactly once get their declared type. All
					// others, skin.xml included, are imported as Other.
					DSFiles.FileRow[] fResult = (DSFiles.FileRow[]) fTable.Select("Name = '" + fEntryName.Replace("'", "''") + "'");
					if (fResult.Length == 1) {
						DocumentType fType = (DocumentType) Enum.Parse(typeof(DocumentType), fResult[0].Type, true);
						switch (fType) {
							case DocumentType.HTML:
							case DocumentType.Template:
							case DocumentType.Variable:
								// Every ".000" is stripped, so "main.000" is imported as "main".
								fEntryName = fEntryName.Replace(".000", "");
							break;
						}
						fFolder.ImportFile(fZStream, fEntryName, fType);
					} else {
						fFolder.ImportFile(fZStream, fEntryName, DocumentType.Other);
					}
					fZStream.Close();
				}
			}

			// This pass runs only after every file exists, so stylesheet and template references
			// can resolve to documents from the first pass. Names are stripped the same way so
			// GetDocFromUrl finds the imported document.
			foreach(ZipEntry fEntry in fFile) {
				if (fEntry.Name.ToLower() != "files.xml") {
					String fFileName = fEntry.Name;
					DSFiles.FileRow[] fResult = (DSFiles.FileRow[]) fFileList.File.Select("Name = '" + fFileName.Replace("'", "''") + "'");
					if (fResult.Length != 1) {
						continue;
					}
					DocumentType fType = (DocumentType) Enum.Parse(typeof(DocumentType), fResult[0].Type, true);
					switch (fType) {
						case DocumentType.HTML:
						case DocumentType.Template:
						case DocumentType.Variable:
							fFileName = fFileName.Replace(".000", "");
						break;
					}

					ServerDoc fDoc = fFolder.GetDocFromUrl(fFileName);
					
					String fStyleSheet = "";
					if (!fResult[0].IsStyleSheetNull()) {
						fStyleSheet = fResult[0].StyleSheet;
					}
					String fTemplate = "";
					if (!fResult[0].IsTemplateNull()) {
						fTemplate = fResult[0].Template;
					}

					if ((fStyleSheet != "") && (fStyleSheet != null)) {
						fDoc.SetCSS(fFolder.GetDocFromUrl(fStyleSheet).FPK);
					}

					if ((fTemplate != "") && (fTemplate != null)) {
						fDoc.SetTemplate(fFolder.GetDocFromUrl(fTemplate));
					}
				}
			}
			// Relink runs once, after all CSS and template links are set.
			fFolder.Relink();

			return fName;
		}

		public void Apply(ServerFolder ASkinFolder) {
			FProject.ApplySkin(ASkinFolder);
		}

		public void Apply(string AName) {
			ServerFolder fSkins = (ServerFolder) FProject.GetFolders().GetObject("$Skins");
			Apply((ServerFolder) fSkins.GetObject(AName));
		}

		/// <summary>
		/// AName is the path prefix, growing from "" to "css/" to "css/img/" as recursion descends.
		/// Template and stylesheet refs are taken relative to the document's parent folder, the
		/// form Import later resolves with GetDocFromUrl.
		/// </summary>
		private void ExportFolder(DSFiles AFList, ZipOutputStream AZStream, ServerFolder AFolder, string AName) {
			foreach(Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS.DocumentRow fDocRow in AFolder.GetDocs()) {
				DSFiles.FileRow fFile;
				ServerDoc fDoc = ServerLogic.GetServerDoc(fDocRow.DocumentID);
				fFile = AFList.File.NewFileRow();
				fFile.Name = AName + fDoc.GetName();
				fFile.Type = fDoc.GetDocumentType().ToString();
				fFile.Title = fDoc.GetDefaultDocItem().GetTitle();

				if (fDoc.GetTemplate() != null) {
					fFile.Template = fDoc.GetTemplate().GetHTTPRef((FileFolderServer) fDoc.Parent);
				}
				if (fDoc.GetCSS() != null) {
					fFile.StyleSheet = fDoc.GetCSS().GetHTTPRef((FileFolderServer) fDoc.Parent);
				}
				AFList.File.AddFileRow(fFile);

				Stream fStream = fDoc.GetDefaultDocItem().GetContentAsStream(Torrerix.IntraWeb.Studio.WebService.OutputType.Relink);
				AddFileToZip(AZStream, fStream, AName + fDoc.GetName());
				fStream.Close();
			}

			foreach(Torrerix.IntraWeb.Studio.DB.Logic.ProjectTreeDS.FolderRow fFolder in AFolder.GetFolders()) {
				ExportFolder(AFList, AZStream, ServerLogic.GetServerFolder(fFolder.FolderID), AName + fFolder.Name + "/");
			}
		}

		/// <summary>
		/// Looks the skin up by name under "$Skins" and exports it as a skin.
		/// </summary>
		public void Export(string AName, string AFilename) {
			ServerFolder fSkins = (ServerFolder) FProject.GetFolders().GetObject("$Skins");
			Export((ServerFolder) fSkins.GetObject(AName), AFilename, true);
		}

		/// <summary>
		/// files.xml is written after all documents, so it lists every row that ExportFolder added.
		/// </summary>
		public void Export(ServerFolder AFolder, string AFilename, bool AIsSkin) {
			ZipOutputStream fZStream = new ZipOutputStream(System.IO.File.Create(AFilename));
			DSFiles fFileList;

			fZStream.SetLevel(6);
			fFileList = new DSFiles();

			ExportFolder(fFileList, fZStream, AFolder, "");

			MemoryStream fStream = new MemoryStream();

			fFileList.WriteXml(fStream, XmlWriteMode.IgnoreSchema);
			AddFileToZip(fZStream, fStream, "files.xml");

			fZStream.Finish();
			fZStream.Close();
		}

		/// <summary>
		/// Seekable streams are rewound so the MemoryStream that WriteXml left at its end is copied
		/// from the start. Each entry is stamped with the current time.
		/// </summary>
		private static void AddFileToZip(ZipOutputStream AZStream, Stream AStream, string AName) {
			ZipEntry fEntry = new ZipEntry(AName);
			fEntry.DateTime = DateTime.Now;
			AZStream.PutNextEntry(fEntry);
			if (AStream.CanSeek) {
				AStream.Position = 0;
			}
			AStream.CopyTo(AZStream);
			AZStream.CloseEntry();
		}
	}
}
