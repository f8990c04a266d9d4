/*
 * Turns the navigation tags {%URL.FIRST%}, LAST, UP, ROOT, PREVIOUS, NEXT and CURRENT in page text
 * into links, or strips them out. ReplaceDefinitionLinks runs TranslateIsland first, then calls
 * ReplaceUrlTag once per tag name. ReplaceUrlTag uses DocumentForLink's kind code to find the
 * target document, and ReplaceLink then rewrites the tag or removes its anchor. Siblings are the
 * type-1 documents in the same folder, sorted by uppercased name when the folder has
 * OrderFilesByName and by INDEXVALUE otherwise. ParseParameters is a separate helper that reads
 * name=value pairs.
 */
using System;

namespace Torrerix.IntraWeb.Studio.WebService
{
    using System.Collections;

    internal partial class WDMBase
    {
        internal DocInfo FirstSibling(DocInfo doc)
        {
            if (doc == null) return null;

            // In name order the folder's alphabetically first document is returned, and that can
            // be doc itself.
            if (GetFolder(doc.ParentFolderID).OrderFilesByName)
                return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY UPPER(DOC.NAME) ASC");

            // Index 1 means doc is already first; -1 means doc has no position in index order.
            if (doc.Index == 1 || doc.Index == -1) return null;

            // Only positive INDEXVALUEs count, so documents with no index are never returned as
            // the first sibling.
            return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND DOC.INDEXVALUE>0 AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY DOC.INDEXVALUE ASC");
        }

        internal DocInfo LastSibling(DocInfo doc)
        {
            if (doc == null) return null;

            if (GetFolder(doc.ParentFolderID).OrderFilesByName)
                return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY UPPER(DOC.NAME) DESC");

            // Unlike FirstSibling, this has no early exit when doc is already last, so the query
            // may return doc itself.
            if (doc.Index == -1) return null;

            return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND DOC.INDEXVALUE>0 AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY DOC.INDEXVALUE DESC");
        }

        internal DocInfo ParentFolderDocument(DocInfo doc)
        {
            FolderInfo ee = GetFolder(doc.ParentFolderID);

            if (ee == null) return null;

            // A parent ID of -1 marks a top folder, which has no folder above it to link to.
            if (ee.ParentFolderID == -1) return null;

            return GetDocument(ee.ParentFolderID, "Hidden", false);
        }

        internal DocInfo RootFolderDocument(DocInfo doc)
        {
            ProjectInfo p = GetProjectInfo(GetDocProjectID(doc));

            return GetDocument(p.RootFolderID, "Hidden", false);
        }

        internal DocInfo PreviousSibling(DocInfo doc)
        {
            if (doc == null) return null;

            FolderInfo f = GetFolder(doc.ParentFolderID);

            if (f.OrderFilesByName)
            {
                if (doc.Index == -1) return null;

                // UPPER(DOC.NAME) below doc's uppercased name, sorted descending, gives the
                // nearest earlier name. Single quotes are doubled so the value stays one SQL
                // literal, e.g. O'Neil becomes 'O''NEIL'.
                return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND UPPER(DOC.NAME)<'" + doc.Name.ToUpper().Replace("'", "''") +
                    "' AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY UPPER(DOC.NAME) DESC");
            }

            if (doc.Index == -1) return null;

