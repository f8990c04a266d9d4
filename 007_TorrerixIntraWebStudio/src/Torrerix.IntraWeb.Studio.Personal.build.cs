/*
 * Client-side access layer for the studio back end. ServerLogic wraps one in-process web service
 * object, tracks the logged-in user and keeps per-ID caches of projects, folders, documents,
 * document items and languages. The instance constructor creates and initialises FService and
 * records itself in FThis, and most static members read FService, so an instance must be built
 * before they are used. Each lookup first checks a HybridDictionary keyed by ID and only builds or
 * fetches an object on a miss, so repeated calls return the same object until ClearCaches or
 * LogOff replaces the caches. The begin and end call hooks time service calls, and the enums and
 * small types that follow describe deploys, documents, insert positions and shell file info.
 */
namespace Torrerix.IntraWeb.Studio
{
    using System;
    using System.Data;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using Torrerix.IntraWeb.Studio.WebService;
    using Torrerix.IntraWeb.Studio.DB.Logic;

    public class ServerLogic
    {
        public static System.Int32 DeployId;
        /// <summary>
        /// Holds the start time in ticks between DoBeginCallWebservice and DoEndCallWebservice, and
        /// the elapsed milliseconds after the end call.
        /// </summary>
        public static System.Int64 LastMethodDuration;
        /// <summary>
        /// Compressed and Uncompressed are reset to zero by LogOff, even when the log-off call
        /// throws.
        /// </summary>
        public static System.Int64 Compressed;
        public static System.Int64 Uncompressed;
        public static System.Int64 NumberOfCalls;
        public static System.String LastMethodCalled;
        /// <summary>
        /// All five caches map boxed int IDs to objects, and a missing key reads as null.
        /// HybridDictionary is not synchronized, so concurrent lookups need outside locking.
        /// </summary>
        private static System.Collections.Specialized.HybridDictionary FFolderCache;
        private static System.Collections.Specialized.HybridDictionary FDocCache;
        private static System.Collections.Specialized.HybridDictionary FDocItemCache;
        private static System.Collections.Specialized.HybridDictionary FProjectCache;
        private static System.Collections.Specialized.HybridDictionary FLanguageInfoCache;
        private static System.EventHandler FBeginCallWebservice;
        private static System.EventHandler FEndCallWebservice;
        /// <summary>
        /// Null whenever no user is logged in; the user getters below check for this before reading
        /// it.
        /// </summary>
        internal static UserInfo FUser;
        internal static Torrerix.IntraWeb.Studio.WebService.IntraStudioWebService FService;
        // The back end is one in-process object; the client reaches it under these names too.
        internal static Torrerix.IntraWeb.Studio.WebService.IntraStudioWebService Service { get { return FService; } }
        internal static WebServiceSoapClient ServerStruct { get { return FService; } }
        internal static UserInfo CurrentUser { get { return FUser; } }
        /// <summary>
        /// Set by the instance constructor and needed by GetProject(string), which calls the
        /// instance method GetProjectList through it.
        /// </summary>
        private static ServerLogic FThis;

        public static ServerDocItem GetServerDocItem(ProjectTreeDS.DocumentItemRow ARow)
        {
            ServerDocItem LResult = null;
            // The indexer returns null on a miss, which is what sends control into the build
            // branch.
            LResult = ((ServerDocItem)(FDocItemCache[ARow.DocumentItemID]));
            if (LResult == null)
            {
                ServerProject LProject = null;
                // The document comes from GetServerDoc(int), which yields null if the ServerDoc
                // constructor throws, and that null is passed on unchanged.
                LResult = new ServerDocItem(LProject, GetServerDoc(ARow.DocumentID), ARow.DocumentItemID);
                FDocItemCache[ARow.DocumentItemID] = LResult;
            }
            return LResult;
        }

        /// <summary>
        /// Shares FDocItemCache with the row overload, so a row and an ID for the same item give
        /// back the same object.
        /// </summary>
        public static ServerDocItem GetServerDocItem(ServerDoc ADoc, System.Int32 AID)
        {
            ServerDocItem LResult = null;
            LResult = ((ServerDocItem)(FDocItemCache[AID]));
            if (LResult == null)
            {
                ServerProject LProject = null;
                LResult = new ServerDocItem(LProject, ADoc, AID);
                // Add throws on an existing key. The miss check above keeps it from doing so,
                // because this branch is only reached when no entry is stored under AID.
                FDocItemCache.Add(AID, LResult);
            }
            return LResult;
        }

