/*
 * Sites components that the designer host adds. It reports design mode and a fixed container and
 * component. It starts with no name and resolves every service through the host's service table.
 */
using System;
using System.ComponentModel;

namespace IntraWebStudio
{

    #region ComponentSite
    public class ComponentSite : ISite {
        private IComponent _component;
        private IContainer _container;
        private DesignerHost _designerHost;
        private string _name;

        /// <summary>
        /// The name is left null here. DesignerHost.Add sets it before giving the site to the
        /// component.
        /// </summary>
        public ComponentSite(IContainer container, IComponent component, DesignerHost designerHost) {
            _component = component;
            _container = container;
            _designerHost = designerHost;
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
            // Answers come from the host's table only, so unregistered types give null.
            return _designerHost.GetService(serviceType);
        }
    }
    #endregion
}
