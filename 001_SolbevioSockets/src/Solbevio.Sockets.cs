/*
 * Defines one metaclass object for each of a set of socket-library types. Each nested class
 * records the runtime type handle of its outer class, and most link to a parent metaclass and
 * offer Create methods that build the outer class and return it as object. First use of a
 * metaclass runs its static constructor. That builds the one stored instance, whose constructor
 * reads the parent metaclass's static field and so initializes the parent first; only then is the
 * outer type's class constructor forced to run. The ReplyFTP metaclass also holds the test that
 * decides whether a reply line ends a reply.
 */
namespace Solbevio.Sockets
{
    using System;
    using Solbevio.Sockets.Units;
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl;
    
    
    [TUnitNameAttribute("Solbevio.Sockets.IdHL7")]
    public partial class EHL7CommunicationError : EIdException
    {
        
        /// <summary>
        /// Metaclass for EHL7CommunicationError, parented to EIdException.bf.asw. Its only factory
        /// takes an interface name and a message. That factory is declared virtual, not override,
        /// so it does not replace any Create of the base metaclass; callers must reach it through
        /// this type or a type derived from it.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class xj : EIdException.bf
        {
            /// <summary>
            /// Set once by the static constructor below, before the outer type's class constructor
            /// is forced to run.
            /// </summary>
            public static xj bos;
            
            /// <summary>
            /// Storing the type handle makes this metaclass stand for EHL7CommunicationError.
            /// Reading EIdException.bf.asw is a static field access, so the runtime initializes bf
            /// before the value is taken if that has not happened yet.
            /// </summary>
            public xj() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EHL7CommunicationError).TypeHandle;
                this.FClassParent = EIdException.bf.asw;
            }
            /// <summary>
            /// Order matters: the instance is stored in bos before RunClassConstructor runs
            /// EHL7CommunicationError's static initializer, so code in that initializer that reads
            /// bos finds it already set. RunClassConstructor does nothing if that initializer has
            /// already run.
            /// </summary>
            static xj()
            {
                bos = new EHL7CommunicationError.xj();
                RuntimeHelpers.RunClassConstructor(typeof(EHL7CommunicationError).TypeHandle);
            }
            
            /// <summary>
            /// Passes both strings straight to the EHL7CommunicationError constructor and returns
            /// the new exception as object; it does not throw it. If the constructor throws, the
            /// finally block still copies the null default into result, but the exception
            /// propagates and nothing is returned.
            /// </summary>
            public virtual object Create(string AnInterfaceName, string AMessage)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EHL7CommunicationError(AnInterfaceName, AMessage);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPListOutput")]
    public partial class FTPListOutput : TCollection
    {
        
