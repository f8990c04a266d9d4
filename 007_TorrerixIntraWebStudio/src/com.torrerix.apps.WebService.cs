/*
 * Declares the serializable data shapes for documents, document items, languages, deployments,
 * developers, users and registration details, and the exceptions the back end throws. It also
 * declares document classes that write themselves to a deployment target. A DocBase subclass keeps
 * a WDMBase back end. Its Deploy reads the shared currentDeploy state on that back end (project,
 * deploy settings, engine, page counters, current language), builds each output URL with
 * JintMapping, fetches the bytes with GetData and hands them to the DeployBase target's Put.
 * DocHTML loops per page and per language, changing currentDeploy's Page, PageCount and
 * CurrentLanguageISO while it runs. DeployStatusInternal and AsyncActionStatus number their
 * instances from per-class counters, and their GetHashCode overrides return that number.
 */
using System;
using System.Web;
using System.Web.Services;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Security;
using System.Runtime.Remoting.Lifetime;

using Torrerix.Base;


namespace Torrerix.IntraWeb.Studio
{
    namespace WebService
    {
        // DataSets

        #region DataSets

        [Serializable]
        public class DocInfo
        {
            /// <summary>
            /// Record key of the document; DocBase's constructor sets it from the back end's ID.
            /// </summary>
            public int ID;
            public String Name;
            /// <summary>
            /// ID of the containing folder, used to place the document in the tree.
            /// </summary>
            public int ParentFolderID;
            public DocumentType DocumentType;
            /// <summary>
            /// Document item deployed when no per-language item is chosen; DocHTML, DocManaged and
            /// DocOther pass it to GetData for the project's default language.
            /// </summary>
            public int DefaultDocItemID;
            public String ShortDescription;
            public Boolean IsHidden;

            public int Template;

            public int ProjectID;
            public int Index;

            public Boolean ShouldBeDeployed;
            public Boolean IncludeInRSSFeed;
            public String UniqueRef;
            public int CSS;

            public int DefaultLanguage;

            public int PageLink;

            /// <summary>
            /// Returns null for null input. Otherwise it builds a new plain DocInfo and copies the
            /// assigned fields one by one. Passing a DocBase subclass therefore yields an object
            /// without the back-end reference, of the base serializable type.
            /// </summary>
            public static DocInfo GetDocInfo(DocInfo ADocInfo)
            {
                DocInfo TempDoc;
                if (ADocInfo == null) return null;
                TempDoc = new DocInfo();
                    TempDoc.ID = ADocInfo.ID;
                    TempDoc.Name = ADocInfo.Name;
                    TempDoc.ParentFolderID = ADocInfo.ParentFolderID;
                    TempDoc.DocumentType = ADocInfo.DocumentType;
                    TempDoc.DefaultDocItemID = ADocInfo.DefaultDocItemID;
                    TempDoc.ShortDescription = ADocInfo.ShortDescription;
                    TempDoc.IsHidden = ADocInfo.IsHidden;
                    TempDoc.Template = ADocInfo.Template;
                    TempDoc.ProjectID = ADocInfo.ProjectID;
                    TempDoc.Index = ADocInfo.Index;
                    TempDoc.ShouldBeDeployed = ADocInfo.ShouldBeDeployed;
                    TempDoc.IncludeInRSSFeed = ADocInfo.IncludeInRSSFeed;
                    TempDoc.UniqueRef = ADocInfo.UniqueRef;
                    TempDoc.CSS = ADocInfo.CSS;
                    TempDoc.DefaultLanguage = ADocInfo.DefaultLanguage;
                return TempDoc;
            }
        };

        #endregion

        #region Iws classes

        public abstract class DocBase : DocInfo
        {
            #region Internal

            /// <summary>
            /// Back end through which Deploy reaches currentDeploy, JintMapping, GetData and
            /// GetDocItemForLanguage; it is set once in the constructor.
            /// </summary>
            internal WDMBase FBackEnd;