        public static ServerProject GetServerProject(System.Int32 AID)
        {
            ServerProject LResult = null;
            LResult = ((ServerProject)(FProjectCache[AID]));
            if (LResult == null)
            {
                Torrerix.IntraWeb.Studio.WebService.ProjectInfo LInfo = null;
                // When the service returns null, nothing is cached, so the next call for the same
                // ID asks the service again.
                LInfo = FService.GetProjectInfo(AID);
                if (LInfo != null)
                {
                    LResult = new ServerProject(LInfo);
                    // The project is cached before LoadTree runs, so a lookup of this ID made
                    // during or after loading gets this object. If LoadTree throws, the object
                    // stays cached.
                    FProjectCache.Add(AID, LResult);
                    LResult.LoadTree();
                }
            }
            return LResult;
        }

        public static ServerDoc GetServerDoc(ProjectTreeDS.DocumentRow ARow)
        {
            ServerDoc LResult = null;
            LResult = ((ServerDoc)(FDocCache[ARow.DocumentID]));
            if (LResult == null)
            {
                // Any exception from the ServerDoc constructor is swallowed. Null is returned and
                // nothing is cached, so a later call retries the construction.
                try
                {
                    LResult = new ServerDoc(null, GetServerFolder(ARow.FolderID), ARow.DocumentID);
                    FDocCache[ARow.DocumentID] = LResult;
                }
                catch
                {
                    LResult = null;
                }
            }
            return LResult;
        }

        public static ServerDoc GetServerDoc(System.Int32 AID)
        {
            ServerDoc LResult = null;
            LResult = ((ServerDoc)(FDocCache[AID]));
            if (LResult == null)
            {
                try
                {
                    // Built with no folder, unlike the other overloads, which resolve the folder
                    // first.
                    LResult = new ServerDoc(null, null, AID);
                    FDocCache[AID] = LResult;
                }
                catch
                {
                    LResult = null;
                }
            }
            return LResult;
        }

        public static ServerDoc GetServerDoc(System.Int32 AID, System.Int32 AFolderID)
        {
            ServerDoc LResult = null;
            LResult = ((ServerDoc)(FDocCache[AID]));
            if (LResult == null)
            {
                try
                {
                    LResult = new ServerDoc(null, GetServerFolder(AFolderID), AID);
                    FDocCache[AID] = LResult;
                }
                catch
                {
                    LResult = null;
                }
            }
            return LResult;
        }

        /// <summary>
        /// Parses the "{%URL.DOC.n%}" form by cutting the 10-character prefix and the 2-character
        /// suffix. For example, "{%URL.DOC.123%}" becomes "123%}", then "123", then
        /// GetServerDoc(123). int.Parse is not guarded, so a non-numeric ID throws FormatException.
        /// </summary>
        public static ServerDoc GetServerDoc(System.String AIWSKey)
        {
            if(AIWSKey.StartsWith("{%URL.DOC.") && AIWSKey.EndsWith("%}"))
            {
                AIWSKey = AIWSKey.Substring(10);
                AIWSKey = AIWSKey.Substring(0,AIWSKey.Length-2);
                return GetServerDoc(int.Parse(AIWSKey));
            }
            if(AIWSKey.StartsWith(""))
            {
                if(!AIWSKey.EndsWith(".iwsdoc") || AIWSKey.Length!=(10))
                    return null;
                AIWSKey = AIWSKey.Substring(2,7);
                AIWSKey = AIWSKey.TrimStart("0".ToCharArray());
                return GetServerDoc(int.Parse(AIWSKey));
            }
            return null;
        }

        /// <summary>
        /// A folder fetched by ID alone is created with no project and no parent. If the same ID is
        /// cached first by another overload, that cached object is returned instead.
        /// </summary>
        public static ServerFolder GetServerFolder(System.Int32 AID)
        {
            ServerFolder LResult = null;
            object LObj = null;
            LObj = FFolderCache[AID];
            LResult = ((ServerFolder)(LObj));
            if (LResult == null)
            {
                ServerProject LProject = null;
                ServerFolder LParent = null;
                int LFolderID = AID;
                LResult = new ServerFolder(LProject, LParent, LFolderID);
                FFolderCache[AID] = LResult;
            }
            return LResult;
        }

