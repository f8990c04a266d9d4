/*
 * Builds export output for iterator templates. ExpandDocIterator and ExpandFolderIterator load the
 * children of a folder and drop rows that fail their filters. They then cap, shuffle or page what
 * is left and concatenate the output of ExpandDocTags or ExpandFolderTags for each row. Both can
 * recurse into subfolders, extending the path with each subfolder name, and both run the combined
 * text through ExpandPlaceholders before returning. Paging reads currentDeploy.Page and writes
 * currentDeploy.PageCount, so the deploy state must be prepared before a paged call.
 * UpdateFolderIndex writes a folder's index value inside its own transaction.
 */
using System;

namespace Torrerix.IntraWeb.Studio.WebService{
	internal partial class WDMBase
	{
		#region Export
		/// <summary>
		/// Expands the template for every document of a folder, optionally walking its subfolders.
		/// </summary>
		internal string ExpandDocIterator(DocInfo doc, int folderId, 
			string nameFilter, string tagPrefix, bool recursive, string path,
			string template, int currentDocId, bool includeCurrentDoc, int languageId, 
			bool docsOnly, bool reverseOrder, DeployOutputType outputType, int maxCount, bool reorderList, int pageSize)
		{
			string result = "";
			// The third argument is the negation of reverseOrder, so setting reverseOrder flips
			// the order GetFolderDocs is asked for.
			IdNameDS docs = GetFolderDocs(folderId, true, !reverseOrder);
			System.Text.RegularExpressions.Regex nameRegex = null;

			// An empty filter leaves nameRegex null, which turns off the name check in the loop
			// below.
			if(nameFilter != "")
				nameRegex = new System.Text.RegularExpressions.Regex(nameFilter);

			// Walks from the last row to the first so that removing row i does not shift the rows
			// still to be visited.
			for(int i = docs.List.Count - 1; i >= 0; i--)
			{
				// Each row is loaded in full because the filters need its type, RSS flag and name,
				// which the id/name list does not carry.
				DocInfo info = GetDocumentWithDefaultItem(docs.List[i].ID);

				// The page being deployed is left out of its own listing unless includeCurrentDoc
				// is set.
				if(info.ID == currentDocId && !includeCurrentDoc)
				{
					docs.List.RemoveListRow(docs.List[i]);
					continue;
				}

				// With docsOnly, any entry whose type is not DocFlags.Doc is dropped.
				if(docsOnly && info.DocumentType != DocFlags.Doc)
				{
					docs.List.RemoveListRow(docs.List[i]);
					continue;
				}

				// Doc entries without IncludeInRSSFeed are always dropped, whatever docsOnly says;
				// entries of other types pass this test.
				if(info.DocumentType == DocFlags.Doc && !info.IncludeInRSSFeed)
				{
					docs.List.RemoveListRow(docs.List[i]);
					continue;
				}

				// IsMatch is unanchored, so a filter such as "news" keeps any name that contains
				// it unless the pattern uses ^ and $.
				if(nameRegex != null && !nameRegex.IsMatch(info.Name))
				{
					docs.List.RemoveListRow(docs.List[i]);
				}
			}

			// The cap comes before shuffling and paging, so a shuffle only reorders the first
			// maxCount rows and paging only splits those rows.
			if(maxCount > 0)
			{
				docs = LimitIds(docs, 0, maxCount);
			}

			// Shuffling and paging exclude each other; a shuffled list leaves PageCount untouched.
			if(reorderList)
			{
				docs = RandomSortDS(docs);
			}
			else if(pageSize > 0)
			{
				// Ceiling division: 23 rows with pageSize 10 gives 23 / 10 = 2, and since 2 * 10 <
				// 23 the count becomes 3. Each recursive call runs this block again, so after a
				// recursive walk PageCount holds the value from the last folder processed.
				currentDeploy.PageCount = docs.List.Rows.Count / pageSize;
				if(currentDeploy.PageCount * pageSize < docs.List.Rows.Count)
					currentDeploy.PageCount++;

				// The offset is pageSize times the current page, so page 2 with pageSize 10 starts
				// at row 20 and here yields rows 20 to 22.
				docs = LimitIds(docs, pageSize * currentDeploy.Page, pageSize);
			}

			foreach(IdNameDS.ListRow docRow in docs.List)
			{
				// Output keeps the order of the filtered list, with each document's expansion
				// appended after the previous one.
				result = result + ExpandDocTags(docRow.ID, path, tagPrefix, template, languageId, outputType);
			}

			// All documents of this folder are emitted before any subfolder. The subfolders are
			// not checked against ExcludeFromIterators here, and each one gets the same filters,
			// cap and paging applied to its own documents.
			if(recursive)
			{
				IdNameDS folders = GetSubfolders(folderId);

				foreach(IdNameDS.ListRow folderRow in folders.List)
				{
					// Each level appends the subfolder name and the helper's separator to the
					// path, so a document's PATH tag shows its location relative to the starting
					// folder.
					string folderPath = path + folderRow.Name + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1424846966);
					result = result + ExpandDocIterator(doc, folderRow.ID, nameFilter, tagPrefix, recursive, folderPath,
						template, currentDocId, includeCurrentDoc, languageId, docsOnly, reverseOrder, outputType, maxCount, reorderList, pageSize);
				}
			}

