using System;
using System.Collections;
using System.IO;

namespace Torrerix.IntraWeb.Studio.WebService
{
	// The members the engines in DeployEngine.2.cs and DeployEngineASP.cs build on.
	public abstract partial class DeployEngine
	{
		internal DeployEngine(WDMBase ABackEnd, int AProjectID, int ADeployID, DeployStatusInternal ADeployContext)
		{
			cs = ABackEnd;
			deployStatus = ADeployContext;
			project = ADeployContext.Project;
			deploy = ADeployContext.Deploy;
			language = cs.GetLanguageInfo(project.DefaultLanguage);
			if (deploy is DeployLocalInfo)
				d = new DeployLocal(((DeployLocalInfo)deploy).Location);
		}

		internal WDMBase BackEnd { get { return cs; } }

		internal DeployBase FTP { get { return d; } }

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

		internal virtual void AddDocumentPath(string APath, int AID)
		{
		}

		internal virtual void AddDocument(string APath, string AName, int AID, int ALanguage, string ALanguageISO)
		{
		}
	}
}