        public static ServerFolder GetServerFolder(ProjectTreeDS.FolderRow ARow)
        {
            ServerFolder LResult = null;
            LResult = ((ServerFolder)(FFolderCache[ARow.FolderID]));
            if (LResult == null)
            {
                // A parent ID of -1 marks a top-level folder, which gets no parent object.
                if (ARow.ParentFolderID == (-1))
                {
                    LResult = new ServerFolder(null, null, ARow.FolderID);
                }
                else
                {
                    // The parent is resolved through the ID-only overload. If the parent is not
                    // yet cached, it is built without a parent of its own, so the chain is not
                    // walked further up.
                    LResult = new ServerFolder(null, GetServerFolder(ARow.ParentFolderID), ARow.FolderID);
                }
                FFolderCache[ARow.FolderID] = LResult;
            }
            return LResult;
        }

        public static ServerFolder GetServerFolder(System.Int32 AID, System.Int32 AParentID)
        {
            ServerFolder LResult = null;
            LResult = ((ServerFolder)(FFolderCache[AID]));
            if (LResult == null)
            {
                if (AParentID == (-1))
                {
                    ServerProject LProject = null;
                    LResult = new ServerFolder(LProject, null, AID);
                }
                else
                {
                    ServerProject LProject = null;
                    ServerFolder LParent = GetServerFolder(AParentID);
                    int LFolderID = AID;
                    LResult = new ServerFolder(LProject, LParent, LFolderID);
                }
                FFolderCache[AID] = LResult;
            }
            return LResult;
        }

        public static LanguageInfo GetLanguage(System.Int32 AID)
        {
            LanguageInfo LResult = null;
            LResult = ((LanguageInfo)(FLanguageInfoCache[AID]));
            if (LResult == null)
            {
                // A null answer from the service is stored too. Because the stored null reads as a
                // miss, the next call asks the service again.
                LResult = FService.GetLanguage(AID);
                FLanguageInfoCache[AID] = LResult;
            }
            return LResult;
        }

        /// <summary>
        /// Replaces each cache with a new empty dictionary and empties ServerProject.FProjectTree.
        /// Objects handed out earlier are no longer returned, and later lookups build fresh ones.
        /// </summary>
        public static void ClearCaches()
        {
            FFolderCache =  new System.Collections.Specialized.HybridDictionary();
            FDocCache =  new System.Collections.Specialized.HybridDictionary();
            FDocItemCache =  new System.Collections.Specialized.HybridDictionary();
            FProjectCache =  new System.Collections.Specialized.HybridDictionary();
            FLanguageInfoCache =  new System.Collections.Specialized.HybridDictionary();
            ServerProject.FProjectTree.Clear();
        }

        /// <summary>
        /// File, folder and project names may contain spaces; only the short project name check
        /// forbids them.
        /// </summary>
        public static bool IsValidFileName(System.String AName)
        {
            return IsValidName(AName, true);
        }

        public static bool IsValidFolderName(System.String AName)
        {
            return IsValidName(AName, true);
        }

        public static bool IsValidProjectName(System.String AName)
        {
            return IsValidName(AName, true);
        }

        public static bool IsValidShortProjectName(System.String AName)
        {
            return IsValidName(AName, false);
        }

        /// <summary>
        /// Rejects any of &lt; &gt; * ? " / \ : |, any control character below space (codes 0 to
        /// 31) and, when ASpacesAllowed is false, a space. For example, "my site" passes with
        /// spaces allowed and fails without, and "a:b" always fails. An empty name returns true,
        /// and a null name throws NullReferenceException.
        /// </summary>
        public static bool IsValidName(System.String AName, bool ASpacesAllowed)
        {
            if((AName.IndexOfAny("<>*?\x22/\\:|".ToCharArray()))!=(-1))
                return false;
            {
                for(int LInd = 0; LInd < AName.Length; LInd ++)
                    if((AName[LInd])<' ')
                        return false;
            }
            if(!ASpacesAllowed)
                if((AName.IndexOfAny(" ".ToCharArray()))!=(-1))
                    return false;
            return true;
        }