			// This runs at every level, so a subfolder's already expanded text goes through
			// ExpandPlaceholders again as part of its parent's result.
			return ExpandPlaceholders(doc, result, true); 	
		}

		/// <summary>
		/// Expands the template for every subfolder of a folder, optionally walking deeper levels.
		/// </summary>
		internal string ExpandFolderIterator(DocInfo doc, int folderId, 
			string nameFilter, string tagPrefix, bool recursive, string path,
			string template, int languageId, int maxCount, 
			string defaultDocName, bool reorderList, int pageSize)
		{			
			string result  = "";
			
			// The loop below loads each folder to read ExcludeFromIterators, which the id/name
			// list does not carry.
			IdNameDS folders = GetSubfolders(folderId, true);			

			System.Text.RegularExpressions.Regex nameRegex = null;
			if(nameFilter != "")
				nameRegex = new System.Text.RegularExpressions.Regex(nameFilter);

			// Walks backwards so that removals do not shift unvisited rows; a folder is dropped if
			// it is excluded from iterators or its name fails the filter.
			for(int i = folders.List.Count - 1; i >= 0; i--)
			{
				FolderInfo folder = GetFolder(folders.List[i].ID);

				if(folder.ExcludeFromIterators)
				{
					folders.List.RemoveListRow(folders.List[i]);
				}
				else if(nameRegex != null && !nameRegex.IsMatch(folder.Name))
				{
					folders.List.RemoveListRow(folders.List[i]);
				}
			}

			if(maxCount > 0)
			{
				folders = LimitIds(folders, 0, maxCount);
			}

			if(reorderList)
			{
				folders = RandomSortDS(folders);
			}
			else if(pageSize > 0)
			{
				currentDeploy.PageCount = folders.List.Rows.Count / pageSize;
				if(currentDeploy.PageCount * pageSize < folders.List.Rows.Count)
					currentDeploy.PageCount++;

				folders = LimitIds(folders, pageSize * currentDeploy.Page, pageSize);
			}

			// Each folder is followed at once by its own subtree, giving a depth-first listing. A
			// folder whose ExpandFolderTags returns an empty string adds no text, but its
			// subfolders are still walked.
			foreach(IdNameDS.ListRow folderRow in folders.List)
			{
				result = result + ExpandFolderTags(folderRow.ID, path, tagPrefix, template, languageId, defaultDocName);

				if(recursive)
				{
					string folderPath = path + folderRow.Name + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 712154632);
					result = result + ExpandFolderIterator(doc, folderRow.ID, nameFilter, tagPrefix, recursive, folderPath,
						template, languageId, maxCount, defaultDocName, reorderList, pageSize);
				}
			}
			
