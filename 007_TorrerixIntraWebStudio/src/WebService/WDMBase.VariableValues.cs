/*
 * Resolves one template variable name to its text for a given document, language and output type.
 * GetVariableValue tests the name against fixed names and prefixes in a set order and returns on
 * the first match, so an earlier check wins over a later one that could also match. The branches
 * that insert content share one pipeline: pick the document item for the language, with a
 * fallback, turn its stored data into a string, extract a section, finish it, then pass it through
 * ExpandVariables and ReplaceDefinitionLinks using the calling document's ID. Some branches read
 * or briefly change the shared currentDeploy state, and any name that matches nothing is recorded
 * there as a warning and resolves to an empty string.
 */
using System;

namespace Torrerix.IntraWeb.Studio.WebService
{
	internal partial class WDMBase
	{
		/// <summary>
		/// Returns the text for variableName, or an empty string when no branch produces a value.
		/// The language ID is tried first and fallbackLanguageId is used when choosing the document
		/// item; outputType decides how file names are mapped and whether the deploy-only branch
		/// runs.
		/// </summary>
		internal string GetVariableValue(DocInfo doc, string variableName, LanguageInfo language, int fallbackLanguageId, DeployOutputType outputType)
		{
			if (variableName == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2019912112)))
			{
				// Link documents have no body of their own, so this variable yields nothing for
				// them.
				if (doc.DocumentType == DocumentType.Link)
					return "";

				int itemID = GetDocItemForLanguage(doc.ID, language.ID, fallbackLanguageId).ID;
				// The steps run inside out: bytes to string, TranslateIsland, section extraction
				// by a fixed section name, then FinishContent. The include and target branches
				// below repeat this same order.
				string text = FinishContent(ExtractSection(TranslateIsland(ByteArrayToString(GetDocumentPriorData(itemID))), string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 524643606))));
				// Expansion runs after the section is cut out, so only the extracted section's
				// variables are resolved, against the calling document's ID.
				text = ExpandVariables(doc.ID, text, language.ID, outputType);
				text = ReplaceDefinitionLinks(doc.ID, text);
				return text;
			}

			if (variableName.StartsWith("DOC.") || variableName.StartsWith("FOLDER."))
				return ExpandFieldReference(doc, variableName, false);

			if (variableName == "SUMMARY")
				return GetDocItemForLanguage(doc.ID, language.ID, fallbackLanguageId).ShortDescription;

			if (variableName == "TITLE")
				return GetDocItemForLanguage(doc.ID, language.ID, fallbackLanguageId).Title;

			if (variableName == "FOLDERTITLE")
				return GetFolder(doc.ParentFolderID).Title;

			if (variableName == "URL.RSS")
				return "{%URL.RSS." + doc.ParentFolderID.ToString() + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1501995018));

			if (variableName == "IWS_BREADCRUMB_SEPARATOR")
			{
				// A per-document index value overrides the separator; without one a fixed default
				// separator is returned.
				string separator = GetDocIndex(doc, "IWS_BREADCRUMB_SEPARATOR");

				if (separator != null)
					return separator;
				else
					return string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 421555248));
			}

			if (variableName == "IWS_BREADCRUMB_START")
			{
				// Unlike the separator, the breadcrumb start and end markers default to empty when
				// the document has no index value for them.
				string by = GetDocIndex(doc, variableName);
				if (by != null)
					return by;
				else
					return "";
			}

			if (variableName == "IWS_BREADCRUMB_END")
			{
				string cx = GetDocIndex(doc, variableName);
				if (cx != null)
					return cx;
				else
					return "";
			}

			if (variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 735173496))))
			{
				// After the prefix is stripped, the rest is the include name, optionally followed
				// by parameters after the first "??".
				string includeName = variableName.Substring(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1299726512)).Length);
				string includeParams = "";
				// The test is "> 0", so a "??" at position 0 is not treated as a delimiter and
				// stays part of the name. For "box??a=1??b=2" the name becomes "box" and the
				// parameters become "a=1??b=2".
				if (includeName.IndexOf("??") > 0)
				{
					includeParams = includeName.Substring(includeName.IndexOf("??") + 2);
					includeName = includeName.Substring(0, includeName.IndexOf("??"));
				}

				// The include is looked up under the current document's name, a fixed joiner and
				// the include name, with false as the third argument. The target branch passes the
				// bare name and true instead. If nothing is found, the checks continue with the
				// next branch.
				DocInfo includeDoc = LocateVariable(doc, doc.Name + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1930095756)) + includeName, false);
				if (includeDoc != null)
				{
					int includeItemID = GetDocItemForLanguage(includeDoc.ID, language.ID, fallbackLanguageId).ID;
					string result = FinishContent(ExtractSection(TranslateIsland(ByteArrayToString(GetDocumentPriorData(includeItemID))), string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1372954839))));

					if (includeParams != "")
					{
						// SplitEscaped is given "??" as the delimiter and "\\??" as a second
						// pattern, and each resulting piece is handled as one name/value pair.
						string[] pairs = SplitEscaped(includeParams, "??", "\\??");
						for (int i = 0; i < pairs.Length; i++)
						{
							string pair = pairs[i];
							int separatorPos = pair.IndexOf(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 298908363)));
							// Each pair must contain the separator; the name is the text before it
							// and the value starts one character after its position.
							string paramName = pair.Substring(0, separatorPos);
							string paramValue = pair.Substring(separatorPos + 1);
							// The placeholder is built from a fixed opening, the upper-cased and
							// trimmed parameter name, and a fixed closing. Only the name is
							// normalized: " color =red" replaces the placeholder for "COLOR" with
							// "red".
							result = result.Replace(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 380413192)) + paramName.ToUpper().Trim() + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1971508551)), paramValue);
						}
					}

					// Parameters are substituted before ExpandVariables runs, so ExpandVariables
					// works on the already substituted text.
					result = ExpandVariables(doc.ID, result, language.ID, outputType);
					result = ReplaceDefinitionLinks(doc.ID, result);
					return result;
				}
			}

			if (variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1162918353))))
			{
				string targetName = variableName.Substring(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 541585508)).Length);
				string targetParams = "";
				if (targetName.IndexOf("??") > 0)
				{
					targetParams = targetName.Substring(targetName.IndexOf("??") + 2);
					targetName = targetName.Substring(0, targetName.IndexOf("??"));
				}

				// This works like the include branch above, except the name is passed to
				// LocateVariable unchanged and its third argument is true.
				DocInfo targetDoc = LocateVariable(doc, targetName, true);
				if (targetDoc != null)
				{
					int targetItemID = GetDocItemForLanguage(targetDoc.ID, language.ID, fallbackLanguageId).ID;
					string result = FinishContent(ExtractSection(TranslateIsland(ByteArrayToString(GetDocumentPriorData(targetItemID))), string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1764921254))));

					if (targetParams != "")
					{
						string[] pairs = SplitEscaped(targetParams, "??", "\\??");
						for (int i = 0; i < pairs.Length; i++)
						{
							string pair = pairs[i];
							int separatorPos = pair.IndexOf(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 922601380)));
							string paramName = pair.Substring(0, separatorPos);
							string paramValue = pair.Substring(separatorPos + 1);
							result = result.Replace(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 359278954)) + paramName.ToUpper().Trim() + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 926394901)), paramValue);
						}
					}

					result = ExpandVariables(doc.ID, result, language.ID, outputType);
					result = ReplaceDefinitionLinks(doc.ID, result);
					return result;
				}
			}

			if (variableName.StartsWith(""))
			{
				// The item is chosen with the fallback language, so the date values below use the
				// language of the item actually found, not necessarily the requested one.
				DocItemInfo item = GetDocItemForLanguage(doc.ID, language.ID, fallbackLanguageId);
				string name = variableName.Substring("".Length);

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1213707290)))
					return DateTime.Now.ToString("yyyy");

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 7129238)))
					return DateTime.Now.ToString("MM");

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1717267114)))
					return DateTime.Now.ToString("dd");

				if (name == "DATE")
					return FormatDate(DateTime.Now, item.Language);

				if (name == "MODIFIED_DATE")
					return FormatDate(item.Modified, item.Language);

				if (name == "CREATED_DATE")
					return FormatDate(item.Created, item.Language);

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 138423208)))
					return language.NationalName;

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 496098380)))
					return language.EnglishName;

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 569559320)))
					return language.ISOCode;

				if (name == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1815866551)))
					return JintMapping(doc, outputType, OutputType.Full_Path);

				if (name == "IWSFILENAME")
					return doc.Name;

				if (name == "LINKFILENAME")
					return JintMapping(doc, outputType, OutputType.Full_Path);

				if (name == "PATH")
					return GetDocPath(doc.ParentFolderID);

				if (name == "FULL_PATH")
					return GetDocPath(doc.ParentFolderID) + JintMapping(doc, outputType, OutputType.Deploy);
			}

			if (variableName == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1954090600)))
				return GetBreadCrumb(doc);

			if (variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1424406514))))
			{
				string docPath = variableName.Substring(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 464996422)).Length);
				// The project short name is the text before a fixed marker, with two fixed strings
				// removed from it. The document path is the text starting two characters past the
				// marker's start.
				string projectName = docPath.Substring(0, docPath.IndexOf(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1549715768))));
				projectName = projectName.Replace(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 669831320)), "").Replace(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 2086555173)), "");
				docPath = docPath.Substring(docPath.IndexOf(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 6224852))) + 2);

				int projectID = GetProjectIDByShortName(projectName);
				// A result of -1 means no project has this short name, and the checks continue
				// with the next branch.
				if (projectID != -1)
				{
					DocInfo targetDoc = LocateVariable(projectID, docPath);
					// Item lookup tries the requested language, then the fallback language, then
					// the target project's default language. If none of these yields an item, the
					// checks continue with the next branch.
					DocItemInfo targetItem = GetDocItemByLanguage(targetDoc.ID, language.ID);
					if (targetItem == null)
						targetItem = GetDocItemByLanguage(targetDoc.ID, fallbackLanguageId);
					if (targetItem == null)
						targetItem = GetDocItemByLanguage(targetDoc.ID, GetProjectInfo(projectID).DefaultLanguage);

					if (targetItem != null)
						return ReplaceDefinitionLinks(doc.ID, ExpandVariables(doc.ID, FinishContent(ExtractSection(ByteArrayToString(GetDocumentPriorData(targetItem.ID)), string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 544215491)))), targetItem.Language, outputType));
				}
			}

			if(variableName == "POWEREDBYIWSTEXT")
				return "<A href=\"http://www.product.example/IWS/\" target=\"_blank\">Powered by Intraweb Studio</A>";

			if (variableName == "POWEREDBYIWSSMALL")
				return "<A href=\"http://www.product.example/IWS/\" target=\"_blank\"><IMG src=\"http://www.product.example/images/iwspowersmall.gif\" border=\"0\"></A>";

			// This prefix is handled only for Deploy output. For any other output type it falls
			// through to the later checks and may end up as an undefined-variable warning.
			if (outputType == DeployOutputType.Deploy && variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1678190934))))
			{
				string source = variableName.Substring(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 795301154)).Length);
				return ia(source);
			}

			if (variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1776110711))))
			{
				string isoCode = variableName.Substring(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 779805479)).Length);
				JintMapping(doc, outputType, OutputType.Deploy);

				// An unknown ISO code raises an exception naming the code and the variable,
				// instead of returning an empty string.
				LanguageInfo targetLanguage = GetLanguageInfo(isoCode);
				if (targetLanguage == null)
					throw new Exception("Unknown language \"" + isoCode + "\" in {%" + variableName + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1724745880)));

				string languageName = targetLanguage.NationalName;

				return string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 829211846))
					+ JintMapping(doc, outputType, OutputType.Deploy).Replace(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 892188515)), string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 490988873)) + isoCode.ToLower() + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 617190542)))
					+ string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1935139026))
					+ languageName
					+ string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1021564615));
			}

			if (variableName == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 131423867)))
			{
				// CurrentLanguageISO is cleared while GetLanguagesLinks runs and restored in
				// finally, so the shared deploy state is back to its old value even if the call
				// throws. The three language-link variables differ only in the first argument, 0,
				// 1 or 2.
				string savedLanguageISO = currentDeploy.CurrentLanguageISO;
				currentDeploy.CurrentLanguageISO = "";
				string auxValue;
				try
				{
					auxValue = GetLanguagesLinks(0, doc.ProjectID, JintMapping(doc, outputType, OutputType.Deploy));
				}
				finally
				{
					currentDeploy.CurrentLanguageISO = savedLanguageISO;
				}
				return auxValue;
			}

			if (variableName == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 589097000)))
			{
				string savedLanguageISO = currentDeploy.CurrentLanguageISO;
				currentDeploy.CurrentLanguageISO = "";
				string auxValue;
				try
				{
					auxValue = GetLanguagesLinks(1, doc.ProjectID, JintMapping(doc, outputType, OutputType.Deploy));
				}
				finally
				{
					currentDeploy.CurrentLanguageISO = savedLanguageISO;
				}
				return auxValue;
			}

			if (variableName == string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 494121715)))
			{
				string savedLanguageISO = currentDeploy.CurrentLanguageISO;
				currentDeploy.CurrentLanguageISO = "";
				string auxValue;
				try
				{
					auxValue = GetLanguagesLinks(2, doc.ProjectID, JintMapping(doc, outputType, OutputType.Deploy));
				}
				finally
				{
					currentDeploy.CurrentLanguageISO = savedLanguageISO;
				}
				return auxValue;
			}

			if (variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1666458657)))
				|| variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1050970990)))
				|| variableName.StartsWith(string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 1057525851)))
				|| variableName.StartsWith("URL."))
			{
				// These prefixes are not resolved here; the name is returned wrapped between fixed
				// opening and closing text.
				return string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 865892701)) + variableName + string.Intern(com.torrerix.apps.c57a6315d050c928.dd0a22b50fc46e2f("", 423839081));
			}

			if (currentDeploy.DeployedErrors != null)
			{
				// Warnings are added under the list's SyncRoot lock and carry the current folder
				// and file. When DeployedErrors is null no warning is recorded, but the result is
				// still an empty string.
				lock (currentDeploy.DeployedErrors.SyncRoot)
				{
					currentDeploy.DeployedErrors.Add(currentDeploy.DeployStatus.CurrentFolder + currentDeploy.DeployStatus.CurrentFile + ": Warning: Undefined variable: " + variableName);
				}
			}

			return "";

		}
	} // end of class WDMBase


} // end of namespace Torrerix.IntraWeb.Studio.WebService