            /// <summary>
            /// Only the ID and back end are set here; the remaining DocInfo fields keep their
            /// defaults (0, null, false) until filled elsewhere.
            /// </summary>
            internal DocBase(WDMBase ABackEnd, int AID) : base()
            {
                ID = AID;
                FBackEnd = ABackEnd;
            }

            #endregion

            /// <summary>
            /// Writes this document to ADeployLocation under APath, reading project, deploy and
            /// engine settings from FBackEnd.currentDeploy, which must be populated before the
            /// call.
            /// </summary>
            public abstract void Deploy(DeployBase ADeployLocation, String APath);
        }; // DocBase

        public class DocTemplate : DocBase
        {
            #region Internal

            internal DocTemplate(WDMBase ABackEnd, int AID) : base(ABackEnd, AID)
            {
            }

            #endregion

            public override void Deploy(DeployBase ADeployLocation, String APath)
            {
            }
        }; // DocTemplate

        public class DocVariable : DocBase
        {
            #region Internal

            internal DocVariable(WDMBase ABackEnd, int AID) : base(ABackEnd, AID)
            {
            }

            #endregion

            public override void Deploy(DeployBase ADeployLocation, String APath)
            {
            }
        };


        public class DocForm : DocBase
        {
            #region Internal

            internal DocForm(WDMBase ABackEnd, int AID) : base(ABackEnd, AID)
            {
            }

            #endregion

            public override void Deploy(DeployBase ADeployLocation, String APath)
            {
            }
        }; // DocForm

        public class DocHTML : DocBase
        {
            #region Internal

            internal DocHTML(WDMBase ABackEnd, int AID) : base(ABackEnd, AID)
            {
            }

            #endregion

