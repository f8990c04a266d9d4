/*
 * Builds the HTML pieces around a stored document and saves document text in a Firebird database.
 * The output helpers walk folder and template chains to produce breadcrumbs, RSS and stylesheet
 * links and nested template output, and they expand `{%VAR.…%}` tokens. Most emit `{%…%}`
 * placeholders for later resolution rather than final URLs. On the save path, CreateDocument or
 * UpdateDocumentText call UpdateDocumentTextEx, which strips IWS islands, turns folder-relative
 * links into document placeholders, rewrites the dependency rows and then writes the DOCITEM row.
 * Each database method opens its own connection and transaction and closes the connection in a
 * finally block.
 */
using System;
using System.Text;
using System.Collections;
using FirebirdSql.Data.FirebirdClient;

namespace Torrerix.IntraWeb.Studio.WebService
{
	partial class WDMBase
	{
		/// <summary>
		/// Walks from the document's folder up through its parents, prepending one link per folder
		/// so the outermost folder ends up first. The href gains one "../" per level, so the
		/// nearest folder links to "" and its parent to "../". For folder B under A, the inner text
		/// is the link to A with href "../", then the separator, then the link to B with href "".
		/// </summary>
		internal string  GetBreadCrumb(DocInfo ADoc)
		{
			string result = "";

			string prefix = "";

			FolderInfo fol = GetFolder(ADoc.ParentFolderID);
            while(fol != null)
            {
				string title = fol.Title;
				// A folder with no title falls back to "HOME" when it has no parent
				// (ParentFolderID -1), and otherwise to its Name.
				if ((title == "")||(title == null))
				{
					if (fol.ParentFolderID == -1)
						title = "HOME";
					else
						title = fol.Name;
				}
                result = "<A HREF=\"" + prefix + "\">" + title + "</A>" + result;
                prefix += "../";
                fol = GetFolder(fol.ParentFolderID);
                // The separator is prepended only when a further parent exists, so none appears
                // before the first link.
                if (fol != null)
                {
                    result = "{%IWS_BREADCRUMB_SEPARATOR%}" + result;
                }
            }
            return "{%IWS_BREADCRUMB_START%}" + result + "{%IWS_BREADCRUMB_END%}";
		}

		/// <summary>
		/// Decodes as UTF-8 (the static UTF8 property inherited from Encoding) and maps a null
		/// buffer to an empty string.
		/// </summary>
		internal string ByteArrayToString(byte[] ABuffer)
		{
            if (ABuffer == null)
                return "";
    
            return ASCIIEncoding.UTF8.GetString(ABuffer);
		}

		internal byte[] StringToByteArray(string AStr)
		{
			// Unlike ByteArrayToString, this has no null check, and Encoding.GetBytes throws
			// ArgumentNullException on a null string.
			return ASCIIEncoding.UTF8.GetBytes(AStr);
		}        

		internal byte[] GetDocumentPriorData(int ADocumentID)
		{
           // Raw output and Static deployment, with -1 for the prior-date id and the fourth
           // argument of the full overload.
           return GetDocumentPriorData(ADocumentID, -1, OutputType.Raw, -1, DeployOutputType.Static);
		}

		internal byte[] GetDocumentPriorData(int ADocumentID, int APriorDateID, OutputType AOutputType)
		{
           return GetDocumentPriorData(ADocumentID, APriorDateID, AOutputType, -1, DeployOutputType.Static);
        }

		internal string BuildExportURIs(string AHTML)
		{
			return AHTML;
		}		

		internal string VolatileTranslate(DocInfo ADoc, int AProjectId, string AHTML, DeployOutputType AOutputType, LanguageInfo ALanguageInfo)
		{
			ArrayList theVARs;
			int lngLCID;

			// The loop ends only when GetVARsEmbeded returns null; a substituted value may itself
			// contain `{%VAR.…%}` tokens, which the rescan picks up on the next pass.
			theVARs = GetVARsEmbeded(AHTML);
			lngLCID = GetProjectInfo(AProjectId).DefaultLanguage;

			int iCount = 0;
			// At most 10 substitution passes. If tokens are still found after the tenth, the
			// exception below reports nesting that is too deep or circular.
			while ((iCount < 10) && (theVARs != null))
			{
				for (int i = 0; i < theVARs.Count; i++)
				{
					AHTML = AHTML.Replace("{%VAR." + (string)theVARs[i] + "%}", GetVariableValue(ADoc, (string)theVARs[i], ALanguageInfo, lngLCID, AOutputType));
				}
				theVARs = GetVARsEmbeded(AHTML);
				iCount++;
			}

			if (theVARs != null)
				throw new Exception("Variables nested too deep.");

			return AHTML;
		}		

