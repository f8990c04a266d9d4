using System;
using System.Collections;
using System.IO;

namespace Torrerix.IntraWeb.Studio.WebService
{
	// The members the engines in DeployEngines.cs and DeployEngineASP.cs build on.
	public abstract partial class DeployEngine
	{
		internal DeployEngine(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext)
		{
			backEnd = ABackEnd;
			deployStatus = ADeployContext;
			project = ADeployContext.Project;
			deploy = ADeployContext.Deploy;
			language = backEnd.GetLanguageInfo(project.DefaultLanguage);
			// The tree is loaded for this location: a document it has already received is not due.
			if (ADeployContext.TypesToDeploy == FileTypesToDeploy.OnlyModified)
				baseFilter = " AND ShouldBeDeployed = true";
			if (deploy is DeployLocalInfo)
				deployer = new DeployLocal(((DeployLocalInfo)deploy).Location);
			else if (deploy is DeployFTPInfo)
				deployer = new DeployFTP((DeployFTPInfo)deploy, backEnd.DbGetDeployPassword(deploy.ID));
		}

		internal WDMBase BackEnd { get { return backEnd; } }

		internal DeployBase FTP { get { return deployer; } }

		internal DeployStatusInternal DeployContext { get { return deployStatus; } }

		internal ProjectInfo ProjectInfo { get { return project; } }

		internal LanguageInfo DefaultLanguageInfo { get { return language; } }

		// The project's other languages (ID, ISO code): each page is deployed once more for each.
		internal IDictionary ForDeploy
		{
			get
			{
				Hashtable LResult = new Hashtable();
				if (languages != null)
					foreach (DictionaryEntry LEntry in languages)
						if (LEntry.Key.ToString() != project.DefaultLanguage.ToString())
							LResult[LEntry.Key] = LEntry.Value;
				return LResult;
			}
		}

		internal virtual void PrepareDeployment()
		{
		}

		internal virtual void GenerateElement(string ABaseDir, String ASerializedLogic, int ASequenceCounter, int AID, string ALanguage)
		{
		}

		internal virtual void FinalizeDoc(string ABaseDir, int ASequenceCounter)
		{
		}

		internal virtual Stream GenerateSourceCode(DocInfo AInfo, String ASerializedLogic, DocumentType AType, string ALanguage)
		{
			return null;
		}

		// DocHTML.Deploy hands a page to a dynamic engine: its stub for the default language ...
		internal virtual void AddDocumentPath(string APath, int AID)
		{
			FinalizeDoc(APath, AID);
		}

		// ... and one for each other language of the project.
		internal virtual void AddDocument(string APath, string AName, int AID, int ALanguage, string ALanguageISO)
		{
			GenerateElement(APath, AName, AID, ALanguage, ALanguageISO);
		}
	}
}
