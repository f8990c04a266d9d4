/*
 * Expands iterator blocks in a page template into generated HTML lists of documents and folders,
 * as part of the WDMBase class. ProcessTemplateIterators fills the template's placeholders, then
 * repeatedly finds the first outermost iterator block, parses its parameters, chooses a starting
 * folder and replaces the block with output from a helper selected by TYPE. Expand_TOC_Folder is
 * one such helper: it walks a folder tree recursively and fills the block's item template once per
 * node. RandomSortDS and LimitIds shuffle or slice IdNameDS lists of ids and names.
 */
using System;
using System.Collections;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.OleDb;
using System.Data.SqlClient;
using Torrerix.IntraWeb.Studio.com.torrerix.apps;

namespace Torrerix.IntraWeb.Studio.WebService
{
    internal partial class WDMBase
    {
        /// <summary>
        /// Expands the first remaining iterator block, then rescans from the start of the string,
        /// and stops only when no iterator opening remains. Iterators nested in a block's body
        /// become part of its item template, so they appear in the generated text and are expanded
        /// in later passes.
        /// </summary>
        internal string ProcessTemplateIterators(int docid, string tstr, int projectID, DeployOutputType docType)
        {
            // The template is normalized, filled with the current document's placeholders, and
            // normalized again before scanning, so iterator parameters can come from placeholders.
            tstr = PrepareTemplate(tstr);
            tstr = ExpandPlaceholders(GetDocumentWithDefaultItem(docid), tstr, true);
            tstr = PrepareTemplate(tstr);

            int startPos = tstr.IndexOf("{%ITERATOR");
            while (startPos != -1)
            {
                // locate the matching closing iterator tag
                int depth = 1;
                // Searching from startPos + 2 skips the opening tag itself. Each later opening
                // raises depth and each closing lowers it, so for open A, open B, close, close the
                // scan stops at the second close, which becomes endPos.
                int pos = startPos + 1;
                while (depth > 0)
                {
                    int nextOpen = tstr.IndexOf("{%ITERATOR", pos + 1);
                    int nextClose = tstr.IndexOf("{%/ITERATOR", pos + 1);
                    // A missing tag maps to int.MaxValue so the other tag wins the comparison. If
                    // neither tag exists, the else branch sets pos to int.MaxValue and a later
                    // string call throws ArgumentOutOfRangeException.
                    if (nextOpen == -1)
                        nextOpen = int.MaxValue;
                    if (nextClose == -1)
                        nextClose = int.MaxValue;
                    if (nextOpen < nextClose)
                    {
                        depth++;
                        pos = nextOpen;
                    }
                    else
                    {
                        depth--;
                        pos = nextClose;
                    }
                }
                int endPos = pos;

                // A second scan of the same shape, using its own pair of markers, finds paramEnd,
                // where the opening tag's parameter text ends. Nested markers inside the
                // parameters are skipped by the level count. When neither marker is found, the
                // closing branch runs.
                int paramEnd = startPos;
                int level = 1;
                while (level > 0)
                {
                    int nextTagOpen = tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 1603447792), paramEnd + 1);
                    int nextTagClose = tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 901564667), paramEnd + 1);
                    if (nextTagOpen == -1)
                        nextTagOpen = int.MaxValue;
                    if (nextTagClose == -1)
                        nextTagClose = int.MaxValue;
                    if (nextTagOpen >= nextTagClose)
                    {
                        level--;
                        paramEnd = nextTagClose;
                    }
                    else
                    {
                        level++;
                        paramEnd = nextTagOpen;
                    }
                }

                // The parameters start right after the ten characters of the opening marker and
                // run up to paramEnd. For example, with the tag at 5 and paramEnd at 30, this is
                // the substring from 15 with length 15.
                string paramStr = tstr.Substring(startPos + 2 + "ITERATOR".Length, paramEnd - 2 - startPos - "ITERATOR".Length);
                paramStr = paramStr.Replace("\r", "").Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 1157612543), "");
                // TYPE is the only required key. Every other key read below gets a default except
                // INCLUDESELF, which when absent never equals TRUE.
                IDictionary p = ParseParameters(paramStr);
                if (p["TYPE"] == null)
                    throw new Exception("TYPE required in iterator: {%ITERATOR" + paramStr + c57a6315d050c928.dd0a22b50fc46e2f("", 1322201648));

                string listStart = "";
                string listEnd = "";
                // The item template is the body between a marker found from startPos and the
                // matching closing tag at endPos. A DISPLAY list style replaces it below.
                string itemTemplate = tstr.Substring(tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 164647986), startPos) + 2,
                    endPos - tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 1630641962), startPos) - 2);

                if (p["BASEDIR"] == null)
                    p["BASEDIR"] = "";
                if (p["REGEX"] == null)
                    p["REGEX"] = "";
                if (p["NAME"] == null)
                    p["NAME"] = "";
                if (p["DISPLAY"] == null)
                    p["DISPLAY"] = "";
                if (p["REVERSE"] == null)
                    p["REVERSE"] = "";
                if (p["ITEMSPERPAGE"] == null)
                    p["ITEMSPERPAGE"] = c57a6315d050c928.dd0a22b50fc46e2f("", 5499699);
                // MAXITEMS falls back to int.MaxValue when absent, empty or equal to one special
                // value. Any other non-numeric value makes int.Parse below throw FormatException.
                if (p["MAXITEMS"] == null)
                    p["MAXITEMS"] = int.MaxValue.ToString();
                if ((string)p["MAXITEMS"] == "")
                    p["MAXITEMS"] = int.MaxValue.ToString();
                if ((string)p["MAXITEMS"] == c57a6315d050c928.dd0a22b50fc46e2f("", 832087630))
                    p["MAXITEMS"] = int.MaxValue.ToString();
                if (p["INCLUDESUBDIRS"] == null)
                    p["INCLUDESUBDIRS"] = "";
                if (p["RANDOM"] == null)
                    p["RANDOM"] = "";

                // Keys that are compared with fixed upper-case words are upper-cased so the match
                // ignores case. REGEX, MAXITEMS and ITEMSPERPAGE keep their case.
                p["BASEDIR"] = p["BASEDIR"].ToString().ToUpper();
                p["NAME"] = p["NAME"].ToString().ToUpper();
                p["DISPLAY"] = p["DISPLAY"].ToString().ToUpper();
                p["REVERSE"] = p["REVERSE"].ToString().ToUpper();
                p["TYPE"] = p["TYPE"].ToString().ToUpper();
                p["INCLUDESUBDIRS"] = p["INCLUDESUBDIRS"].ToString().ToUpper();
                p["RANDOM"] = p["RANDOM"].ToString().ToUpper();

                // BULLETS and NUMBERS replace the body with a standard link item and wrap the
                // output in UL or OL. With NAME set, the placeholders are qualified by it, so
                // NAME=NEWS gives {%NEWS.DISPLAY_URL%}. Any other DISPLAY value keeps the body and
                // adds no wrapper.
                switch ((string)p["DISPLAY"])
                {
                    case "BULLETS":
                        listStart = "<UL>";
                        listEnd = "</UL>";
                        if ((string)p["NAME"] == "")
                            itemTemplate = "<LI><A HREF=\"{%DISPLAY_URL%}\">{%DISPLAY_NAME%}</A></LI>";
                        else
                            itemTemplate = "<LI><A HREF=\"{%" + (string)p["NAME"] + ".DISPLAY_URL%}\">{%" + (string)p["NAME"] + ".DISPLAY_NAME%}</A></LI>";
                        break;
                    case "NUMBERS":
                        listStart = "<OL>";
                        listEnd = "</OL>";
                        if ((string)p["NAME"] == "")
                            itemTemplate = "<LI><A HREF=\"{%DISPLAY_URL%}\">{%DISPLAY_NAME%}</A></LI>";
                        else
                            itemTemplate = "<LI><A HREF=\"{%" + (string)p["NAME"] + ".DISPLAY_URL%}\">{%" + (string)p["NAME"] + ".DISPLAY_NAME%}</A></LI>";
                        break;
                }

                // The iterator starts at the current document's parent folder. A given BASEDIR is
                // resolved by FindFolder relative to that folder, and an unresolved BASEDIR sets
                // folderID to -1.
                DocInfo doc = GetDocumentWithDefaultItem(docid);
                int folderID = doc.ParentFolderID;
                if ((string)p["BASEDIR"] != "")
                {
                    FolderInfo baseFolder = FindFolder(doc.ProjectID, GetFolder(doc.ParentFolderID), (string)p["BASEDIR"]);
                    if (baseFolder == null)
                        folderID = -1;
                    else
                        folderID = baseFolder.ID;
                }

                if (folderID == -1)
                {
                    // With no folder, the whole block is cut out through the end of its closing
                    // tag, so the page renders without the list.
                    tstr = tstr.Substring(0, startPos) + tstr.Substring(tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 2099749227), endPos) + 2);
                }
                else
                {
                    string listHTML;
                    switch ((string)p["TYPE"])
                    {
                        // TOC and FILES share ExpandDocIterator and differ only in the TOC flag.
                        // Boolean options count only when they equal TRUE after upper-casing.
                        case "TOC":
                        case "FILES":
                            listHTML = ExpandDocIterator(doc, folderID, (string)p["REGEX"], (string)p["NAME"],
                                (string)p["INCLUDESUBDIRS"] == "TRUE", "", itemTemplate, docid,
                                (string)p["INCLUDESELF"] == "TRUE", projectID,
                                (string)p["TYPE"] == "TOC", (string)p["REVERSE"] == "TRUE", docType,
                                int.Parse((string)p["MAXITEMS"]), (string)p["RANDOM"] == "TRUE",
                                int.Parse((string)p["ITEMSPERPAGE"]));
                            // The text from startPos through the closing tag is replaced by the
                            // wrapped list, which changes the string's length, so no position from
                            // this pass is reused.
                            tstr = tstr.Substring(0, startPos) + listStart + listHTML + listEnd
                                + tstr.Substring(tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 1550978433), endPos) + 2);
                            break;
                        case "SUBDIRS":
                            listHTML = ExpandFolderIterator(doc, folderID, (string)p["REGEX"], (string)p["NAME"],
                                (string)p["INCLUDESUBDIRS"] == "TRUE", "", itemTemplate, projectID,
                                int.Parse((string)p["MAXITEMS"]), (string)p[c57a6315d050c928.dd0a22b50fc46e2f("", 2066051720)],
                                (string)p["RANDOM"] == "TRUE", int.Parse((string)p["ITEMSPERPAGE"]));
                            tstr = tstr.Substring(0, startPos) + listStart + listHTML + listEnd
                                + tstr.Substring(tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 1252749690), endPos) + 2);
                            break;
                        // SEARCH walks the folder tree through Expand_TOC_Folder, passing the item
                        // template as the text to fill per node and NAME as the placeholder
                        // prefix.
                        case "SEARCH":
                            listHTML = Expand_TOC_Folder(doc, folderID, (string)p["REGEX"], (string)p["NAME"], "",
                                (string)p[c57a6315d050c928.dd0a22b50fc46e2f("", 868790299)], itemTemplate,
                                int.Parse((string)p["MAXITEMS"]));
                            tstr = tstr.Substring(0, startPos) + listStart + listHTML + listEnd
                                + tstr.Substring(tstr.IndexOf(c57a6315d050c928.dd0a22b50fc46e2f("", 892157072), endPos) + 2);
                            break;
                        // An unknown TYPE aborts the whole template with an exception instead of
                        // leaving the block in place.
                        default:
                            throw new Exception("invalid TYPE: " + (string)p["TYPE"]);
                    }
                }

                // Placeholders in the generated list are filled with the current document, and the
                // search restarts at the beginning of the changed string.
                tstr = ExpandPlaceholders(GetDocumentWithDefaultItem(docid), tstr, true);
                startPos = tstr.IndexOf("{%ITERATOR");
            }

            return tstr;
        }
        
        /// <summary>
        /// Moves randomly chosen rows one at a time into a new data set until ds is empty, so each
        /// row appears exactly once in the result. The caller's ds is emptied as a side effect, and
        /// an empty ds gives an empty result.
        /// </summary>
        private IdNameDS RandomSortDS(IdNameDS ds)
        {
            IdNameDS result = new IdNameDS();
            Random rnd = new Random();

            while (ds.List.Count > 0)
            {
                IdNameDS.ListRow row = ds.List[rnd.Next(ds.List.Count)];
                result.List.AddListRow(row.ID, row.Name);
                ds.List.RemoveListRow(row);
            }

            return result;
        }
        
        /// <summary>
        /// Copies the rows at indexes start to start + numItems - 1, stopping at the end of the
        /// list. With 10 rows, start 8 and numItems 5, only rows 8 and 9 are copied. A start at or
        /// past the end gives an empty set.
        /// </summary>
        private IdNameDS LimitIds(IdNameDS ds, int start, int numItems)
        {
            IdNameDS result = new IdNameDS();

            for (int i = start; i < start + numItems; i++)
            {
                if (i >= ds.List.Count)
                    break;
                IdNameDS.ListRow row = ds.List[i];
                result.List.AddListRow(row.ID, row.Name);
            }

            return result;
        }
        
        /// <summary>
        /// Fills baseFoldName for the node docid, then recurses depth-first into each row from
        /// GetFolderDocs(docid), and returns the concatenation expanded against projDoc. docid is
        /// looked up both as a document and as a folder. A node whose GetDocument lookup returns
        /// null adds no text of its own, but its children are still visited.
        /// </summary>
        internal string Expand_TOC_Folder(DocInfo projDoc, int docid, string linkFile, string subLinkFile, string subLinkFileName, string websiteURL, string baseFoldName, int maxItems)
        {
            string retHTML = "";

            DocInfo doc = GetDocument(docid, websiteURL, false);

            if (doc != null)
            {
                FolderInfo folder = GetFolder(docid);
                string displayName = folder.Title;
                // The folder title is shown, with the folder name used when the title is empty.
                if (displayName == "")
                {
                    displayName = folder.Name;
                }

                retHTML = baseFoldName;
                // subLinkFile qualifies the placeholders so a named iterator addresses its own
                // fields. When it is empty, the placeholders stay unqualified.
                string prefix = subLinkFile;
                if (prefix != "")
                {
                    prefix = prefix + c57a6315d050c928.dd0a22b50fc46e2f("", 335935929);
                }

                // Name, title and path placeholders get literal values. DOC, FOLDER and URL
                // placeholders are rewritten into new placeholders that carry this node's ids,
                // such as one starting {%URL.DOC. and the document id, and the final
                // ExpandPlaceholders call resolves those.
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 2124984098) + prefix + "DOC.", "{%DOC." + doc.ID.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 410253159));
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 530201881) + prefix + "FOLDER.", "{%FOLDER." + doc.ParentFolderID.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 282431842));
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 764339532) + prefix + "ID%}", doc.ID.ToString());
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 139840399) + prefix + "DISPLAY_NAME%}", displayName);
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 1434581067) + prefix + "DISPLAY_URL%}", "{%URL.DOC." + doc.ID.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 331841089));
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 1808605819) + prefix + "PATH%}", subLinkFileName);
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 138065362) + prefix + "NAME%}", displayName);
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 2106306215) + prefix + "URL%}", "{%URL.DOC." + doc.ID.ToString() + c57a6315d050c928.dd0a22b50fc46e2f("", 883943289));
                retHTML = retHTML.Replace(c57a6315d050c928.dd0a22b50fc46e2f("", 794739457) + prefix + "TITLE%}", displayName);
            }

            // Each child's Name plus a fixed separator is appended to subLinkFileName, so PATH
            // grows with depth: a child A gets A and the separator, and its child B gets both
            // names.
            foreach (IdNameDS.ListRow doc_rec_ in GetFolderDocs(docid).List)
            {
                retHTML += Expand_TOC_Folder(projDoc, doc_rec_.ID, linkFile, subLinkFile, subLinkFileName + doc_rec_.Name + c57a6315d050c928.dd0a22b50fc46e2f("", 1560548091), websiteURL, baseFoldName, maxItems);
            }

            // Expansion runs at every recursion level, so the children's already expanded text
            // goes through ExpandPlaceholders again here.
            return ExpandPlaceholders(projDoc, retHTML, true);
        }
    }
}