        /// <summary>
        /// Metaclass for FTPListOutput, a collection type. Its parent link is
        /// TCollection.MetaClass.Instance, and its only factory is the parameterless Create
        /// override.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class xz : TCollection.MetaClass
        {
            /// <summary>
            /// The one instance built by the static constructor; it is assigned before
            /// FTPListOutput's own class constructor is forced.
            /// </summary>
            public static xz bpi;
            
            /// <summary>
            /// Reading TCollection.MetaClass.Instance here makes the runtime initialize
            /// TCollection.MetaClass first if needed, so the parent link is taken after that type
            /// is set up.
            /// </summary>
            public xz() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(FTPListOutput).TypeHandle;
                this.FClassParent = TCollection.MetaClass.Instance;
            }
            /// <summary>
            /// Builds the instance, then forces FTPListOutput's static initializer. The second step
            /// is skipped by the runtime if that initializer already ran.
            /// </summary>
            static xz()
            {
                bpi = new FTPListOutput.xz();
                RuntimeHelpers.RunClassConstructor(typeof(FTPListOutput).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new, empty-argument FTPListOutput as object. A throwing constructor
            /// propagates its exception and no value is returned.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new FTPListOutput();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPListOutput")]
    public partial class FTPListOutputItem : FTPListItem
    {
        
        /// <summary>
        /// Metaclass for FTPListOutputItem, parented to FTPListItem.bt.atk. Its factory takes the
        /// owning collection, matching the item constructor that needs an owner.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class ya : FTPListItem.bt
        {
            /// <summary>
            /// Holds the instance made by the static constructor.
            /// </summary>
            public static ya bpj;
            
            /// <summary>
            /// Binds this metaclass to FTPListOutputItem's type handle; the static read of
            /// FTPListItem.bt.atk initializes bt first if it has not been.
            /// </summary>
            public ya() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(FTPListOutputItem).TypeHandle;
                this.FClassParent = FTPListItem.bt.atk;
            }
            /// <summary>
            /// Stores the instance first, then runs FTPListOutputItem's class constructor once.
            /// </summary>
            static ya()
            {
                bpj = new FTPListOutputItem.ya();
                RuntimeHelpers.RunClassConstructor(typeof(FTPListOutputItem).TypeHandle);
            }
            
            /// <summary>
            /// Passes AOwner unchanged to the FTPListOutputItem constructor; this method does no
            /// null check of its own, so how a null owner is handled is up to that constructor.
            /// </summary>
            public override object Create(TCollection AOwner)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new FTPListOutputItem(AOwner);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    internal partial class aq : System.IDisposable
    {
        
        /// <summary>
        /// Metaclass for aq, derived directly from TClass and visible only within the assembly and
        /// to derived types.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        protected internal new class yb : Elrevia.Delphi.TClass
        {
            /// <summary>
            /// Holds the instance created by the static constructor.
            /// </summary>
            public static yb bpk;
            
            /// <summary>
            /// This constructor sets only the type handle. It does not assign FClassParent, so that
            /// field keeps whatever the TClass base constructor leaves in it.
            /// </summary>
            public yb() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(aq).TypeHandle;
            }
            /// <summary>
            /// Creates the instance, then forces aq's class constructor.
            /// </summary>
            static yb()
            {
                bpk = new aq.yb();
                RuntimeHelpers.RunClassConstructor(typeof(aq).TypeHandle);
            }
            
            /// <summary>
            /// Declared virtual rather than override, so it is a new factory on this metaclass, not
            /// a replacement of a TClass method. Both arguments, the path name and the list item,
            /// go straight to aq's constructor, and the result is returned as object.
            /// </summary>
            public virtual object Create([In()] string APathName, FTPListOutputItem ADirListItem)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new aq(APathName, ADirListItem);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdContainers")]
    public partial class BubbleSortStringList : SolbevioStringList
    {
        
        /// <summary>
        /// Metaclass for BubbleSortStringList, chained to SolbevioStringList's metaclass.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yc : SolbevioStringList.bp
        {
            /// <summary>
            /// Set by the static constructor before BubbleSortStringList's class constructor runs.
            /// </summary>
            public static yc bpl;
            
            /// <summary>
            /// The static read of SolbevioStringList.bp.atg initializes bp first if needed, so the
            /// parent link is taken after that metaclass is ready.
            /// </summary>
            public yc() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(BubbleSortStringList).TypeHandle;
                this.FClassParent = SolbevioStringList.bp.atg;
            }
            /// <summary>
            /// Stores the instance, then forces BubbleSortStringList's static initializer;
            /// RunClassConstructor is a no-op if it already ran.
            /// </summary>
            static yc()
            {
                bpl = new BubbleSortStringList.yc();
                RuntimeHelpers.RunClassConstructor(typeof(BubbleSortStringList).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the parameterless factory and returns a new BubbleSortStringList as
            /// object.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new BubbleSortStringList();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPBaseFileSystem")]
    public partial class EIdFileSystemPermissionDenied : EIdFileSystemException
    {
        
        /// <summary>
        /// Metaclass for EIdFileSystemPermissionDenied. Its parent is the yg metaclass of
        /// EIdFileSystemException, which is shown further down, and it overrides all three
        /// factories that yg overrides: message only, no arguments, and message plus inner
        /// exception.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yf : EIdFileSystemException.yg
        {
            /// <summary>
            /// The one instance built by the static constructor below.
            /// </summary>
            public static yf bpo;
            
            /// <summary>
            /// Reading EIdFileSystemException.yg.bpp runs yg's static constructor first if needed.
            /// That constructor fills bpp with its own instance, so this parent link refers to an
            /// initialized yg rather than null.
            /// </summary>
            public yf() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFileSystemPermissionDenied).TypeHandle;
                this.FClassParent = EIdFileSystemException.yg.bpp;
            }
            /// <summary>
            /// Stores bpo before forcing EIdFileSystemPermissionDenied's class constructor, so that
            /// initializer sees bpo already set if it reads it.
            /// </summary>
            static yf()
            {
                bpo = new EIdFileSystemPermissionDenied.yf();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFileSystemPermissionDenied).TypeHandle);
            }
            
            /// <summary>
            /// Builds the exception from AMsg alone and returns it as object without throwing it.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemPermissionDenied(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Parameterless variant; the message is whatever the parameterless
            /// EIdFileSystemPermissionDenied constructor sets.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemPermissionDenied();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Keeps the inner exception by passing it to the two-argument constructor, so a caller
            /// can wrap a lower-level failure.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemPermissionDenied(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPBaseFileSystem")]
    public partial class EIdFileSystemException : EIdException
    {
        
        /// <summary>
        /// Metaclass for EIdFileSystemException, the common parent of the file-system exception
        /// metaclasses in this file: yf, yh, yi, yj and yk all set FClassParent to its bpp.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yg : EIdException.bf
        {
            /// <summary>
            /// Read by the child metaclasses' constructors as their parent link. Because the field
            /// is filled in this type's static constructor, their first read of it triggers that
            /// initialization.
            /// </summary>
            public static yg bpp;
            
            /// <summary>
            /// Parent link is EIdException.bf.asw, the same value the HL7 and FTP-server exception
            /// metaclasses use.
            /// </summary>
            public yg() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFileSystemException).TypeHandle;
                this.FClassParent = EIdException.bf.asw;
            }
            /// <summary>
            /// Builds the instance first, so bpp is never read as null by a child constructor once
            /// this static constructor has finished. Then it forces EIdFileSystemException's class
            /// constructor.
            /// </summary>
            static yg()
            {
                bpp = new EIdFileSystemException.yg();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFileSystemException).TypeHandle);
            }
            
            /// <summary>
            /// Message-only factory; its override keyword shows that the base metaclass declares a
            /// matching virtual Create(string).
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemException(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// No-argument factory for EIdFileSystemException.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemException();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Message-plus-inner-exception factory; the inner exception is handed to the
            /// constructor unchanged.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemException(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPBaseFileSystem")]
    public partial class EIdFileSystemCannotRemoveDir : EIdFileSystemException
    {
        
        /// <summary>
        /// Metaclass for EIdFileSystemCannotRemoveDir, a child of the yg metaclass, with the same
        /// three factory overloads as its parent.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yh : EIdFileSystemException.yg
        {
            /// <summary>
            /// Instance set by the static constructor.
            /// </summary>
            public static yh bpq;
            
            /// <summary>
            /// Links to yg.bpp; reading it first makes sure yg's static constructor has run.
            /// </summary>
            public yh() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFileSystemCannotRemoveDir).TypeHandle;
                this.FClassParent = EIdFileSystemException.yg.bpp;
            }
            /// <summary>
            /// Stores the instance, then forces EIdFileSystemCannotRemoveDir's class constructor.
            /// </summary>
            static yh()
            {
                bpq = new EIdFileSystemCannotRemoveDir.yh();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFileSystemCannotRemoveDir).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new EIdFileSystemCannotRemoveDir carrying AMsg.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemCannotRemoveDir(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Returns one built by the parameterless constructor.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemCannotRemoveDir();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Returns one that wraps innerException, for callers that catch a lower-level error
            /// and rethrow it as this type.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemCannotRemoveDir(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPBaseFileSystem")]
    public partial class EIdFileSystemFileNotFound : EIdFileSystemException
    {
        
        /// <summary>
        /// Metaclass for EIdFileSystemFileNotFound. Its parent link and overload set match the
        /// other yg children.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yi : EIdFileSystemException.yg
        {
            /// <summary>
            /// Instance made once by the static constructor.
            /// </summary>
            public static yi bpr;
            
            /// <summary>
            /// Sets the type handle to EIdFileSystemFileNotFound and the parent to yg's stored
            /// instance.
            /// </summary>
            public yi() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFileSystemFileNotFound).TypeHandle;
                this.FClassParent = EIdFileSystemException.yg.bpp;
            }
            /// <summary>
            /// Instance first, outer class constructor second, as in every metaclass here.
            /// </summary>
            static yi()
            {
                bpr = new EIdFileSystemFileNotFound.yi();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFileSystemFileNotFound).TypeHandle);
            }
            
            /// <summary>
            /// Message-only construction.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemFileNotFound(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Parameterless construction.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemFileNotFound();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Construction with an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemFileNotFound(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPBaseFileSystem")]
    public partial class EIdFileSystemNotAFile : EIdFileSystemException
    {
        
        /// <summary>
        /// Metaclass for EIdFileSystemNotAFile, parented to yg like its file-system siblings.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yj : EIdFileSystemException.yg
        {
            /// <summary>
            /// Holds the one instance.
            /// </summary>
            public static yj bps;
            
            /// <summary>
            /// Reading yg.bpp here initializes yg first if this is the first use of either
            /// metaclass.
            /// </summary>
            public yj() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFileSystemNotAFile).TypeHandle;
                this.FClassParent = EIdFileSystemException.yg.bpp;
            }
            /// <summary>
            /// Builds and stores the instance, then runs EIdFileSystemNotAFile's class constructor
            /// once.
            /// </summary>
            static yj()
            {
                bps = new EIdFileSystemNotAFile.yj();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFileSystemNotAFile).TypeHandle);
            }
            
            /// <summary>
            /// Creates the exception with AMsg and returns it as object; it is not thrown here.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemNotAFile(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Creates it with no arguments.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemNotAFile();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Creates it with a message and an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemNotAFile(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPBaseFileSystem")]
    public partial class EIdFileSystemNotADir : EIdFileSystemException
    {
        
        /// <summary>
        /// Metaclass for EIdFileSystemNotADir, the last yg child in this file, with the same three
        /// factories.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yk : EIdFileSystemException.yg
        {
            /// <summary>
            /// Instance set by the static constructor.
            /// </summary>
            public static yk bpt;
            
            /// <summary>
            /// Type handle of EIdFileSystemNotADir and parent link to yg.bpp.
            /// </summary>
            public yk() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFileSystemNotADir).TypeHandle;
                this.FClassParent = EIdFileSystemException.yg.bpp;
            }
            /// <summary>
            /// Stores bpt before forcing the outer type's initializer.
            /// </summary>
            static yk()
            {
                bpt = new EIdFileSystemNotADir.yk();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFileSystemNotADir).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new EIdFileSystemNotADir with AMsg.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemNotADir(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Returns one from the parameterless constructor.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemNotADir();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Returns one wrapping innerException.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFileSystemNotADir(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdReplyFTP")]
    public partial class ReplyFTP : ReplyRFC
    {
        
        /// <summary>
        /// Metaclass for ReplyFTP, parented to ReplyRFC.hs.azh. Besides two factories, it overrides
        /// IsEndMarker, which gives FTP its own rule for spotting the last line of a reply.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yl : ReplyRFC.hs
        {
            /// <summary>
            /// Instance created by the static constructor.
            /// </summary>
            public static yl bpu;
            
            /// <summary>
            /// The static read of ReplyRFC.hs.azh initializes hs first if it has not been.
            /// </summary>
            public yl() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(ReplyFTP).TypeHandle;
                this.FClassParent = ReplyRFC.hs.azh;
            }
            /// <summary>
            /// Stores bpu, then forces ReplyFTP's class constructor.
            /// </summary>
            static yl()
            {
                bpu = new ReplyFTP.yl();
                RuntimeHelpers.RunClassConstructor(typeof(ReplyFTP).TypeHandle);
            }
            
            /// <summary>
            /// Two-argument factory. The DefaultParameterValue attributes record null as the
            /// default for both the collection and the reply texts, and both values go to the
            /// ReplyFTP constructor unchanged.
            /// </summary>
            public override object Create([DefaultParameterValue(null)] TCollection ACollection, [DefaultParameterValue(null)] Replies AReplyTexts)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new ReplyFTP(ACollection, AReplyTexts);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// A line passes if it is shorter than four characters and IsNumeric accepts the whole
            /// of it, or if its first three characters pass IsNumeric and its fourth is a space.
            /// "226" passes the first test and "250 OK" the second. "250-Welcome" fails both
            /// because its fourth character is a hyphen, which in FTP marks a reply that continues
            /// on further lines. "1234" also fails: it is four characters long and its fourth is
            /// not a space.
            /// </summary>
            public override bool IsEndMarker([In()] string ALine)
            {
                bool result = default(bool);
                bool __result = default(bool);
                try
                {
                    // The ?? 0 makes a null line count as length zero here instead of throwing at
                    // the length check; whether the line then passes rests on what IsNumeric
                    // returns for it.
                    __result = (((ALine?.Length ?? 0) < 4) 
                                && Solbevio.Sockets.Units.IdGlobal.IsNumeric(ALine));
                    // The three-digits-plus-space test runs only when the short all-numeric test
                    // has failed.
                    if (!__result)
                    {
                        // Copy positions are 1-based here: (1, 3) takes characters one to three
                        // and (4, 1) takes the fourth. A CompareStr result of 0 means that fourth
                        // character is exactly a single space.
                        __result = ((Solbevio.Sockets.Units.IdGlobal.IsNumeric(Elrevia.Delphi.Units.System.Copy(ALine, 1, 3)) 
                                    && (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(ALine, 4, 1), " ") == 0)));
                    }
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// One-argument factory; it passes only the collection, so the reply texts are whatever
            /// the one-argument ReplyFTP constructor sets.
            /// </summary>
            public override object Create(TCollection ACollection)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new ReplyFTP(ACollection);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPServer")]
    public partial class EIdFTPServerNoOnListDirectory : EIdFTPServerException
    {
        
        /// <summary>
        /// Metaclass for EIdFTPServerNoOnListDirectory, parented to yn, the EIdFTPServerException
        /// metaclass shown next, with the usual three exception factories.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class ym : EIdFTPServerException.yn
        {
            /// <summary>
            /// Instance assigned by the static constructor.
            /// </summary>
            public static ym bpv;
            
            /// <summary>
            /// Reading yn.bpw runs yn's static constructor first if needed, so the parent link is
            /// that metaclass's stored instance.
            /// </summary>
            public ym() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFTPServerNoOnListDirectory).TypeHandle;
                this.FClassParent = EIdFTPServerException.yn.bpw;
            }
            /// <summary>
            /// Stores the instance, then forces EIdFTPServerNoOnListDirectory's class constructor.
            /// </summary>
            static ym()
            {
                bpv = new EIdFTPServerNoOnListDirectory.ym();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFTPServerNoOnListDirectory).TypeHandle);
            }
            
            /// <summary>
            /// Builds the exception from AMsg.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPServerNoOnListDirectory(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Builds it with no arguments.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPServerNoOnListDirectory();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Builds it with a message and an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPServerNoOnListDirectory(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPServer")]
    public partial class EIdFTPServerException : EIdException
    {
        
        /// <summary>
        /// Metaclass for EIdFTPServerException, the parent of the FTP-server exception metaclasses
        /// ym, yp, yq, yr and yt, each of which reads bpw in its constructor.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yn : EIdException.bf
        {
            /// <summary>
            /// Parent link for the FTP-server exception metaclasses; it is filled in the static
            /// constructor, which their first read of bpw triggers.
            /// </summary>
            public static yn bpw;
            
            /// <summary>
            /// Parent link is EIdException.bf.asw, shared with the HL7 and file-system exception
            /// metaclasses.
            /// </summary>
            public yn() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFTPServerException).TypeHandle;
                this.FClassParent = EIdException.bf.asw;
            }
            /// <summary>
            /// Instance first, then EIdFTPServerException's class constructor.
            /// </summary>
            static yn()
            {
                bpw = new EIdFTPServerException.yn();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFTPServerException).TypeHandle);
            }
            
            /// <summary>
            /// Message-only factory.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPServerException(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// No-argument factory.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPServerException();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Factory that keeps an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPServerException(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdHashCRC")]
    public partial class HashCRC32 : Hash32
    {
        
        /// <summary>
        /// Metaclass for HashCRC32, parented to Hash32.vn.bmw, with only a parameterless factory.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yo : Hash32.vn
        {
            /// <summary>
            /// Instance built once by the static constructor.
            /// </summary>
            public static yo bpx;
            
            /// <summary>
            /// The static read of Hash32.vn.bmw initializes vn first if it has not been.
            /// </summary>
            public yo() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(HashCRC32).TypeHandle;
                this.FClassParent = Hash32.vn.bmw;
            }
            /// <summary>
            /// Stores bpx, then forces HashCRC32's static initializer.
            /// </summary>
            static yo()
            {
                bpx = new HashCRC32.yo();
                RuntimeHelpers.RunClassConstructor(typeof(HashCRC32).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new HashCRC32 as object.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new HashCRC32();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPServer")]
    public partial class EIdFTPBoundPortMaxGreater : EIdFTPServerException
    {
        
        /// <summary>
        /// Metaclass for EIdFTPBoundPortMaxGreater, a yn child with the three exception factories.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yp : EIdFTPServerException.yn
        {
            /// <summary>
            /// Instance set by the static constructor.
            /// </summary>
            public static yp bpy;
            
            /// <summary>
            /// Type handle of EIdFTPBoundPortMaxGreater, parent link to yn.bpw.
            /// </summary>
            public yp() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFTPBoundPortMaxGreater).TypeHandle;
                this.FClassParent = EIdFTPServerException.yn.bpw;
            }
            /// <summary>
            /// Stores the instance before running the outer class constructor.
            /// </summary>
            static yp()
            {
                bpy = new EIdFTPBoundPortMaxGreater.yp();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFTPBoundPortMaxGreater).TypeHandle);
            }
            
            /// <summary>
            /// Message-only construction.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPBoundPortMaxGreater(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Parameterless construction.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPBoundPortMaxGreater();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Construction with an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPBoundPortMaxGreater(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPServer")]
    public partial class EIdFTPCannotBeNegative : EIdFTPServerException
    {
        
        /// <summary>
        /// Metaclass for EIdFTPCannotBeNegative, another yn child with the same three factories.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yq : EIdFTPServerException.yn
        {
            /// <summary>
            /// Holds the one instance.
            /// </summary>
            public static yq bpz;
            
            /// <summary>
            /// Parent is yn's stored instance; reading it initializes yn first if needed.
            /// </summary>
            public yq() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFTPCannotBeNegative).TypeHandle;
                this.FClassParent = EIdFTPServerException.yn.bpw;
            }
            /// <summary>
            /// Builds the instance, then forces EIdFTPCannotBeNegative's class constructor.
            /// </summary>
            static yq()
            {
                bpz = new EIdFTPCannotBeNegative.yq();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFTPCannotBeNegative).TypeHandle);
            }
            