		private string BuildRSSLinks(DocInfo ADoc)
		{
			string title = "";

            // `title` accumulates the links. Each folder up the chain with DeployAsRSS set appends
            // a link to its rss.xml, so the nearest folder's feed comes first.
            FolderInfo fol = GetFolder(ADoc.ParentFolderID);
            while (fol != null)
            {
                if (fol.DeployAsRSS)
                {
                    string[] aaa = new String[6];

                    aaa[0] = title;
                    aaa[1] = "<link rel=\"alternate\" title=\"";
                    aaa[2] = fol.Title;
                    aaa[3] = "\" type=\"application/rss+xml\" href=\"";
                    // GetDocPath receives both the feed folder and the document's folder, so the
                    // href is built from those two folders.
                    aaa[4] = GetDocPath(fol.ID, ADoc.ParentFolderID);
                    aaa[5] = "rss.xml\">\n";

                    title = String.Concat(aaa);
                }
                fol = GetFolder(fol.ParentFolderID);
            }

			return title;
		}

		private string ApplyTemplates(int ADocId, int ALCID, int ADocVersion)
		{
			DocInfo theDoc = GetDocument(ADocId);
			// Loads the document item for the requested language and version, then wraps it in
			// each template up the Template chain. Document 5 using template 7, which uses
			// template 9, yields T9 wrapped around T7 wrapped around document 5, each at its
			// `{%CONTENT%}` marker.
			string result = ByteArrayToString(GetDocumentPriorData(GetDocItemForLanguage(theDoc.ID, ALCID, ADocVersion).ID));

			// Seeded with the starting document so that a template pointing back to it, or any
			// repeat in the chain, throws instead of looping forever.
			ArrayList visited = new ArrayList(new int[] { ADocId });
			while (theDoc.Template > 0)
			{
				if (visited.Contains(theDoc.Template))
					throw new Exception("Recursive templates detected");
				visited.Add(theDoc.Template);

				theDoc = GetDocument(theDoc.Template);
				string theTemplate = ByteArrayToString(GetDocumentPriorData(GetDocItemForLanguage(theDoc.ID, ALCID, ADocVersion).ID));
				theTemplate = PrepareTemplate(theTemplate);
				result = theTemplate.Replace("{%CONTENT%}", result);
			}

			return result;
		}

		private string BuildCSSLinks(DocInfo ADoc, OutputType AOutputType, DeployOutputType ADeployOutputType)
		{
			string result = "";
			DocInfo theDoc = ADoc;

			// Collects the document's own stylesheet first, then each template's up the chain; a
			// CSS value of zero or less adds nothing.
			while (true)
			{
				if (theDoc.CSS > 0)
				{
					// The href is a `{%URL.DOC.<id>%}` placeholder, not a final URL.
					result = result + "<link rel=\"Stylesheet\" href=\"{%URL.DOC." + theDoc.CSS + "%}\" type=\"text/css\">";
				}
				if (theDoc.Template <= 0)
					break;
				theDoc = GetDocument(theDoc.Template);
			}

			return result;
		}

        internal byte[] PrepareFolder(FolderInfo AFolder, byte[] theData)
        {
            string lvAux = ByteArrayToString(theData);
            lvAux = PrepareFolder(AFolder, lvAux);
            return StringToByteArray(lvAux);
        }

        /// <summary>
        /// SourceFilter callback used by PrepareFolder for `url(*)` matches. The state object must
        /// be a FolderInfo, otherwise the cast throws. Trimmed text that names a document in that
        /// folder becomes `{%URL.DOC.&lt;id&gt;%}`, and anything else is returned unchanged.
        /// </summary>
        public string ReplaceFunc(string ASource, Object AO)
        {
            FolderInfo AFolder = (FolderInfo)AO;

            DocInfo DocInfo = FindDocument(0, AFolder, ASource.Trim());
            if (DocInfo != null)
            {
                return "{%URL.DOC." + DocInfo.ID.ToString() + "%}";
            }
            return ASource;
        }

        internal string PrepareFolder(FolderInfo AFolder, string theData)
        {
            // Rewrites href, src and BACKGROUND attribute values first, then CSS `url(...)`
            // references, all resolved relative to AFolder.
            theData = ReplaceSourceLinks(AFolder, theData, "href");
            theData = ReplaceSourceLinks(AFolder, theData, "src");
            theData = ReplaceSourceLinks(AFolder, theData, "BACKGROUND");
            theData = SmartReplace(theData, "url(*)", new SourceFilter(ReplaceFunc), false, AFolder);
            return theData;
        }