			return ExpandPlaceholders(doc, result, true);
		}
		
		/// <summary>
		/// The output depends only on the current thread culture's short date pattern; languageId
		/// does not affect it.
		/// </summary>
		private string FormatDate(System.DateTime date, int languageId)
		{			
			return date.ToShortDateString();
		}
		
		/// <summary>
		/// Replaces the document tags of the template with the values of the given document.
		/// </summary>
		internal string ExpandDocTags(int docId, string path, string tagPrefix, string template,
			int languageId, DeployOutputType outputType)
		{
			DocInfo info = GetDocumentWithDefaultItem(docId);

			// Fetches the item in the requested language, passing the project's default language
			// as the fallback argument.
			DocItemInfo item = GetDocItemForLanguage(info.ID, languageId, GetProjectInfo(GetDocProjectID(info)).DefaultLanguage);

			// A non-empty prefix gets the helper's separator appended, so prefixed and unprefixed
			// tags can sit in one template without clashing.
			if(tagPrefix != "")
				tagPrefix += Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 333130461);

			// DISPLAY_NAME falls back to the document name when the item has no title, while TITLE
			// below always gets the raw title, even when it is empty.
			string displayName = item.Title; 
			if(displayName == "")
				displayName = info.Name;			

			// Prefixed DOC. and FOLDER. tags are rewritten into tags that carry this document's ID
			// or its parent folder's ID, so that ExpandPlaceholders can later resolve them for
			// this specific row.
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 962460455) + tagPrefix + "DOC.", "{%DOC." + info.ID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1863639992));

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1501580384) + tagPrefix + "FOLDER.", "{%FOLDER." + info.ParentFolderID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1003857950));

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 453827936) + tagPrefix + "DISPLAY_NAME%}", displayName);

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1343829902) + tagPrefix + "DISPLAY_URL%}", "{%URL.DOC." + info.ID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 229997229));

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 874574076) + tagPrefix + "ID%}", info.ID.ToString());			
		
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2041291945) + tagPrefix + "PATH%}", path);

			// NAME and IWSFILENAME both receive the document name.
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 599186868) + tagPrefix + "NAME%}", info.Name);
		
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 535001571) + tagPrefix + "IWSFILENAME%}", info.Name);

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 230205968) + tagPrefix + "URL%}", "{%URL.DOC." + info.ID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1602961620));

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 384333014) + tagPrefix + "TITLE%}", item.Title);

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 212174189) + tagPrefix + "SUMMARY%}", item.ShortDescription);
		
			// Dates are formatted with the language of the item that was actually found, which can
			// differ from languageId when the fallback applied.
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1213784123) + tagPrefix + "CREATED_DATE%}", FormatDate(item.Created, item.Language));
			
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 611221113) + tagPrefix + "MODIFIED_DATE%}", FormatDate(item.Modified, item.Language));

			// The stored data is read only when the template holds the BODY tag. A template
			// holding both BODY and CONTENT reads that data twice.
			if(template.IndexOf(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1350050454) + tagPrefix + "BODY%}") >= 0){
				template = template.Replace
					(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 551554947) + tagPrefix + "BODY%}", ExtractSection(ByteArrayToString(GetDocumentPriorData(item.ID)), Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1312608722)));
				}

			int contentIndex = template.IndexOf(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 366165478) + tagPrefix + "CONTENT%}");
			if(contentIndex >= 0)
			{
				template = template.Replace
					(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2096064976) + tagPrefix + "CONTENT%}",
					ExtractSection(ByteArrayToString(GetDocumentPriorData(item.ID)), Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 75545540)));
			}

			return template;
		}
		
		/// <summary>
		/// Replaces the folder tags of the template with the values of the given folder and its default document.
		/// </summary>
		internal string ExpandFolderTags(int folderId, string path, string tagPrefix, string template, int languageId, string defaultDocName)
		{
			// Folder tags are replaced first; the tags that depend on the default document are
			// replaced once that document is resolved.
			FolderInfo folder = GetFolder(folderId);
			DocInfo defaultDoc;

			if(tagPrefix != "")
				tagPrefix += Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 606057596);

			string displayName = folder.Title;
			if(displayName == "")
				displayName = folder.Name;			
		
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 802932892) + tagPrefix + "ID%}", folder.ID.ToString());
		
			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 10241239) + tagPrefix + "PATH%}", path);

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 535399189) + tagPrefix + "NAME%}", folder.Name);

			template = template.Replace
				(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 290839070) + tagPrefix + "DISPLAY_NAME%}", displayName);

			defaultDoc = null;
			// The default document is found by the explicit name if one is given, otherwise by the
			// helper's name. When no document has that name and the folder is not ordered by name,
			// the one with INDEXVALUE 1 is used.
			if(defaultDocName != "" && defaultDocName != null)
			{
				defaultDoc = GetDocument(folderId, defaultDocName, false);
			}
			else
			{
				defaultDoc = GetDocument(folderId, Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 410406443), false);

				if(defaultDoc == null && !folder.OrderFilesByName)
				{
					int firstDocId = ExecuteQuery("SELECT DOC_ID FROM DOC WHERE FOLDER = " + folderId + " AND INDEXVALUE = 1");
					// A result of -1 means no row matched, so defaultDoc stays null.
					if(firstDocId != -1)
						defaultDoc = GetDocumentWithDefaultItem(firstDocId);
				}
			}

			// Without a default document the whole entry becomes an empty string, and the folder
			// tags replaced above are discarded with it.
			if(defaultDoc == null)
				return "";

			template = template.Replace(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 205794996) + tagPrefix + "DOC.", "{%DOC." + defaultDoc.ID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 67748098));
			template = template.Replace(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 24807587) + tagPrefix + "FOLDER.", "{%FOLDER." + defaultDoc.ParentFolderID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 610047016));

			// Looked up only after the null check because it needs the default document's ID and
			// project.
			DocItemInfo item = GetDocItemForLanguage(defaultDoc.ID, languageId, GetProjectInfo(GetDocProjectID(defaultDoc)).DefaultLanguage);

			template = template.Replace(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1479092628) + tagPrefix + "DISPLAY_URL%}", 
				"{%URL.DOC." + defaultDoc.ID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1535849839));
			template = template.Replace(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1140725274) + tagPrefix + "URL%}", "{%URL.DOC." + defaultDoc.ID.ToString() + Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 532854370));
			template = template.Replace(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2122248776) + tagPrefix + "TITLE%}", item.Title);
			template = template.Replace(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 970317848) + tagPrefix + "SUMMARY%}", item.ShortDescription);

			return template;
		}
		
		/// <summary>
		/// Sets a folder's index value from newValue, the folder ID and a generator value, all
		/// within one transaction.
		/// </summary>
		internal void UpdateFolderIndex(int folderId, int newValue)
		{
			GetSubfolders(folderId, true);
			FirebirdSql.Data.FirebirdClient.FbConnection connection = OpenConnection();

			try
			{
				FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction();

				try
				{
					// The generator value is read inside the same transaction as the update, so a
					// failure rolls both back together.
					int maxValue = GetGeneratorValue(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 671769100), transaction); 

					string sql = Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1578399851);
					FirebirdSql.Data.FirebirdClient.FbCommand command = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, connection, transaction);
					command.Parameters.Add(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 220796944), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					command.Parameters.Add(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 682587389), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					command.Parameters.Add(Torrerix.IntraWeb.Studio.com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1516864281), FirebirdSql.Data.FirebirdClient.FbDbType.Integer);
					command.Parameters[0].Value = maxValue;
					command.Parameters[1].Value = newValue;
					command.Parameters[2].Value = folderId;

					command.ExecuteNonQuery();
					command.Dispose();
					transaction.Commit();
				}
				catch
				{
					// Any failure rolls back and rethrows; the finally block below closes the
					// connection on both paths.
					transaction.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}
		}
		#endregion
	}
}