        /// <summary>
        /// This and the deploy, version, language and registration calls that follow forward
        /// straight to the service, with no caching or error handling.
        /// </summary>
        public static DeployStatus GetDeployStatus(System.Int32 AInstance)
        {
            return FService.GetDeployStatus(AInstance);
        }

        public static System.Int32 StartTestDeploy(DeployInfo ADeploy)
        {
            return FService.StartTestDeploy(ADeploy);
        }

        /// <summary>
        /// Copies from the stream's current position to its end into a new buffer. The source is
        /// neither rewound nor disposed.
        /// </summary>
        public static byte[] ByteArrayFromStream(System.IO.Stream AStream)
        {
            System.IO.MemoryStream LResult = new System.IO.MemoryStream();
            AStream.CopyTo(LResult);
            return LResult.ToArray();
        }

        public static TestDeployStatus GetTestDeployStatus(System.Int32 AStatusID)
        {
            return FService.GetTestDeployStatus(AStatusID);
        }

        public static void CancelDeploy(System.Int32 AInstance)
        {
            FService.CancelDeploy(AInstance);
        }

        public static void CancelTestDeploy(System.Int32 AInstance)
        {
            FService.CancelTestDeploy(AInstance);
        }

        public static System.String GetServerVersion()
        {
            return FService.GetServerVersion();
        }

        internal System.String GetClientVersion()
        {
            // Builds Major.Minor.Build from the executing assembly's version. For example,
            // 2.5.1300.0 gives "2.5.1300".
            return string.Concat(Assembly.GetExecutingAssembly().GetName().Version.Major, ".", Assembly.GetExecutingAssembly().GetName().Version.Minor, ".", Assembly.GetExecutingAssembly().GetName().Version.Build);
        }

        internal static System.String GetBuildNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.Build.ToString();
        }

        internal static System.String GetProductText()
        {
            return "";
        }

        public static void SetLanguage(LanguageInfo ALang)
        {
            FService.SetLanguage(ALang);
        }

