/*
 * Hosts a design surface. The constructor builds the core services and registers them under their
 * interface types. Components live in an immutable ComponentCollection that Add and Remove replace
 * wholesale, and each component is mapped to its designer. The first component added becomes the
 * root. When the loader reports success, its designer is handed to the document window.
 * LoadMenuCommands must run before any Add, because Add forwards designer verbs to the menu
 * command service. Load(loader) hands control to the loader, which adds components through this
 * host and ends by calling EndLoad.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace IntraWebStudio
{
    public class DesignerHost : IDesignerLoaderHost, IDesignerHost, IServiceContainer, IContainer, IToolboxUser {
        // services
        private ComponentChangeService _changeService;
        private TypeDescriptorFilterService _typeFilterService;
        private ExtenderProviderService _extenderProviderService;
        private IMenuCommandService _menuCommandService;
        private DesignerSerializationService _designerSerializationService;
        private TypeResolutionService _typeResolutionService;

        // root component management.
        private IComponent _rootComponent;
        /// <summary>
        /// Never changed in place. Add and Remove build a new collection, keeping insertion order
        /// with the root first.
        /// </summary>
        private ComponentCollection _components;
        /// <summary>
        /// Keys are component references; a component can have only one entry, because
        /// Hashtable.Add rejects duplicates.
        /// </summary>
        private Hashtable _componentDesigners;
        /// <summary>
        /// Looked up by exact Type key, with no fallback to a parent provider.
        /// </summary>
        private Hashtable _serviceCollection;

        //Extender provider for Name properties
        private NameExtenderProvider _nameProvider;
        private NameCreationService _nameCreationService;
        private EventBindingService _eventBindingService;

        private DesignerLoader _loader;
        private DocumentWindow _newWin;

        public DesignerHost() {
            _changeService = new ComponentChangeService();
            _typeFilterService = new TypeDescriptorFilterService();
            _extenderProviderService = new ExtenderProviderService();
            _components = new ComponentCollection(new IComponent[0]);
            _componentDesigners = new Hashtable();
            _serviceCollection = new Hashtable();
            _nameProvider = new NameExtenderProvider();
            _nameCreationService = new NameCreationService();
            _eventBindingService = new EventBindingService();
            _newWin = new DocumentWindow();
            _designerSerializationService = new DesignerSerializationService(this);
            _typeResolutionService = new TypeResolutionService(this);
            // make IDesignerHost available.
            //
            IServiceContainer sc = this;
            // Each type can be registered once, since the storing AddService uses Hashtable.Add
            // and throws ArgumentException on a repeated key.
            sc.AddService(typeof(IComponentChangeService), _changeService);
            sc.AddService(typeof(IDesignerHost), this);
            sc.AddService(typeof(IDesignerSerializationService), _designerSerializationService);
            sc.AddService(typeof(ITypeResolutionService), _typeResolutionService);
            sc.AddService(typeof(ITypeDescriptorFilterService), _typeFilterService);
            sc.AddService(typeof(IExtenderProviderService), _extenderProviderService);
            sc.AddService(typeof(IExtenderListService), _extenderProviderService);
            sc.AddService(typeof(INameCreationService), _nameCreationService);
            sc.AddService(typeof(IEventBindingService), _eventBindingService);
            // designers add their own services here without replacing the host's (e.g. a UI selection service)
            sc.AddService(typeof(IServiceContainer), new ServiceContainer(this));
            // Registering the name provider makes a Name property available to components through
            // the extender services.
            _extenderProviderService.AddExtenderProvider(_nameProvider);
        }

        internal void LoadMenuCommands() {
            IServiceContainer sc = this;
            // Must run before any Add; until then _menuCommandService is null and adding a
            // component fails when verbs are forwarded.
            _menuCommandService = new MenuCommandService(this);
            sc.AddService(typeof(IMenuCommandService), _menuCommandService);
        }

        internal void Load(DesignerLoader loader) {
            _loader = loader;
            Load(false);
        }

        internal void Load(bool reload) {
            // The reload flag is not passed on; each call starts a fresh BeginLoad on the stored
            // loader.
            _loader.BeginLoad(this);
        }

        internal System.Windows.Forms.Control NewWin {
            get {
                return _newWin;
            }
        }

        #region IDesignerLoaderHost Members
        /// <summary>
        /// Hands the root designer to the document window once loading succeeded.
        /// </summary>
        /// <param name="baseClassName">baseClass Name</param>
        /// <param name="successful">true means Designer was loaded correctly.</param>
        /// <param name="errorCollection">ErrorCollection.</param>
        public void EndLoad(string baseClassName, bool successful, System.Collections.ICollection errorCollection) {
            if(successful) {
                // The root designer is the one made when the first component was added, asked for
                // as IRootDesigner.
                IRootDesigner rootDesigner = (IRootDesigner)GetDesigner(RootComponent);
                _newWin.SetDesigner(rootDesigner);
            }
        }
        #endregion
        #region IDesignerHost Members
        public void Reload() {
        }
        #endregion
        #region IContainer and ISite Members
        public IContainer Container {
            get {
                return this;
            }
        }
        #endregion
        #region IDesignerHost Members
        public event EventHandler TransactionOpening;
        public event EventHandler TransactionOpened;
        public event EventHandler LoadComplete;
        public IDesigner GetDesigner(IComponent component) {
            // Components with no designer entry give null, because the as-cast is applied to the
            // Hashtable's null.
            return _componentDesigners[component] as IDesigner;
        }
        #endregion
        #region IDesignerHost Members
        public event EventHandler Activated;
        public event EventHandler Deactivated;
        public event DesignerTransactionCloseEventHandler TransactionClosed;
        #endregion
        #region IDesignerHost Members
        public bool Loading {
            get {
                // Needs Load(loader) to have run first, since _loader is only set there.
                return this._loader.Loading;
            }
        }
        #endregion
        #region IDesignerHost Members
        // RootDesigner support
        //
        public IComponent CreateComponent(Type componentClass,string name) {
            // The type needs a public parameterless constructor. Add then sites it, names it and
            // creates its designer, and the first component created becomes the root.
            ConstructorInfo ctor = componentClass.GetConstructor(new Type[0]);
            IComponent comp = (IComponent)ctor.Invoke(null);
            this.Add(comp,name);
            return comp;
        }
        IComponent IDesignerHost.CreateComponent(Type componentClass) {
            return CreateComponent(componentClass,null);
        }
        public bool InTransaction {
            get {
                // don't support undo, so we've got nothing
                //
                return false;
            }
        }
        public string TransactionDescription {
            get {
                return null;
            }
        }
        #endregion
        #region IDesignerHost Members
        public void DestroyComponent(IComponent component) {
            // Removal and its ComponentRemoved event happen before the component is disposed, so
            // handlers still see a live object.
            Remove(component);
            component.Dispose();
        }

        public void Activate() {
        }

        public string RootComponentClassName {
            get {
                // Gives the short type name without its namespace.
                return _rootComponent.GetType().Name;
            }
        }

        public Type GetType(string typeName) {
            return null;
        }
        public event DesignerTransactionCloseEventHandler TransactionClosing;
        public DesignerTransaction CreateTransaction(string description) {
            // Only this overload returns a transaction object; the parameterless interface form
            // returns null.
            return new DesignerTransactionImpl(description);
        }
        DesignerTransaction IDesignerHost.CreateTransaction() {
            return null;
        }
        public IComponent RootComponent {
            get {
                return _rootComponent;
            }
        }
        #endregion
        #region IServiceContainer Members
        public void RemoveService(Type serviceType,bool promote) {
            //
            // we never promote
        }

        void IServiceContainer.RemoveService(Type serviceType) {
        }

        public void AddService(Type serviceType,ServiceCreatorCallback callback,bool promote) {
            //
            // we never promote.
        }

        void IServiceContainer.AddService(Type serviceType,ServiceCreatorCallback callback) {
        }

        void IServiceContainer.AddService(Type serviceType,object serviceInstance,bool i_promote) {

        }

        void IServiceContainer.AddService(Type serviceType,object serviceInstance) {
            // This is the only overload that stores anything. The callback and promote forms drop
            // the registration, so a service added through them is never found.
            _serviceCollection.Add(serviceType,serviceInstance);
        }
        #endregion
        #region IServiceProvider Members
        public object GetService(Type serviceType) {
            // Gives null for any type not stored through the two-argument AddService.
            return _serviceCollection[serviceType];
        }
        #endregion
        #region IContainer Members
        public ComponentCollection Components {
            get {
                return _components;
            }
        }

        public void Remove(IComponent component) {
            // iterate over the existing component collection rebuilding and copying over as needed.
            //
            ArrayList newCollection = new ArrayList();
            // Comparison is by reference. For example, [A, B, C] minus B becomes [A, C]. An absent
            // component leaves the contents unchanged, but ComponentRemoved still fires and
            // _rootComponent is not cleared here.
            foreach(Component existing in _components) {
                if(existing != component)
                    newCollection.Add(existing);
            }
            IComponent[] fields = new IComponent[newCollection.Count];
            newCollection.CopyTo(fields);
            _components = new ComponentCollection(fields);
            _componentDesigners.Remove(component);

            // notify change service accordingly
            //
            ComponentEventArgs eventArgs = new ComponentEventArgs(component);
            _changeService.OnComponentRemoved(eventArgs);
        }

        public void Add(IComponent component,string name) {
            // supports IDesigner
            //
            if(component.Site == null) {
                // create a site for the component
                //
                ISite site = new ComponentSite(this,component,this);

                // give it a name.
                //
                if(name != null && _nameCreationService.IsValidName(name)) {
                    site.Name = name;
                } else {
                    // A null or invalid name falls back to one generated from the component's
                    // type.
                    site.Name = _nameCreationService.CreateName(this,component.GetType());
                }
                component.Site = site;
            }

            // add it to our container list
            //
            IComponent[] fields = new IComponent[ _components.Count + 1];
            // For example, with 2 components the new array has length 3; indexes 0 and 1 get the
            // old entries and index 2 the new one.
            _components.CopyTo(fields,0);
            fields[fields.Length - 1] = component;
            _components = new ComponentCollection(fields);

            // create and initialize a designer for the component.
            //
            IDesigner compDesigner;
            // The root is fixed by order: whichever component arrives first gets a root designer,
            // and every later one gets an ordinary designer.
            if(_rootComponent == null) {
                compDesigner = TypeDescriptor.CreateDesigner(component,typeof(IRootDesigner));
                _rootComponent = component;
            } else {
                compDesigner = TypeDescriptor.CreateDesigner(component,typeof(IDesigner));
            }
            if(compDesigner == null) {
                // When the type declares no designer, controls get a ControlDesigner and
                // everything else a ComponentDesigner.
                compDesigner = component is Control ? new System.Windows.Forms.Design.ControlDesigner() : new ComponentDesigner();
            }
            compDesigner.Initialize(component);

            // forward any verbs from this designer to the host.
            //
            foreach(DesignerVerb verb in compDesigner.Verbs) {
                _menuCommandService.AddVerb(verb);
            }

            _componentDesigners.Add(component,compDesigner);

            // fire some events notifying new additions
            //
            ComponentEventArgs eventArgs = new ComponentEventArgs(component);
            // Subscribers are told only after the component is in the collection and its designer
            // is registered, so GetDesigner already works in their handlers.
            _changeService.OnComponentAdded(eventArgs);

            // notify rename for anybody interested.
            //
            string oldName = null;
            // The null old name tells rename listeners this is the component's first name,
            // including names that came from an existing site.
            this._changeService.OnComponentRenamed(component,oldName,component.Site.Name);
        }

        void IContainer.Add(IComponent component) {
            Add(component,null);
        }
        #endregion
        #region IDisposable Members
        public void Dispose() {
        }
        #endregion

        #region IToolboxUser Members

        public void ToolPicked(System.Drawing.Design.ToolboxItem tool) {
            // retarget the tool pick to our designer.
            IDesigner designer = GetDesigner(RootComponent);

            // Tool picks are ignored unless the root designer implements IToolboxUser.
            if(designer is IToolboxUser) {
                ((IToolboxUser)designer).ToolPicked(tool);
            }
        }

        public bool GetToolSupported(System.Drawing.Design.ToolboxItem tool) {
            // Returns false for every tool, whatever ToolPicked would do with it.
            return false;
        }

        #endregion
    }
}