            /// <summary>
            /// Returns the exception carrying AMsg, without throwing it.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPCannotBeNegative(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Returns it built with no arguments.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPCannotBeNegative();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Returns it wrapping innerException.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPCannotBeNegative(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPServer")]
    public partial class EIdFTPBoundPortMinLess : EIdFTPServerException
    {
        
        /// <summary>
        /// Metaclass for EIdFTPBoundPortMinLess, parented to yn like the other FTP-server exception
        /// metaclasses.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yr : EIdFTPServerException.yn
        {
            /// <summary>
            /// Instance assigned once in the static constructor.
            /// </summary>
            public static yr bqa;
            
            /// <summary>
            /// Sets EIdFTPBoundPortMinLess's type handle and the yn parent link.
            /// </summary>
            public yr() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFTPBoundPortMinLess).TypeHandle;
                this.FClassParent = EIdFTPServerException.yn.bpw;
            }
            /// <summary>
            /// Instance first, outer class constructor second.
            /// </summary>
            static yr()
            {
                bqa = new EIdFTPBoundPortMinLess.yr();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFTPBoundPortMinLess).TypeHandle);
            }
            
            /// <summary>
            /// Message-only factory.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPBoundPortMinLess(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// No-argument factory.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPBoundPortMinLess();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Factory taking a message and an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPBoundPortMinLess(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdFTPServer")]
    public partial class EIdFTPImplicitTLSRequiresSSL : EIdFTPServerException
    {
        
        /// <summary>
        /// Metaclass for EIdFTPImplicitTLSRequiresSSL, the last yn child here, with the same three
        /// factories.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yt : EIdFTPServerException.yn
        {
            /// <summary>
            /// Instance set by the static constructor.
            /// </summary>
            public static yt bqc;
            
            /// <summary>
            /// Links to yn.bpw after making sure yn is initialized.
            /// </summary>
            public yt() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(EIdFTPImplicitTLSRequiresSSL).TypeHandle;
                this.FClassParent = EIdFTPServerException.yn.bpw;
            }
            /// <summary>
            /// Stores bqc, then runs EIdFTPImplicitTLSRequiresSSL's class constructor once.
            /// </summary>
            static yt()
            {
                bqc = new EIdFTPImplicitTLSRequiresSSL.yt();
                RuntimeHelpers.RunClassConstructor(typeof(EIdFTPImplicitTLSRequiresSSL).TypeHandle);
            }
            
            /// <summary>
            /// Builds the exception from AMsg.
            /// </summary>
            public override object Create(string AMsg)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPImplicitTLSRequiresSSL(AMsg);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Builds it with no arguments.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPImplicitTLSRequiresSSL();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
            
            /// <summary>
            /// Builds it with a message and an inner exception.
            /// </summary>
            public override object Create(string message, System.Exception innerException)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new EIdFTPImplicitTLSRequiresSSL(message, innerException);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdHashCRC")]
    public partial class HashCRC16 : Hash16
    {
        
        /// <summary>
        /// Metaclass for HashCRC16. Its parent is Hash16's metaclass yv, shown next, not a
        /// metaclass from another unit.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yu : Hash16.yv
        {
            /// <summary>
            /// Instance created by the static constructor.
            /// </summary>
            public static yu bqd;
            
            /// <summary>
            /// Reading Hash16.yv.bqe runs yv's static constructor first if needed, so the parent
            /// link is yv's stored instance.
            /// </summary>
            public yu() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(HashCRC16).TypeHandle;
                this.FClassParent = Hash16.yv.bqe;
            }
            /// <summary>
            /// Stores bqd, then forces HashCRC16's class constructor.
            /// </summary>
            static yu()
            {
                bqd = new HashCRC16.yu();
                RuntimeHelpers.RunClassConstructor(typeof(HashCRC16).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new HashCRC16 as object.
            /// </summary>
            public override object Create()
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new HashCRC16();
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdHash")]
    public abstract partial class Hash16 : Hash
    {
        
        /// <summary>
        /// Metaclass for the abstract Hash16. It overrides no Create, because an abstract class
        /// cannot be instantiated; concrete children such as HashCRC16 supply their own factory.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yv : Hash.rf
        {
            /// <summary>
            /// Parent link read by yu, the HashCRC16 metaclass.
            /// </summary>
            public static yv bqe;
            
            /// <summary>
            /// Parent link is Hash.rf.bip; the static read initializes rf first if it has not been.
            /// </summary>
            public yv() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(Hash16).TypeHandle;
                this.FClassParent = Hash.rf.bip;
            }
            /// <summary>
            /// Builds bqe before forcing Hash16's class constructor, so a child's read of bqe finds
            /// it set once this static constructor has finished.
            /// </summary>
            static yv()
            {
                bqe = new Hash16.yv();
                RuntimeHelpers.RunClassConstructor(typeof(Hash16).TypeHandle);
            }
        }
    }
    
    [TUnitNameAttribute("Solbevio.Sockets.IdUserAccounts")]
    public partial class UserAccount : TCollectionItem
    {
        
        /// <summary>
        /// Metaclass for UserAccount, a collection item, parented to
        /// TCollectionItem.MetaClass.Instance.
        /// </summary>
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public new class yx : TCollectionItem.MetaClass
        {
            /// <summary>
            /// Instance built by the static constructor.
            /// </summary>
            public static yx bqg;
            
            /// <summary>
            /// The static read of TCollectionItem.MetaClass.Instance initializes that metaclass
            /// first if needed.
            /// </summary>
            public yx() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(UserAccount).TypeHandle;
                this.FClassParent = TCollectionItem.MetaClass.Instance;
            }
            /// <summary>
            /// Stores bqg, then forces UserAccount's static initializer; RunClassConstructor does
            /// nothing if it has already run.
            /// </summary>
            static yx()
            {
                bqg = new UserAccount.yx();
                RuntimeHelpers.RunClassConstructor(typeof(UserAccount).TypeHandle);
            }
            
            /// <summary>
            /// Passes ACollection straight to the UserAccount constructor and returns the new item
            /// as object. A throwing constructor propagates its exception and no value is returned.
            /// </summary>
            public override object Create(TCollection ACollection)
            {
                object result = default(object);
                object __result = default(object);
                try
                {
                    __result = new UserAccount(ACollection);
                }
                finally
                {
                    result = __result;
                }
                return result;
            }
        }
    }
}
