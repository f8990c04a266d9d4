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

        public class __n9b6f30f05d18bef4c68d63d9 : TClass
        {
            public static __n9b6f30f05d18bef4c68d63d9 __nb235c1e93c71e7796b98d39c = new __n9b6f30f05d18bef4c68d63d9();
            public __n9b6f30f05d18bef4c68d63d9() { FInstanceTypeHandle = typeof(TCollection).TypeHandle; }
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

        public class __n60825413b35711fca7359582 : TClass
        {
            public static __n60825413b35711fca7359582 __nb235c1e93c71e7796b98d39c = new __n60825413b35711fca7359582();
            public __n60825413b35711fca7359582() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }
            public virtual object Create(TCollection ACollection) { return new TCollectionItem(ACollection); }
        }
    }

    /// <summary>A TCollection that knows the component owning it.</summary>
    public class TOwnedCollection : TCollection
    {
        protected internal Component FOwner;

        public TOwnedCollection(Component AOwner) { FOwner = AOwner; }

        public new class __n8a68af197ef94bce945cea73 : TCollection.__n9b6f30f05d18bef4c68d63d9
        {
            public static new __n8a68af197ef94bce945cea73 __nb235c1e93c71e7796b98d39c = new __n8a68af197ef94bce945cea73();
            public __n8a68af197ef94bce945cea73()
            {
                FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
                FClassParent = TCollection.__n9b6f30f05d18bef4c68d63d9.__nb235c1e93c71e7796b98d39c;
            }
            public virtual object Create(Component AOwner) { return new TOwnedCollection(AOwner); }
        }
    }
}