        public static event System.EventHandler BeginCallWebservice
        {
            // MethodImplOptions.Synchronized on static accessors locks on the type, so concurrent
            // subscribe and unsubscribe calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FBeginCallWebservice = (System.EventHandler)System.Delegate.Combine(FBeginCallWebservice, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                FBeginCallWebservice = (System.EventHandler)System.Delegate.Remove(FBeginCallWebservice, value);
            }
        }

        public static event System.EventHandler EndCallWebservice
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FEndCallWebservice = (System.EventHandler)System.Delegate.Combine(FEndCallWebservice, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                FEndCallWebservice = (System.EventHandler)System.Delegate.Remove(FEndCallWebservice, value);
            }
        }

        internal static void DoBeginCallWebservice()
        {
            // Handlers are raised with a null sender. The clock starts after they run, so their
            // time is not counted.
            if(FBeginCallWebservice!=null)
                FBeginCallWebservice(null, System.EventArgs.Empty);
            LastMethodDuration = DateTime.Now.Ticks;
        }

        internal static void DoEndCallWebservice()
        {
            // Converts elapsed ticks to milliseconds at 10,000 ticks per ms. For example,
            // 25,000,000 ticks gives 2500. The result only makes sense if DoBeginCallWebservice
            // ran first.
            LastMethodDuration = ((DateTime.Now.Ticks-LastMethodDuration)/(10000));
            if(FEndCallWebservice!=null)
                FEndCallWebservice(null, System.EventArgs.Empty);
        }

        public static RegistrationInfo GetRegistrationInfo()
        {
            return FService.GetRegistrationInfo();
        }

        public System.Int32 Login(System.String AUsername, System.String APassword)
        {
            // FUser is overwritten even when the login fails, so a failed attempt leaves no user
            // logged in. A null user maps to the ID -1.
            FUser = FService.Login(AUsername, APassword);
            return (FUser==null? - 1: FUser.ID);
        }

        public static void LogOff()
        {
            // Caches and the user are cleared before the service call, and exceptions are
            // swallowed, so local state is reset even when the back end cannot be reached.
            try
            {
                ClearCaches();
                FUser = null;
                if(FService!=null)
                    FService.LogOff();
            }
            catch (Exception)
            {
            }
            finally
            {
                Compressed = 0;
                Uncompressed = 0;
            }
        }

        public static System.Int32 GetIsDBAdmin()
        {
            // These user getters check FUser first, so they answer 0, false or the empty name when
            // nobody is logged in instead of throwing.
            return ((FUser!=null) && (FUser.IsRepositoryAdmin)? 1: 0);
        }

        public static System.String GetUserName()
        {
            return (FUser!=null? FUser.Username: "");
        }

        public static bool GetCanChangeUserInfo()
        {
            return FUser!=null && !FUser.CannotChangePassword;
        }

        public static bool IsLowSpeed()
        {
            return true;
        }

        public static bool UseFileCache()
        {
            return true;
        }

        public IWSStringDictionary GetProjectList()
        {
            return GetProjectList(3);
        }

        public IWSStringDictionary GetProjectList(System.Int32 AFilter)
        {
            // Flattens every table of the returned DataSet, using column 0 of each row as the key
            // and column 1 as the value.
            IWSStringDictionary LResult = new IWSStringDictionary();
            {
                System.Collections.IEnumerator LE1 = FService.GetProjectsList(AFilter).Tables.GetEnumerator();
                while(LE1.MoveNext())
                    {
                        DataTable LTable = (DataTable)(LE1.Current);
                        System.Collections.IEnumerator LE2 = LTable.Rows.GetEnumerator();
                        while(LE2.MoveNext())
                            {
                                DataRow LRow = (DataRow)(LE2.Current);
                                LResult.Add(LRow[(0)].ToString(), LRow[(1)].ToString());
                            };
                    };
            }
            return LResult;
        }

        public IWSStringDictionary GetProjectList(System.Int32 AFilter, System.Int32 AUserID)
        {
            // Same flattening as the filter-only overload, with the service call also narrowed by
            // the user ID.
            IWSStringDictionary LResult = new IWSStringDictionary();
            {
                System.Collections.IEnumerator LE1 = FService.GetProjectsList(AFilter, AUserID).Tables.GetEnumerator();
                while(LE1.MoveNext())
                    {
                        DataTable LTable = (DataTable)(LE1.Current);
                        System.Collections.IEnumerator LE2 = LTable.Rows.GetEnumerator();
                        while(LE2.MoveNext())
                            {
                                DataRow LRow = (DataRow)(LE2.Current);
                                LResult.Add(LRow[(0)].ToString(), LRow[(1)].ToString());
                            };
                    };
            }
            return LResult;
        }

        public IWSStringDictionary GetTemplateList(System.Int32 AProjectID)
        {
            IWSStringDictionary LResult = new IWSStringDictionary();
            {
                System.Collections.IEnumerator LE1 = FService.GetTemplateList(AProjectID).Tables.GetEnumerator();
                while(LE1.MoveNext())
                    {
                        DataTable LTable = (DataTable)(LE1.Current);
                        {
                            System.Collections.IEnumerator LE2 = LTable.Rows.GetEnumerator();
                            while(LE2.MoveNext())
                                {
                                    DataRow LRow = (DataRow)(LE2.Current);
                                    LResult.Add(LRow[(0)].ToString(), LRow[(1)].ToString());
                                };
                        }
                    };
            }
            return LResult;
        }

        public IWSStringDictionary GetDeveloperList()
        {
            IWSStringDictionary LResult = new IWSStringDictionary();
            {
                System.Collections.IEnumerator LE1 = FService.GetUsersList().Tables.GetEnumerator();
                while(LE1.MoveNext())
                    {
                        DataTable LTable = (DataTable)(LE1.Current);
                        {
                            System.Collections.IEnumerator LE2 = LTable.Rows.GetEnumerator();
                            while(LE2.MoveNext())
                                {
                                    DataRow LRow = (DataRow)(LE2.Current);
                                    LResult.Add(LRow[(0)].ToString(), LRow[(1)].ToString());
                                };
                        }
                    };
            }
            return LResult;
        }

        public ServerLogic(System.String AConfig)
        {
            // Replaces FThis and FService on each construction, so the most recently built
            // instance and its service are the ones every static member uses.
            FThis = this;
            FService = new Torrerix.IntraWeb.Studio.WebService.IntraStudioWebService();
            FService.Init(AConfig);
        }

        private void WebserviceCallEnded(System.Object ASender, System.EventArgs AEvent)
        {
            DoEndCallWebservice();
        }

        public static ServerProject GetProject(System.Int32 AProjectID)
        {
            return GetServerProject(AProjectID);
        }

        public static ServerProject GetProject(System.String AProjectName)
        {
            // Uses filter 3, as the parameterless overload does, and throws NullReferenceException
            // if no instance has been constructed yet.
            IWSStringDictionary LList = FThis.GetProjectList(3);
            int LProjectID = LList.GetIDByValue(AProjectName);
            // GetIDByValue signals a name with no match as -1, which is turned into a null result.
            if (LProjectID==(-1))
                return null;
            return GetProject(LProjectID);
        }

        public static void RemoveProject(System.Int32 AProjectID)
        {
            FService.RemoveProject(AProjectID);
        }

        public static ServerProject CreateProject(System.String AName, System.String AShortName, System.Int32 ADefaultLanguage)
        {
            // The new project is built from the returned ID and root folder ID and is not added to
            // FProjectCache, so a later GetServerProject for this ID fetches its own object.
            ProjectInfo LInfo = FService.CreateProject(AName, AShortName, ADefaultLanguage);
            ServerProject LResult = new ServerProject(LInfo.ID, LInfo.RootFolderID);
            return LResult;
        }

        public static bool ProjectExists(System.String AName)
        {
            return FService.ProjectExists(AName);
        }

        public static bool ShortProjectExists(System.String AName)
        {
            return FService.ShortProjectExists(AName);
        }

        public static IWSStringDictionary GetLanguageList()
        {
            // Static, unlike the other list builders, but it flattens the DataSet in the same way.
            IWSStringDictionary LResult = new IWSStringDictionary();
            {
                System.Collections.IEnumerator LE1 = FService.GetLanguageList().Tables.GetEnumerator();
                while(LE1.MoveNext())
                    {
                        DataTable LTable = (DataTable)(LE1.Current);
                        System.Collections.IEnumerator LE2 = LTable.Rows.GetEnumerator();
                        while(LE2.MoveNext())
                            {
                                DataRow LRow = (DataRow)(LE2.Current);
                                LResult.Add(LRow[(0)].ToString(), LRow[(1)].ToString());
                            };
                    };
            }
            return LResult;
        }

        /// <summary>
        /// Runs once before first use of the type, so the caches exist even before any instance is
        /// built. FService and FThis stay null until the instance constructor runs.
        /// </summary>
        static ServerLogic()
        {
            DeployId = (-1);
            LastMethodDuration = 0;
            Compressed = 0;
            Uncompressed = 0;
            NumberOfCalls = 0;
            LastMethodCalled = "";
            FFolderCache =  new System.Collections.Specialized.HybridDictionary();
            FDocCache =  new System.Collections.Specialized.HybridDictionary();
            FDocItemCache =  new System.Collections.Specialized.HybridDictionary();
            FProjectCache =  new System.Collections.Specialized.HybridDictionary();
            FLanguageInfoCache =  new System.Collections.Specialized.HybridDictionary();
        }
    }
}
namespace Torrerix.IntraWeb.Studio
{
    using System;