            public override void Deploy(DeployBase ADeployLocation, String APath)
            {
                // Cleared first so the page loop below maps URLs with no language, not with the
                // ISO code left from an earlier document.
                FBackEnd.currentDeploy.CurrentLanguageISO = "";
                // An HTML engine receives the page content directly in the default language. Any
                // other engine only gets the path registered, and the language loop below handles
                // both.
                if (FBackEnd.currentDeploy.DeployEngine is DeployEngineHTML)
                {
                    #region Deploy and NextPage the page
                    // PageCount starts at 1, so the loop runs once unless a call inside it raises
                    // currentDeploy.PageCount; each pass then writes one more page.
                    FBackEnd.currentDeploy.Page = 0;
                    FBackEnd.currentDeploy.PageCount = 1;
                    while (FBackEnd.currentDeploy.Page < FBackEnd.currentDeploy.PageCount)
                    {
                        String lUrlSep = "";
                        // Page 0 keeps the plain URL; later pages get a one-based suffix, e.g.
                        // Page 1 gives "$2", Page 2 gives "$3".
                        if (FBackEnd.currentDeploy.Page > 0)
                        {
                            lUrlSep = "$" + (FBackEnd.currentDeploy.Page + 1).ToString();
                        }

                        // The suffix is inserted just before the Consts.Symbol_Var marker in the
                        // mapped name rather than appended at the end, so the marker stays last
                        // for whatever later replaces it.
                        String URLInsideDeployment = APath + FBackEnd.JintMapping(this, FBackEnd.currentDeploy.Deploy.OutputType, OutputType.Deploy).Replace(Consts.Symbol_Var,
                                lUrlSep + Consts.Symbol_Var);

                        // GetData's bytes are wrapped in a writable MemoryStream for Put, using
                        // the default document item and the project's default language.
                        ADeployLocation.Put(URLInsideDeployment, new MemoryStream(
                            FBackEnd.GetData(DefaultDocItemID,
                            ProjectID, OutputType.Deploy, FBackEnd.currentDeploy.Project.DefaultLanguage,
                            FBackEnd.currentDeploy.Deploy.OutputType), true));
                        FBackEnd.currentDeploy.Page += 1;
                    }
                    #endregion
                }
                else
                {
                    // Page counters are reset even though no pages are written here, so the
                    // language loop below starts from the same state as in the HTML branch.
                    FBackEnd.currentDeploy.Page = 0;
                    FBackEnd.currentDeploy.PageCount = 1;
                    FBackEnd.currentDeploy.DeployEngine.AddDocumentPath(APath, this.ID);
                }

                // ForDeploy is read as language ID keys and ISO code values; every document
                // deployed, whatever the engine, runs this loop once per entry.
                foreach (DictionaryEntry lEntry in FBackEnd.currentDeploy.DeployEngine.ForDeploy)
                {
                    #region Deploy and NextPage the DocHtml
                    // Lowercased so the URL suffix and the engine's language code stay in one
                    // case, e.g. a value "EN" becomes "en".
                    FBackEnd.currentDeploy.CurrentLanguageISO = lEntry.Value.ToString().ToLower();
                    // int.Parse throws FormatException if a key is not a decimal integer, which
                    // aborts the rest of this Deploy call.
                    int lLanguage = int.Parse(lEntry.Key.ToString());

                    FBackEnd.currentDeploy.Page = 0;
                    FBackEnd.currentDeploy.PageCount = 1;
                    while (FBackEnd.currentDeploy.Page < FBackEnd.currentDeploy.PageCount)
                    {
                        // Same one-based suffix as above: Page 0 gives "", Page 1 gives "$2".
                        String lPage = "";
                        if (FBackEnd.currentDeploy.Page > 0)
                        {
                            lPage = "$" + (FBackEnd.currentDeploy.Page + 1).ToString();
                        }
                        // The engine is told about each page under the document name plus page
                        // suffix, e.g. "index$2", together with its language.
                        FBackEnd.currentDeploy.DeployEngine.AddDocument(
                            APath,
                            Name + lPage,
                            this.ID,
                            lLanguage,
                            FBackEnd.currentDeploy.CurrentLanguageISO);
                        // The suffix combines page and language before the marker; for Page 1 and
                        // ISO "en" the text inserted ahead of Consts.Symbol_Var is "$2.en".
                        String lFullUrl = APath + FBackEnd.JintMapping(this, FBackEnd.currentDeploy.Deploy.OutputType, OutputType.Deploy).Replace(Consts.Symbol_Var,
                            lPage + "." + FBackEnd.currentDeploy.CurrentLanguageISO + Consts.Symbol_Var);
                        // Chooses the document item for this language; the project's default
                        // language is passed as well, and only the returned item's ID is used.
                        int lDocItemID = FBackEnd.GetDocItemForLanguage(
                            this.ID,
                            lLanguage,
                            FBackEnd.currentDeploy.Project.DefaultLanguage).ID;
                        // Unlike the HTML-engine pass above, content here comes from the
                        // language-specific item and is rendered with lLanguage.
                        ADeployLocation.Put(lFullUrl, new MemoryStream(
                            FBackEnd.GetData(lDocItemID,
                            ProjectID, OutputType.Deploy, lLanguage,
                                FBackEnd.currentDeploy.Deploy.OutputType), true));
                        FBackEnd.currentDeploy.Page += 1;
                    }
                    #endregion
                }
                // Cleared again so code running after this document does not see the last language
                // of the loop.
                FBackEnd.currentDeploy.CurrentLanguageISO = "";
            }
        }; // DocHTML

        public class DocManaged : DocBase
        {
            #region Internal

            internal DocManaged(WDMBase ABackEnd, int AID) : base(ABackEnd, AID)
            {
            }

            #endregion

            public override void Deploy(DeployBase ADeployLocation, String APath)
            {
                // One file at the mapped path with no page or language suffix, holding the default
                // item rendered in the project's default language.
                ADeployLocation.Put(APath + FBackEnd.JintMapping(this, FBackEnd.currentDeploy.Deploy.OutputType, OutputType.Deploy),
                    new MemoryStream(FBackEnd.GetData(DefaultDocItemID,
                    ProjectID, OutputType.Deploy, FBackEnd.currentDeploy.Project.DefaultLanguage,
                    FBackEnd.currentDeploy.Deploy.OutputType), true));
            }
        }; // DocManaged

        public class DocOther : DocBase
        {
            #region Internal

