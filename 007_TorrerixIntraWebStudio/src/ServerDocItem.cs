/*
 * Wraps one document item, identified by FPK, reading its metadata from the project tree's
 * DocumentItemRow through GetItemInfo and sending every change through ServerLogic.Service. After
 * each change the item writes an entry into ServerProject.FNeedsRefresh keyed by the parent
 * document's FPK. Content travels as byte arrays: the string overloads convert with UTF-8, and the
 * stream and file helpers wrap GetContent. Writing content in the project's default language marks
 * every sibling item out of sync, while writing any other language marks this item in sync.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using Torrerix.IntraWeb.Studio.DB.Logic;
using Torrerix.IntraWeb.Studio.WebService;

namespace Torrerix.IntraWeb.Studio
{
	public class ServerDocItem
	{
		public int FPK;

		private ServerDoc FDoc;

		private ServerProject FProject;

		/// <summary>
		/// Builds a new DocItemInfo from the row on every call, so each getter sees the row as it
		/// stands now; returns null when FPK has no row.
		/// </summary>
		private DocItemInfo GetItemInfo()
		{
			ProjectTreeDS.DocumentItemRow documentItemRow = ServerProject.GetProjectTreeDocumentItemRow(FPK);
			if ((object)documentItemRow != null)
			{
				DocItemInfo docItemInfo = 
					new DocItemInfo { 
						Doc_ID = documentItemRow.DocumentID, 
						ID = documentItemRow.DocumentItemID, 
						Size = documentItemRow.Size, 
						LockedBy = documentItemRow.LockedBy, 
						Language = documentItemRow.Language, 
						Title = documentItemRow.Title, 
						Modified = documentItemRow.Modified, 
						ShortDescription = documentItemRow.ShortSummary 
					};
				// A null InSync column counts as in sync.
				if (!documentItemRow.IsInSyncNull())
				{
					docItemInfo.InSync = documentItemRow.InSync;
				}
				else
				{
					docItemInfo.InSync = true;
				}
				return docItemInfo;
			}
			return null;
		}

		public void ClearCache()
		{
			ServerProject.FNeedsRefresh[
				Doc().FPK] = string.Intern("");
		}

		public void SetAsDefault()
		{
			Doc().SetDefaultLanguage(GetItemInfo().Language);
			ClearCache();
		}

		public bool IsDefaultDocItem()
		{
			return Doc().GetDefaultDocItem().FPK == FPK;
		}

		public Stream GetContentAsStream(OutputType AConvert)
		{
			return new MemoryStream(GetContent(AConvert), true);
		}

		public void GetContentAsFile(OutputType AConvert, string AFilename)
		{
			// Normalising backslashes lets one LastIndexOf find the directory part with either
			// separator; for example "out\\a\\b.html" becomes "out/a/b.html" and "out/a" is
			// created, nested folders included.
			AFilename = AFilename.Replace(string.Intern("\\"), 
				string.Intern("/"));
			int num = AFilename.LastIndexOf(string.Intern("/"));
			if (num >= 0)
			{
				string text = AFilename.Substring(0, num);
				Directory.CreateDirectory(text);
			}
			// FileMode.Create truncates an existing file, and the finally block closes it even if
			// GetContent throws, which leaves the file empty.
			FileStream fileStream = new FileStream(AFilename, FileMode.Create);
			try
			{
				byte[] content = GetContent(AConvert);
				fileStream.Write(content, 0, content.Length);
			}
			finally
			{
				fileStream.Flush();
				fileStream.Close();
			}
		}

		public string LockedByName()
		{
			if (GetItemInfo().LockedBy != "")
			{
				return GetItemInfo().LockedBy;
			}
			return "";
		}

		public string GetHTTPRef()
		{
			return FDoc.GetHTTPRef();
		}

		public ServerDoc Doc()
		{
			return FDoc;
		}

		/// <summary>
		/// With no parent, the parent document is looked up through the row's Doc_ID, so the row
		/// must already exist; with no project, the parent document's project is used.
		/// </summary>
		public ServerDocItem(ServerProject AProject, ServerDoc AParent, 
			int AFileID)
		{
			FPK = AFileID;
			FProject = AProject;
			if (AParent != null)
			{
				FDoc = AParent;
			}
			else
			{
				int doc_ID = GetItemInfo().Doc_ID;
				FDoc = ServerLogic.GetServerDoc(doc_ID);
			}
			if (FProject == null)
			{
				FProject = FDoc.Project;
			}
		}

		/// <summary>
		/// Returns the service's result, and the cache entry is written in the finally block even
		/// when the call throws.
		/// </summary>
		public bool Lock()
		{
			try
			{
				return
					ServerLogic.Service.Lock(FPK);
			}
			finally
			{
				ClearCache();
			}
		}

		public void UnLock()
		{
			try
			{
				ServerLogic.Service.UnLock(FPK);
			}
			finally
			{
				ClearCache();
			}
		}

		public void MarkInSync()
		{
			try
			{
				ServerLogic.Service.MarkAsInSync(FPK);
			}
			finally
			{
				ClearCache();
			}
		}

		public void MarkOutSync()
		{
			try
			{
				ServerLogic.Service.MarkAsOutSync(FPK);
			}
			finally
			{
				ClearCache();
			}
		}

		public bool IsInSync()
		{
			return GetItemInfo().InSync;
		}

		public ArrayList GetDependencies()
		{
			ArrayList arrayList = new ArrayList();
            // Every row of every table is read, and column 0 is parsed as a document id.
            DataSet dataSet = ServerLogic.Service.GetDependencies(FPK);
			foreach (DataTable table in dataSet.Tables)
			{
				foreach (DataRow row in table.Rows)
				{
					ServerDoc value = 
						ServerLogic.GetServerDoc(
							int.Parse(row[0].ToString()));
					arrayList.Add(value);
				}
			}
			return arrayList;
		}

		public IWSStringDictionary GetReferences()
		{
            DataSet dataSet = ServerLogic.Service.GetReferences(FPK);
            IWSStringDictionary iWSStringDictionary = new IWSStringDictionary();
			foreach (DataTable table in dataSet.Tables)
			{
				foreach (DataRow row in table.Rows)
				{
					// Column 0 becomes the key and column 1 the value.
					iWSStringDictionary.Add(
						row[0].ToString(), 
						row[1].ToString());
				}
			}
			return iWSStringDictionary;
		}

		public string GetContentAsString(OutputType AConvert)
		{
			byte[] bytes = GetContent(AConvert);
			return UTF8Encoding.UTF8.GetString(
				bytes);
		}

		public byte[] GetContent(OutputType AConvert)
		{
			byte[] result = 
				ServerLogic.Service.GetContent(
					FPK, FProject.FPK, AConvert);
			return result;
		}

		public void SetContent(string AContent, OutputType AConvert)
		{
			byte[] bytes = UTF8Encoding.UTF8.GetBytes(AContent);
			SetContent(bytes, AConvert);
		}

		public void SetContent(byte[] AContent, OutputType AConvert)
		{
			ServerLogic.Service.SetContent(
				FPK, AContent, AConvert);
			// The language is read after the write, so the branch follows the item's language as
			// stored at that point.
			if (GetItemInfo().Language == 
				FProject.GetDefaultLang())
			{
				IWSStringDictionary docItemList = 
					Doc().GetDocItemList();
				foreach (DictionaryEntry dictionaryEntry in docItemList)
				{
					int num = 
						int.Parse(dictionaryEntry.Key.ToString());
					// Skipping this item's own FPK keeps the item just edited from being marked
					// out of sync. The service is called directly rather than through MarkOutSync,
					// so ClearCache runs only once, at the end.
					if (num != FPK)
					{
						ServerLogic.Service.MarkAsOutSync(num);
					}
				}
			}
			else
			{
				MarkInSync();
			}
			ClearCache();
		}

		/// <summary>
		/// Sends title, summary and the unlock flag to the service together with the content in one
		/// call, then applies the same sync rule as SetContent.
		/// </summary>
		public void SetContent_2(byte[] AContent, 
			OutputType AConvert, string ATitle, string ASummary, 
			bool AUnlock)
		{
			ServerLogic.Service.SetContent_2(FPK, 
				AContent, AConvert, ATitle, ASummary, AUnlock);
			if (GetItemInfo().Language == 
				FProject.GetDefaultLang())
			{
				IWSStringDictionary docItemList = 
					Doc().GetDocItemList();
				foreach (DictionaryEntry dictionaryEntry in 
					docItemList)
				{
					int num = 
						int.Parse(dictionaryEntry.Key.ToString());
					if (num != FPK)
					{
						ServerLogic.Service.MarkAsOutSync(num);
					}
				}
			}
			else
			{
				MarkInSync();
			}
			ClearCache();
		}

		public int GetSize()
		{
			return GetItemInfo().Size;
		}

		public DateTime GetLastModifiedDate()
		{
			return GetItemInfo().Modified;
		}

		public DateTime GetCreatedDate()
		{
			return 
				GetItemInfo().Modified;
		}

		public void SetSummary(string ASummary)
		{
			try
			{
				ServerLogic.Service.SetSummary(
					FPK, ASummary);
			}
			finally
			{
				ClearCache();
			}
		}

		public string GetSummary()
		{
			return GetItemInfo().ShortDescription;
		}

		public void SetContentFromFile(string AFileName)
		{
			FileStream fileStream = 
				File.OpenRead(AFileName);
			long length = fileStream.Length;
			int num = 0;
			// An empty file sends null content rather than an empty array, and the stream is
			// closed before the upload in both branches.
			if (length > num)
			{
				byte[] content = 
					ServerLogic.ByteArrayFromStream(
						fileStream);
				fileStream.Close();
				fileStream = null;
				SetContent(content, OutputType.Edit);
			}
			else
			{
				fileStream.Close();
				SetContent((byte[])null, OutputType.Edit);
			}
		}

		public void SetTitle(string ATitle)
		{
			try
			{
				ServerLogic.Service.SetTitle(
					FPK, ATitle);
			}
			finally
			{
				ClearCache();
			}
		}

		public ServerDoc GetTemplate()
		{
			return Doc().GetTemplate();
		}

		public string GetTitle()
		{
			return GetItemInfo().Title;
		}

		/// <summary>
		/// Maps the item's language key to the ISO code held in the project tree's language row.
		/// </summary>
		public string GetLanguageISO()
		{
			return ServerProject.
				GetProjectTreeLanguageRow(
					GetItemInfo().Language)
				.ISOCode;
		}
	}
}
