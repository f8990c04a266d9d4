/*
 * Sites a component outside the designer host. The site always reports design mode, keeps a fixed
 * container and component with a name that can be changed, and passes every service request to the
 * provider given at construction.
 */
using System;
using System.ComponentModel;

namespace IntraWebStudio {

    #region CodeDomSite
    public class CodeDomSite : ISite {
        private IServiceProvider _serviceProvider;
        private IComponent _component;
        private IContainer _container;
        private string _name;

        /// <summary>
        /// The container comes before the component; BinarySerializedObject passes the same object
        /// for both.
        /// </summary>
        public CodeDomSite(IServiceProvider serviceProvider,IContainer container, IComponent component, string name) {
            _serviceProvider = serviceProvider;
            _container = container;
            _component = component;
            _name = name;
        }

        public IComponent Component {
            get {
                return _component;
            }
        }

        public IContainer Container {
            get {
                return _container;
            }
        }

        public bool DesignMode {
            get {
                return true;
            }
        }

        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }


        public object GetService(Type serviceType) {
            // Only the provider from the constructor is asked; the site adds no services of its
            // own.
            return _serviceProvider.GetService(serviceType);
        }
    }
    #endregion
}
