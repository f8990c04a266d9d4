// Stand-in for Elrevia.Vcl, the class library of the Delphi-style runtime (TList, TCollection, ...):
// only the members Solbevio.Sockets calls. Written from its callers.
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public class TList : System.Collections.ArrayList { }

    /// <summary>A list of TCollectionItem; an item joins the collection it is created in.</summary>
    public class TCollection
    {
        protected internal readonly List<TCollectionItem> FItems = new List<TCollectionItem>();

        public TCollection() { }

        public class MetaClass : TClass
        {
            public static MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TCollection).TypeHandle; }
            public virtual object Create() { return new TCollection(); }
        }
    }

    public class TCollectionItem
    {
        protected internal TCollection FCollection;

        public TCollectionItem(TCollection ACollection)
        {
            FCollection = ACollection;
            ACollection?.FItems.Add(this);
        }

        public class MetaClass : TClass
        {
            public static MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }
            public virtual object Create(TCollection ACollection) { return new TCollectionItem(ACollection); }
        }
    }

    /// <summary>A TCollection that knows the component owning it.</summary>
    public class TOwnedCollection : TCollection
    {
        protected internal Component FOwner;

        public TOwnedCollection(Component AOwner) { FOwner = AOwner; }

        public new class MetaClass : TCollection.MetaClass
        {
            public static new MetaClass Instance = new MetaClass();
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
                FClassParent = TCollection.MetaClass.Instance;
            }
            public virtual object Create(Component AOwner) { return new TOwnedCollection(AOwner); }
        }
    }
}