    /// <summary>
    /// Carries only a message and adds no extra data.
    /// </summary>
    public class IWSTimeoutException : Exception
    {
        public IWSTimeoutException(System.String AMsg) : base(AMsg)
        {
        }
    }
}
namespace Torrerix.IntraWeb.Studio
{
    using System;
    using System.Runtime.InteropServices;

    public enum FileInsertPosition
    {
        First, 
        Before, 
        After, 
        Last, 
        Sorted
    }

    public enum FolderInsertPosition
    {
        First, 
        Before, 
        After, 
        Last, 
        FirstChild, 
        LastChild, 
        SortedChild
    }

    public delegate void MyEventHandler(System.Object sender, MyEventArgs mea);

    public enum PickFileDocumentType
    {
        All, 
        File, 
        Image, 
        Template, 
        Variable
    }

    /// <summary>
    /// Mirrors the Win32 SHFILEINFO structure. The two string fields are marshalled inline as
    /// fixed-length character buffers of 260 and 80 characters.
    /// </summary>
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public UInt32 dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public String szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
        public String szTypeName;
    }
}
namespace Torrerix.IntraWeb.Studio.WebService
{
    using System;

    /// <summary>
    /// Takes a source string plus an arbitrary object and returns the transformed string.
    /// </summary>
    internal delegate System.String SourceFilter(System.String ASource, System.Object AO);