            // The largest INDEXVALUE below doc.Index is the document just before it.
            return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND DOC.INDEXVALUE<" + doc.Index +
                " AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY DOC.INDEXVALUE DESC");
        }

        internal DocInfo NextSibling(DocInfo doc)
        {
            if (doc == null) return null;

            if (GetFolder(doc.ParentFolderID).OrderFilesByName)
            {
                DocInfo d = GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND UPPER(DOC.NAME)>'" + doc.Name.ToUpper().Replace("'", "''") +
                    "' AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY UPPER(DOC.NAME) ASC");

                return d;
            }

            if (doc.Index == -1) return null;

            return GetDocumentWithDefaultItem("DOC.DOCUMENT_TYPE = 1 AND DOC.INDEXVALUE>" + doc.Index +
                " AND DOC.FOLDER = " + doc.ParentFolderID + " ORDER BY DOC.INDEXVALUE ASC");
        }

        /// <summary>
        /// The kind codes 0 to 6 match the calls in ReplaceDefinitionLinks. Any other code gives
        /// null, and ReplaceLink then removes the link.
        /// </summary>
        private DocInfo DocumentForLink(DocInfo doc, int kind)
        {
            switch (kind)
            {
                case 0: return FirstSibling(doc);
                case 1: return LastSibling(doc);
                case 2: return ParentFolderDocument(doc);
                case 3: return RootFolderDocument(doc);
                case 4: return PreviousSibling(doc);
                case 5: return NextSibling(doc);
                case 6: return doc;
                default: return null;
            }
        }

        private string RemoveAnchor(string html, int position)
        {
            // The search runs on an uppercased copy so tags match in any case, and its indexes are
            // then applied to the original html.
            string s1 = html.ToUpper();
            // LastIndexOf starting at position searches backwards, so p1 is the nearest "<A" at or
            // before the tag.
            int p1 = s1.LastIndexOf("<A", position);
            int p2 = s1.IndexOf("</A", position);
            // The tag is not inside an anchor if either bound is missing or an "</A" closes after
            // p1 but before the tag. In that case only the tag, up to and including its "}", is
            // removed.
            if (p1 < 0 || p2 < 0 || s1.LastIndexOf("</A", position) > p1)
                return html.Remove(position, s1.IndexOf("}", position) + 1 - position);
            // This removes the whole anchor including its text. For example, x<a
            // href="{%URL.NEXT%}">Next</a>y becomes xy.
            p2 = s1.IndexOf(">", p2);
            string s = html.Substring(0, p1);
            s += html.Substring(p2 + 1);

            return s;
        }

        private string ReplaceLink(string html, string tag, DocInfo target)
        {
            int p = 0;

            if (target != null)
            {
                // The result, {%URL.DOC.id} with no closing %, is matched by TranslateLinks later,
                // since its pattern makes that % optional.
                html = html.Replace(tag, "{%URL.DOC." + target.ID.ToString() + "}");
            }
            else
            {
                p = html.IndexOf(tag);
                while (p >= 0)
                {
                    // Each pass removes the tag found at p, either alone or inside its anchor, so
                    // the loop ends.
                    html = RemoveAnchor(html, p);
                    p = html.IndexOf(tag);
                }
            }

            return html;
        }

        private string ReplaceLink(string html, string tag, string url)
        {
            int p = 0;

            // An empty url means the link is removed, just as a null target is in the other
            // overload.
            if (url != "")
            {
                html = html.Replace(tag, url);
            }
            else
            {
                p = html.IndexOf(tag);
                while (p >= 0)
                {
                    html = RemoveAnchor(html, p);
                    p = html.IndexOf(tag);
                }
            }

            return html;
        }

        internal string ReplaceDefinitionLinks(int docId, string text)
        {
            text = TranslateIsland(text);
            text = ReplaceUrlTag(docId, "FIRST", text, 0);
            text = ReplaceUrlTag(docId, "LAST", text, 1);
            text = ReplaceUrlTag(docId, "UP", text, 2);
            text = ReplaceUrlTag(docId, "ROOT", text, 3);
            text = ReplaceUrlTag(docId, "PREVIOUS", text, 4);
            text = ReplaceUrlTag(docId, "NEXT", text, 5);
            text = ReplaceUrlTag(docId, "CURRENT", text, 6);

            return text;
        }

        private System.Collections.IDictionary ParseParameters(string line)
        {
            line = line.Trim();

            Hashtable d = new Hashtable();

            bool use = false;
            string t = "";
            string op;
            string value;

            // Spaces inside double quotes stay in the token, and the quote marks are dropped. For
            // example, a=1 title="x y" b gives A=1 and TITLE=x y, and b is dropped because it has
            // no '='.
            foreach (char s2 in line)
            {
                if (s2 == '"')
                {
                    use = !use;
                }
                else if (s2 != ' ' || use)
                {
                    t += s2;
                }
                else if (t != "")
                {
                    if (t.IndexOf("=") >= 0)
                    {
                        // The token is split at its first '=' and the key is uppercased.
                        // Hashtable.Add throws if a key appears twice.
                        op = t.Substring(0, t.IndexOf("="));
                        value = t.Substring(op.Length + 1);
                        if (value.Trim() != "") d.Add(op.ToUpper(), value);
                    }
                    t = "";
                }
            }

            // Unlike tokens inside the loop, the last token is added even when its value is empty,
            // so a= at the end gives A with an empty value.
            if (t != "" && t.IndexOf("=") >= 0)
            {
                op = t.Substring(0, t.IndexOf("="));
                value = t.Substring(op.Length + 1);
                d.Add(op.ToUpper(), value);
            }

            return d;
        }
    }
}
