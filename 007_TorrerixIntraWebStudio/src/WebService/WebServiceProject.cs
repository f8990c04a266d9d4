namespace Torrerix.IntraWeb.Studio.WebService
{
	using System;
	using System.Data;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Collections;
	using System.Web.Services;
	using Torrerix.Base;
	using ADOPlus;
	using System.Web.Services.Protocols;

	using FirebirdSql.Data.FirebirdClient;

	using Torrerix.IntraWeb.Studio.com.torrerix.apps;



	#if Console
	#else
	#endif

	#if DBAccess
	using Torrerix.IntraWeb.Studio.DB.Logic;
	#else
	using Torrerix.IntraWeb.Studio.DBCheck;
	#endif
	
	internal partial class WDMBase
	{
		// ##### PROJECT #####
		internal string JintMapping(DocInfo doc, DeployOutputType outputType, OutputType outType)
		{
			if (outType != OutputType.Deploy)
				return doc.Name;

			string extesion = "";

			switch (outputType)
			{
				case DeployOutputType.Static:
					extesion = "";
					break;
				case DeployOutputType.DynamicASP:
					extesion = currentDeploy.Deploy.Extension;
					break;
				case DeployOutputType.DynamicPHP:
					extesion = currentDeploy.Deploy.Extension;
					break;
				case DeployOutputType.DynamicDotNetIWP:
					extesion = currentDeploy.Deploy.Extension;
					break;
				case DeployOutputType.DynamicDotNetASPX:
					extesion = currentDeploy.Deploy.Extension;
					break;
			}
			
			if (doc.DocumentType == DocumentType.Page)
			{

				if (extesion == "")
					if (doc.Name.IndexOf("_GO_") == -1)
						extesion = currentDeploy.Deploy.Extension;

				string pag = "";
				if (doc.PageLink > 0)
					pag = "_" + (doc.PageLink + 1).ToString();

				string ret = doc.Name + pag + extesion;

				if ((currentDeploy.CurrentLanguageISO != null) && (currentDeploy.CurrentLanguageISO != ""))
				{
					string url = ret;
					url = url.Replace("_", "_" + currentDeploy.CurrentLanguageISO + "_");

					return url;
				}
				
				return ret;
			}
			else if (doc.DocumentType == DocumentType.IWForm)
			{
				if (extesion == "")
					extesion = ".iwform";

				return doc.Name + extesion;
			}

			return doc.Name;
		}

		internal string TranslateReturnURL(DocumentType documentType, string name)
		{
			if (documentType == DocumentType.Page)
			{
				if (name.IndexOf("_GO_") != -1)
					return name;

				if (currentDeploy.Deploy.OutputType == DeployOutputType.Static)
					return name + ".html";

				return name + currentDeploy.Deploy.Extension;
			}
			else if (documentType == DocumentType.IWForm)
			{
				return name + ".iwform";
			}

			return name;
		}

		internal FolderInfo SetSkinsPath(int ProjectID)
		{
			ProjectInfo prj = GetProjectInfo(ProjectID);

			FolderInfo fld = GetSubFolder(prj.RootFolderID, "$Skins");
			ExecuteNonQuery("UPDATE PROJECT SET SKINSFOLDER = " + fld.ID + " WHERE PROJECT_ID = " + prj.ID);

			return fld;
		}

		internal string TranslateReturnURL(DocInfo doc)
		{
			return TranslateReturnURL(doc.DocumentType, doc.Name);
		}

		internal string GetStartPAge(int docID, DeployOutputType outputType, OutputType outType)
		{
			DocInfo doc = GetDocumentWithDefaultItem(docID);
			
			return GetDocPath(doc.ParentFolderID) + JintMapping(doc, outputType, outType);
		}

		internal string GetDocPath(int folderID)
		{
			FolderInfo fld = GetFolder(folderID);

			if (fld.ParentFolderID > 0)
				return GetDocPath(fld.ParentFolderID) + fld.Name + '/';

			return "";
		}

		internal string GetDocPathString(int docID, int folderID, DeployOutputType outputType, OutputType outType)
		{
			string docPath = GetStartPAge(docID, outputType, outType);
			string folderPath = GetDocPath(folderID);

			if (docPath.StartsWith(folderPath))
				return docPath.Substring(folderPath.Length);

			FolderInfo fld = GetFolder(folderID);

			return "../" + GetDocPathString(docID, fld.ParentFolderID, outputType, outType);
		}

		internal string GetManagerPath(int folderID, int ProjectID)
		{
			DeployInfo ppp = GetDeployInfo(ProjectID);

			if (ppp != null)
			{
				string pathPage = GetDocPath(folderID);

				string baseURL = ppp.StartUrl;
				baseURL = baseURL.TrimEnd('/');
				pathPage = pathPage.TrimStart('/');

				return baseURL + "/" + pathPage;
			}
			
			return "";
		}

		internal string GetStartURL(int docID)
		{
			DeployInfo deploy = GetDeployInfo(GetDocumentWithDefaultItem(docID).ProjectID);

			if (deploy != null)
			{
				string pathPage = GetStartPAge(docID, deploy.OutputType, OutputType.Deploy);

				string baseURL = deploy.StartUrl;
				baseURL = baseURL.TrimEnd('/');
				pathPage = pathPage.TrimStart('/');

				return baseURL + "/" + pathPage;
			}

			return "";
		}

		internal string GetDocPath(int folderID, int baseFolderID)
		{
			string val = GetDocPath(folderID);
			string basePath = GetDocPath(baseFolderID);

			if (val.StartsWith(basePath))
				return val.Substring(basePath.Length);

			FolderInfo fld = GetFolder(baseFolderID);

			return "../" + GetDocPath(folderID, fld.ParentFolderID);
		}

		#region		::::::::::		AUXILIAR METHODS		::::::::::
		internal ArrayList TabLinksGetVariables(string text)
		{
			ArrayList DataVariablesData = new ArrayList();

			int posst, posEnd;
			string varName = "";

			text = RemoveComments(text);

			posst = 0;
			int posMy = text.IndexOf("$", posst);

			while (posMy != -1)
			{
				posMy = posMy + 2;

				if (text.Substring(posMy, 1) == "'")
				{
					posst = posMy;
				}
				else
				{
					posEnd = text.IndexOf("$", posMy);
					if (posEnd == -1)
						break;

					varName = text.Substring(posMy, posEnd - posMy);

					if (DataVariablesData.IndexOf(varName) < 0)
					{
						if (!(varName.StartsWith("WS_") || varName.StartsWith("_GO_") || varName.StartsWith("SYS.") || varName.StartsWith("URL.") || varName.StartsWith("PAGES.")))
							DataVariablesData.Add(varName);

						if (varName == "URL.RSS")
							DataVariablesData.Add(varName);
					}

					posst = posMy + varName.Length;
				}

				posMy = text.IndexOf("$", posst);
			}

			DataVariablesData.Remove("WS_OUT");
			DataVariablesData.Remove("WS_START_URL");

			if (DataVariablesData.Count == 0)
				return null;

			return DataVariablesData;
		}
		#endregion		::::::::::		AUXILIAR METHODS		::::::::::

		internal DocInfo LocateVariable(DocInfo doc, String name, bool lookAtRoot)
		{
			int parentFolder = doc.ParentFolderID;
			DocInfo docFound = null;

			while (parentFolder >= 0)
			{
				docFound = GetDocument(parentFolder, name, false);

				if (docFound != null)
				{
					if (docFound.DocumentType == DocumentType.Variable)
						return docFound;

					if (docFound.DocumentType == DocumentType.TextVariable)
						return docFound;
				}

				if (!lookAtRoot)
					return null;

				FolderInfo fld = GetFolder(parentFolder);
				parentFolder = fld.ParentFolderID;
			}

			return null;
		}

		internal DocInfo LocateVariable(int projectID, string varName)
		{
			int folderID;

			ProjectInfo project = GetProjectInfo(projectID);
			folderID = project.RootFolderID;

			DocInfo doc = null;

			doc = GetDocument(folderID, varName, false);
			
			if ((doc != null) && ((doc.DocumentType == DocumentType.Variable) || (doc.DocumentType == DocumentType.TextVariable)))
				return doc;

			return null;
		}

		internal DataDataDS GetFolderPath(int docID)
		{
			DataDataDS d = new DataDataDS();

			IdNameDS data = null;

			int folderID = GetDocumentWithDefaultItem(docID).ParentFolderID;

			while (folderID > 0)
			{
				data = GetParentsFolders("FOLDER_ID = " + folderID.ToString());

				foreach (DataRow row in data.List.Rows)
					d.List.AddListRow(row[1].ToString(), "/Folder: " + row[1].ToString());

				folderID = GetFolder(folderID).ParentFolderID;
			}

			return d;
		}

		internal DataDataDS GetBasicListData()
		{
			DataDataDS d = new DataDataDS();

			d.List.AddListRow("Title", "Title");
			d.List.AddListRow("Summary", "Summary");
			d.List.AddListRow("Body", "Body");

			d.List.AddListRow("WS_USER_AGENT", "WS_USER_AGENT");
			d.List.AddListRow("WS_OUT", "WS_OUT");
			d.List.AddListRow("POWEREDBYIWSPAGES", "POWEREDBYIWSPAGES");

			d.List.AddListRow("POWEREDBYIWSTEXT", "POWEREDBYIWSTEXT");
			d.List.AddListRow("POWEREDBYIWSSMALL", "POWEREDBYIWSSMALL");
			d.List.AddListRow("POWEREDBYIWSBOX", "POWEREDBYIWSMALL");

			d.List.AddListRow("WS_START_URL", "WS_START_URL");

			return d;
		}

		internal string GetLanguagesLinks(int linkType, int projectID, string template)
		{
			FbConnection cn = OpenConnection();
			FbTransaction trans = null;
			FbCommand cmd = null;
			FbDataReader dr = null;

			string result;

			try
			{
				trans = cn.BeginTransaction();
				result = "";

				try
				{
					cmd = new FbCommand("SELECT LANGUAGE_ID, NAME, ISO FROM LANGUAGE WHERE PROJECT_ID = " + projectID + " ORDER BY NAME", cn, trans);
					dr = cmd.ExecuteReader();

					try
					{
						while (dr.Read())
						{
							string line = "";

							switch (linkType)
							{
								case 0:
									line = string.Format("<a href=\"{0}\" title=\"{1}\">{2}</a>",
										template.Replace("_", "_" + dr.GetString(2).ToLower() + "_"),
										dr.GetString(2),
										dr.GetString(2));
									break;
								case 2:
									line = string.Format("<a href=\"{0}\" title=\"{1}\">{2}</a>",
										template.Replace("_", "_" + dr.GetString(2).ToLower() + "_"),
										dr.GetString(2),
										dr.GetString(1));
									break;
							}

							result = result + line + " | ";
						}

						if (result.Length > 3)
							result = result.Substring(0, result.Length - 3);
					}
					finally
					{
						dr.Close();
						cmd.Dispose();
					}

					trans.Commit();
				}
				catch
				{
					trans.Rollback();
					throw;
				}
			}
			finally
			{
				CloseConnection(cn);
			}

			return result;
		}

		internal string[] SplitEscaped(string text, string separator, string escapedSeparator)
		{
			text = text.Replace(escapedSeparator, '\0'.ToString());
			text = text.Replace(separator, '\u0001'.ToString());

			string[] parts = text.Split(new char[] { '\u0001' });

			for (int i = 0; i < parts.Length; i++)
				parts[i] = parts[i].Replace('\0'.ToString(), separator);

			return parts;
		}

		internal string TrimValue(string value)
		{
			return value.Trim();
		}
	}
}