            internal DocOther(WDMBase ABackEnd, int AID) : base(ABackEnd, AID)
            {
            }

            #endregion

            public override void Deploy(DeployBase ADeployLocation, String APath)
            {
                // Written the same way as DocManaged: a single file from the default item in the
                // default language, with no page or language handling.
                ADeployLocation.Put(APath + FBackEnd.JintMapping(this, FBackEnd.currentDeploy.Deploy.OutputType, OutputType.Deploy),
                    new MemoryStream(FBackEnd.GetData(DefaultDocItemID,
                    ProjectID, OutputType.Deploy,
                    FBackEnd.currentDeploy.Project.DefaultLanguage,
                    FBackEnd.currentDeploy.Deploy.OutputType), true));
            }
        }; // DocOther

        #region DataSets

        /// <summary>
        /// Serializable description of one stored version of a document's content.
        /// </summary>
        [Serializable]
        public class DocItemInfo
        {
            public int ID;
            /// <summary>
            /// ID of the DocInfo this item belongs to.
            /// </summary>
            public int Doc_ID;
            public String Title;
            public int Size;
            public DateTime Modified;
            public DateTime Created;

            /// <summary>
            /// Language ID of this item, the kind of value GetDocItemForLanguage is asked for.
            /// </summary>
            public int Language;
            public Boolean InSync;

            /// <summary>
            /// Name of whoever holds the lock on this item.
            /// </summary>
            public String LockedBy;

            public String ShortDescription;
        };

        [Serializable]
        public class LanguageInfo
        {
            public int ID;
            public String EnglishName;
            public String NationalName;
            public String ISOCode;
        };

        /// <summary>
        /// Language entry tied to one project through ProjectID.
        /// </summary>
        [Serializable]
        public class ProjectLanguageInfo : LanguageInfo
        {
            public int ProjectID;
        };

        [Serializable]
        public class DeployInfo
        {
            public int ID;
            public String Name;
            public int ProjectID;
            /// <summary>
            /// Marks the project's default deployment target.
            /// </summary>
            public Boolean Default;
            public DeployOutputType OutputType;
            public String StartUrl;
            public String Extension;
        };

        /// <summary>
        /// Deployment target that writes to a location given as a plain string path.
        /// </summary>
        [Serializable]
        public class DeployLocalInfo : DeployInfo
        {
            public String Location;
        };

        /// <summary>
        /// Deployment target reached over FTP, with host, port, credentials, remote root and
        /// passive-mode flag.
        /// </summary>
        [Serializable]
        public class DeployFTPInfo : DeployInfo
        {
            public String Host;
            public int Port;
            public String Username;
            public String Password;
            public String RemoteRoot;
            public Boolean Passive;
        };

        [Serializable]
        public class DeveloperInfo
        {
            public int ID;
            public string Username;
            public string Password;
            public string Name;
            public string Email;
            public string Description;
            public Boolean IsRepositoryAdmin;
            public Boolean CannotChangePassword;
            /// <summary>
            /// Project IDs this developer uses and manages, one array each.
            /// </summary>
            public int[] UserOfProjects;
            public int[] ManagerOfProjects;
        };

        [Serializable]
        public class UserInfo
        {
            public int ID;
            public String Username;
            public Boolean IsRepositoryAdmin;
            public Boolean CannotChangePassword;
        };

        [Serializable]
        public class RegistrationInfo
        {
            public string Name_Company;
            public string Name_Developer;
            public string Edition;
            public int MaxWebsiteCount;
            public int MaxDocCount;
            public int MaxLanguageCount;
            public int MaxUserCount;
            public int DaysUntilExpired;
            public string LicenseMessage;
            public DateTime UpgradesUntil;
            public string SerialNo;
            public string Email_Developer;
            public string UpgradeBuild;
            public string UpgradeUrl;
            public Boolean RequiredUpgrade;
        };

        /// <summary>
        /// Working state of one deployment run, held on the back end as currentDeploy and read and
        /// changed by each document's Deploy.
        /// </summary>
        internal class DeployStatusInternal
        {
            #region Vars