    public enum DeployOutputType
    {
        Static, 
        DynamicDotNetIWP, 
        DynamicDotNetASPX, 
        DynamicASP, 
        DynamicPHP, 
        Deploy, 
        /// <summary>
        /// Asp is an alias for DynamicASP and shares its value 3.
        /// </summary>
        Asp = DynamicASP
    }

    public enum DeployResult
    {
        InProgess, 
        Finished, 
        FinishedWithErrors, 
        Failed, 
        Cancelled, 
        /// <summary>
        /// The second names are aliases. None and drNone both equal InProgess (0), and each dr name
        /// equals the member it is assigned, so a switch cannot list both a name and its alias.
        /// </summary>
        None = InProgess, 
        drNone = InProgess, 
        drCompleted = Finished, 
        drCompletedWithErrors = FinishedWithErrors, 
        drError = Failed, 
        drCanceled = Cancelled
    }

    public enum DeployStages
    {
        Preparing, 
        Connecting, 
        Deploying, 
        Cancelling, 
        Disconnecting, 
        Finishing, 
        Finished
    }

    public enum DocumentType
    {
        HTML, 
        IWForm, 
        Binary, 
        Template, 
        Variable, 
        Other, 
        ManagedDoc, 
        TextVariable, 
        Page = HTML, 
        Document = HTML, 
        Static = HTML, 
        Snippet = ManagedDoc, 
        Link = TextVariable, 
        Query = Variable, 
        File = Other, 
        HTMLDoc = HTML, 
        IWServer = ManagedDoc, 
        /// <summary>
        /// Folder and Project take 8 and 9, just past TextVariable (7), so they do not clash with
        /// any document value. Every other extra name aliases an existing member.
        /// </summary>
        Folder = TextVariable + 1, 
        Project = TextVariable + 2, 
        Html = HTML, 
        Image = Other, 
        Generic = IWForm, 
        Xml = ManagedDoc
    }

    public enum FileTypesToDeploy
    {
        AllFiles, 
        OnlyModified, 
        AllDocuments, 
        All = AllFiles
    }

    public enum OutputType
    {
        Raw, 
        Edit, 
        Relink, 
        Deploy, 
        HTML, 
        /// <summary>
        /// Full_Path and otHTML both take Deploy's value 3 and Unparsed takes Raw's 0, so HTML
        /// alone holds 4.
        /// </summary>
        Full_Path = Deploy, 
        otHTML = Deploy, 
        Unparsed = Raw
    }

    // The document type codes stored in DOC.DOCUMENT_TYPE.
    internal enum DBDocumentType
    {
        /// <summary>
        /// The order differs from DocumentType. For example, HTML is 1 here and 0 there, so
        /// converting between the two by casting gives the wrong member.
        /// </summary>
        Other, 
        HTML, 
        Form, 
        Image, 
        Template, 
        Variable, 
        Managed, 
        Link
    }

    internal class DocFlags
    {
        /// <summary>
        /// Equals DocumentType.HTML, value 0.
        /// </summary>
        internal const DocumentType Doc = DocumentType.HTML;
    }

    public enum SecuredAction
    {
        ViewProjectInfo, 
        ViewDocInfo, 
        ViewDocs, 
        ViewProject, 
        ListDocs, 
        AddDocs, 
        AddFolders, 
        UpdateDocs, 
        AddDocLanguages, 
        Deploy, 
        RemoveDocs, 
        RemoveDocLanguages, 
        MoveDocs, 
        RemoveFolders, 
        ChangeProjects, 
        ChangeProjectUsers, 
        SetDeploy, 
        AddUsers, 
        RemoveUsers, 
        AddProjects, 
        ChangeDBSettings
    }

    public enum TestDeployStages
    {
        Preparing, 
        Connecting, 
        ChangingDirectory, 
        Listing, 
        Disconnecting, 
        Finished
    }

    internal enum LicenseEdition
    {
        Invalid, 
        Personal, 
        Professional, 
        Business
    }
}