        internal string ReplaceSourceLinks(FolderInfo AFolder, string theData, string ASeek)
        {
            int iStart = 0;
            // Matching is case-insensitive through an upper-cased copy whose indexes are used on
            // the original. The copy is refreshed after each rewrite because the replacement
            // changes the text length.
            string lcsSource = theData.ToUpper();
            int iCl = lcsSource.IndexOf(ASeek.ToUpper(), iStart);
            while(iCl != -1)
            {
                iCl += ASeek.Length;
                // Skips any spaces and '=' between the attribute name and its value; only a value
                // opened by a double quote is examined.
                while ((iCl < theData.Length) && (theData.Substring(iCl, 1).IndexOfAny(" =".ToCharArray()) != -1))
                {
                    iCl++;
                }

                if ((iCl < theData.Length) && (theData.Substring(iCl, 1) == "\""))
                {
                    iCl = iCl + 1;
                    int nIteam = theData.IndexOf("{%URL.DOCANCHOR.{", iCl);
                    // The text between the opening quote and the next `{%URL.DOCANCHOR.{` marker
                    // is taken as a document reference. With `href="about.htm{%URL.DOCANCHOR.{…`,
                    // a match on document 12 becomes
                    // `href="{%URL.DOC.12}?refDoc={%URL.DOCANCHOR.{…`, and the marker itself is
                    // kept.
                    if (nIteam > iCl)
                    {
                        string citeItem = theData.Substring(iCl, nIteam - iCl);
                        DocInfo doc = FindDocument(0, AFolder, citeItem);
                        if (doc != null)
                        {
                            citeItem = "{%URL.DOC." + doc.ID.ToString() + "}?refDoc=";
                            theData = theData.Substring(0, iCl) + citeItem + theData.Substring(nIteam);
                            lcsSource = theData.ToUpper();
                        }
                        // The search resumes after the inserted or unchanged text, so a rewritten
                        // value is not scanned again.
                        iStart = iCl + citeItem.Length;
                    }
                    else
                    {
                        iStart = iCl;
                    }
                }
                else
                {
                    iStart = iCl;
                }
                iCl = lcsSource.IndexOf(ASeek.ToUpper(), iStart);
            }
            return theData;
        }

		internal void CreateDocument(int ADocId, byte[] ABuffer, OutputType AOutputType, string AName, string ATitle, bool AClover)
		{
            // Revisions are removed before the write. Null AName or ATitle leave the name or title
            // unchanged, and the same id is passed to every call below.
            DeleteRevisionsRange(ADocId);

            UpdateDocumentTextEx(ADocId, ABuffer, AOutputType);      

			if(AName != null)
				SetDocName(ADocId, AName);
			
			if(ATitle != null)
				SetDocTitle(ADocId, ATitle);

			if(AClover)
				PrintCloverInfo(ADocId);
		}

        internal void UpdateDocumentText(int ADocId, byte[] ABuffer, OutputType AOutputType)
        {
            DeleteRevisionsRange(ADocId);

            UpdateDocumentTextEx(ADocId, ABuffer, AOutputType);
        }

		private void UpdateDepends(DocInfo ADoc, int ADocItemId, byte[] ABuffer)
		{
            // The dependency list is computed from the already prepared buffer, so it reflects the
            // rewritten `{%URL.DOC…%}` links.
            IDDS idds = GetDocDependences(ADoc, ABuffer, true);

            FbConnection lobjConn = OpenConnection();
            try
            {
                FbTransaction lobjTran = lobjConn.BeginTransaction();
                try
                {
                    // The delete and all inserts share one transaction, so the item's dependency
                    // set is replaced as a whole or not at all.
                    string sql = "DELETE FROM DEPENDS WHERE DOCITEM_ID = @AID";
                    FbCommand cmd = new FbCommand(sql, lobjConn, lobjTran);
                    cmd.Parameters.Add("@AID", FbDbType.Integer).Value = ADocItemId;
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();

                    sql = "INSERT INTO DEPENDS (DEPENDS_ID, DOCITEM_ID, DEPENDS_ON_DOC_ID) " +
                        "VALUES (@ADEPID, @AID, @ADOCID);";

                    foreach (IDDS.ListRow rr in idds.List)
                    {
                        cmd = new FbCommand(sql, lobjConn, lobjTran);
                        // Each row takes a fresh ID_DEPENDS generator value inside the same
                        // transaction; the first column of the list row is parsed as the
                        // referenced document id.
                        cmd.Parameters.Add("@ADEPID", FbDbType.Integer).Value = GetGeneratorValue("ID_DEPENDS", lobjTran);
                        cmd.Parameters.Add("@AID", FbDbType.Integer).Value = ADocItemId;
                        cmd.Parameters.Add("@ADOCID", FbDbType.Integer).Value = int.Parse(rr[0].ToString());
                        cmd.ExecuteNonQuery();
                        cmd.Dispose();
                    }

                    lobjTran.Commit();
                }
                catch
                {
                    // A failure rolls back and is not rethrown, so UpdateDocumentTextEx goes on to
                    // write the text anyway.
                    lobjTran.Rollback();
                }
            }
            finally
            {
                CloseConnection(lobjConn);
            }
		}