            public DocInfo CurrentDoc;
            public DocItemInfo CurrentDocItem;
            public ProjectInfo Project;
            public FileTypesToDeploy TypesToDeploy;
            public DeployStatus DeployStatus;
            public ArrayList DeployedFiles;
            public ArrayList DeployedErrors;
            public DeployInfo Deploy;
            public DeployEngine DeployEngine;
            public String CurrentLanguageISO;
            /// <summary>
            /// Page is the zero-based page being written and PageCount the pages to write; DocHTML
            /// resets both to 0 and 1 before each of its loops.
            /// </summary>
            public int Page;
            public int PageCount;
            public int PageLink;

            #endregion

            // The job's number (StartDeploy, GetDeployStatus): Mono's default hash codes repeat among live objects
            private static int FCount;
            /// <summary>
            /// Interlocked.Increment gives every instance a distinct number even when jobs start on
            /// several threads at once; the first instance gets 1, and after int.MaxValue the
            /// counter wraps to int.MinValue.
            /// </summary>
            private readonly int FNumber = System.Threading.Interlocked.Increment(ref FCount);
            public override int GetHashCode() { return FNumber; }

            /// <summary>
            /// Project and deploy settings are loaded from the back end on creation; CurrentDoc,
            /// DeployEngine and the page fields stay unset until the run fills them.
            /// </summary>
            public DeployStatusInternal(WDMBase ABackEnd, int AProjectID, int ADeployID)
            {
                Project = ABackEnd.GetProjectInfo(AProjectID);
                Deploy = ABackEnd.GetDeployInfo(ADeployID);
                // The public DeployStatus and both lists start empty, so readers never meet null
                // here.
                DeployStatus = new DeployStatus();
                DeployedFiles = new ArrayList();
                DeployedErrors = new ArrayList();
            }

            #region AddWarning && AddError Methods

            public void AddWarning(String AFile, String AWarning)
            {
            }

            public void AddError(String AFile, String AError)
            {
            }

            #endregion

        }

        /// <summary>
        /// Serializable progress snapshot of a deployment; it stores errors and deployed files as
        /// string arrays rather than the ArrayLists of the internal state.
        /// </summary>
        [Serializable]
        public class DeployStatus
        {
            #region Deploy Fields

            public String CurrentFolder;
            public String CurrentFile;
            /// <summary>
            /// Progress counts toward ProgressMax.
            /// </summary>
            public int Progress;
            public int ProgressMax;
            public Boolean Cancel;
            public String[] Errors;
            public String[] DeployedFiles;
            public DeployStages CurrentStage;
            public DeployResult Result;

            #endregion
        }

        /// <summary>
        /// Pairs a DeployStatus with the file and error lists that feed it.
        /// </summary>
        public class InternalDeployStatus
        {
            #region Vars

            public DeployStatus DeployStatus;
            public ArrayList DeployedFiles;
            public ArrayList DeployedErrors;

            #endregion
        }


        /// <summary>
        /// Serializable status of a background action for a project.
        /// </summary>
        [Serializable]
        public class AsyncActionStatus
        {
            #region Deploy Fields

            public int Status;
            public int Project;

            #endregion

            // The action's number (GetThreadStatus): Mono's default hash codes repeat among live objects
            private static int FCount;
            /// <summary>
            /// Numbered from its own static counter, independent of DeployStatusInternal's, so both
            /// sequences start at 1.
            /// </summary>
            private readonly int FNumber = System.Threading.Interlocked.Increment(ref FCount);
            public override int GetHashCode() { return FNumber; }
        }

        [Serializable]
        public class TestDeployStatus
        {
            /// <summary>
            /// Reports GetHashCode(), which this class does not override.
            /// </summary>
            public int ID
            {
                get
                {
                    return GetHashCode();
                }
            }

            public Boolean Cancel;
            /// <summary>
            /// Created with each instance, so Listing is never null when the object is first read.
            /// </summary>
            public System.Collections.Specialized.StringCollection Listing =
                new StringCollection();
            public string Error;
            public TestDeployStages CurrentStage;

            public DeployResult Result;
        }

        #endregion

        #region Exceptions

        public partial class IWSBackEndException : Exception
        {
            /// <summary>
            /// Name of the concrete exception type, given by each subclass; it is a field of its
            /// own rather than taken from GetType().
            /// </summary>
            public string ClassName;

            public IWSBackEndException(string AClassName, string AMessage) : base(AMessage)
            {
                ClassName = AClassName;
            }

            // Add the stack trace to the error message - just easier to debug this way
            public override string Message
            {
                get
                {
                    // StackTrace is null until the exception has been thrown, and concatenating
                    // null adds nothing, so before a throw Message equals the plain message.
                    return base.Message + base.StackTrace;
                }
            }
        }

        /// <summary>
        /// Each subclass below passes its own class name as ClassName and forwards the message
        /// unchanged.
        /// </summary>
        public class InvalidNameException : IWSBackEndException
        {
            public InvalidNameException(string AMessage) : base("InvalidNameException", AMessage)
            {
            }
        }

        public class NotAllowedException : IWSBackEndException
        {
            public NotAllowedException(string AMessage) : base("NotAllowedException",
                    AMessage)
            {
            }
        }

        public class NotLoggedInException : IWSBackEndException
        {
            public NotLoggedInException(string AMessage) : base("NotLoggedInException",
                    AMessage)
            {
            }
        }

        public class DBConnectionException : IWSBackEndException
        {
            public DBConnectionException(string AMessage) : base("DBConnectionException",
                    AMessage)
            {
            }
        }

        public class LicenseException : IWSBackEndException
        {
            public LicenseException(string AMessage) : base("LicenseException",
                    AMessage)
            {
            }
        }

        public class FatalLicenseException : IWSBackEndException
        {
            public FatalLicenseException(string AMessage) : base("FatalLicenseException",
                    AMessage)
            {
            }
        }

        public class ActionNotPossibleOnLockedFileException : IWSBackEndException
        {
            public ActionNotPossibleOnLockedFileException(string AMessage) : base(
                    "ActionNotPossibleOnLockedFileException",
                    AMessage)
            {
            }
        }

        public class ActionNotPossibleOnReferencedDocException : IWSBackEndException
        {
            public ActionNotPossibleOnReferencedDocException(string AMessage) : base(
                    "ActionNotPossibleOnReferencedDocException",
                    AMessage)
            {
            }
        }

        public class ActionRequiresLockException : IWSBackEndException
        {
            public ActionRequiresLockException(string AMessage) : base("ActionRequiresLockException",
                    AMessage)
            {
            }
        }

        public class InvalidNewPasswordException : IWSBackEndException
        {
            public InvalidNewPasswordException(string AMessage) : base(
                    "InvalidNewPasswordException", AMessage)
            {
            }
        }

        public class IWSLogoNotFoundException : IWSBackEndException
        {
            public IWSLogoNotFoundException(string AMessage) : base(
                    "IWSLogoNotFoundException", AMessage)
            {
            }
        }

        public class ObjectAlreadyExistsException : IWSBackEndException
        {
            public ObjectAlreadyExistsException(string AMessage) : base(
                    "ObjectAlreadyExistsException", AMessage)
            {
            }
        }

        public class InvalidItemException : IWSBackEndException
        {
            public InvalidItemException(string AMessage) : base(
                    "InvalidItemException", AMessage)
            {
            }
        }

        public class IllegalParamsException : IWSBackEndException
        {
            public IllegalParamsException(string AMessage) : base(
                    "IllegalParamsException", AMessage)
            {
            }
        }

        public class NeedUpgradeException : IWSBackEndException
        {
            public NeedUpgradeException(string AMessage) : base(
                    "NeedUpgradeException", AMessage)
            {
            }
        }

        public class NoDefaultDeployException : IWSBackEndException
        {
            #region Constructors

            public NoDefaultDeployException(string AMessage) : base("NoDefaultDeployException", AMessage)
            {

            }
            #endregion
        }

        #endregion

        #endregion

    }
}