		private string TranslateIsland(string AHTML)
		{
			// Removes every span from `<!-- IWS -->` through `<!-- /IWS -->` inclusive; 13 is the
			// length of the closing marker. An opening marker with no closing one stops the loop
			// and is left in place.
			int iStart = AHTML.IndexOf("<!-- IWS -->");
			while (iStart != -1)
			{
				int iEnd = AHTML.IndexOf("<!-- /IWS -->", iStart);
				if (iEnd == -1)
					break;
				AHTML = AHTML.Substring(0, iStart) + AHTML.Substring(iEnd + 13);
				iStart = AHTML.IndexOf("<!-- IWS -->");
			}
			return AHTML;
		}
                     
		private void UpdateDocumentTextEx(int ADocId, byte[] ABuffer, OutputType AOutputType)
		{
			DocItemInfo lobjDI;
	        DocInfo lobjDE;

			// ADocId is a document item id, and the owning document supplies the type and folder.
			lobjDI = GetDocItem(ADocId);
            lobjDE = GetDocument(lobjDI.Doc_ID);

            // Only non-Raw writes to Document, Variable, Template or ManagedDoc types are
            // stripped, relinked and have their dependencies recorded. The dependencies are
            // committed in their own transaction before the text below.
            if ((AOutputType != OutputType.Raw) &&
                ((lobjDE.DocumentType == DocumentType.Document) || (lobjDE.DocumentType == DocumentType.Variable) ||
                 (lobjDE.DocumentType == DocumentType.Template) || (lobjDE.DocumentType == DocumentType.ManagedDoc)))
            {
                ABuffer = StringToByteArray(TranslateIsland(ByteArrayToString(ABuffer)));
                ABuffer = PrepareFolder(GetFolder(lobjDE.ParentFolderID), ABuffer);
                UpdateDepends(lobjDE, ADocId, ABuffer);
            }

            FbConnection lobjConn = OpenConnection();
			try
			{
				FbTransaction lobjTran = lobjConn.BeginTransaction();
				try
				{
					string lcsSQL = "UPDATE DOCITEM SET DATA = @AText, DATASIZE = @ATextSize, MODIFIED = @ALastModified WHERE DOCITEM_ID = @AID";
					FbCommand lobjCmd = new FbCommand(lcsSQL, lobjConn, lobjTran);

					//SET BLOB PARAMS
					lobjCmd.Parameters.Add("@AText", FbDbType.Binary);
					// The values below are set by position, so the Add order (text, size, id,
					// modified) must stay as it is.
					FbParameterCollection lcol = lobjCmd.Parameters;
					lcol.Add("@ATextSize", FbDbType.Integer);
					lcol.Add("@AID", FbDbType.Integer);
					lcol.Add("@ALastModified", FbDbType.TimeStamp);

					if (ABuffer != null)
					{
						lcol[0].Value = ABuffer;
						lcol[1].Value = ABuffer.Length;
					}
					else
					{
						// A null buffer stores a null DATA value with DATASIZE 0.
						lcol[0].Value = null;
						lcol[1].Value = 0;
					}
					lcol[2].Value = ADocId;
					lcol[3].Value = DateTime.Now;

					lobjCmd.ExecuteNonQuery();
					lobjCmd.Dispose();												
					lobjTran.Commit();

					// A Relink write replaces the shared `status` field with a new
					// AsyncActionStatus, whose Project holds this item id, before UpdProg runs;
					// every other output type is logged through LogDocItem instead.
					if (AOutputType == OutputType.Relink)
					{
						status = new AsyncActionStatus();
						status.Project = ADocId;
						UpdProg();
					}
					else
					{
						LogDocItem(5, ADocId, false);
					}
				}
				catch
				{
					lobjTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(lobjConn);
            }
		}

		internal string GetDocInfo(int ADocId)
		{
			string result = "";

			FbConnection lobjConn = OpenConnection();
			try
			{
				FbTransaction lobjTran = lobjConn.BeginTransaction();
				try
				{
					string lcsSQL = "SELECT DOCINFO FROM DOC WHERE DOC_ID = @ADOCID";
					FbCommand lobjCmd = new FbCommand(lcsSQL, lobjConn, lobjTran);
					lobjCmd.Parameters.Add("@ADOCID", FbDbType.Integer);
					lobjCmd.Parameters[0].Value = ADocId;

					FbDataReader r = lobjCmd.ExecuteReader();
					try
					{
						// If several rows match, the last one read wins; no row leaves the empty
						// string.
						while (r.Read())
						{
							result = r.GetString(0);
						}
					}
					finally
					{
						r.Close();
						lobjCmd.Dispose();
					}

					lobjTran.Commit();
				}
				catch
				{
					lobjTran.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(lobjConn);
			}

			return result;
		}
    }
}
