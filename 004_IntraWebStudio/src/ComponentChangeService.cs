/*
 * Lets designers subscribe to component change notifications. The host raises added, removed and
 * rename events through the internal methods. OnComponentChanging and OnComponentChanged do
 * nothing, so this class never raises ComponentChanging, ComponentChanged, ComponentAdding or
 * ComponentRemoving.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace IntraWebStudio {
    #region ComponentChangedService
    public class ComponentChangeService : IComponentChangeService {

        public event ComponentEventHandler ComponentRemoving;

        /// <summary>
        /// Calls from designers are accepted but ignored, so no change notification reaches
        /// subscribers.
        /// </summary>
        public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue) {
        }

        public void OnComponentChanging(object component, MemberDescriptor member) {
        }

        public event ComponentEventHandler ComponentAdded;

        public event ComponentRenameEventHandler ComponentRename;
        public event ComponentEventHandler ComponentAdding;

        public event ComponentEventHandler ComponentRemoved;

        public event ComponentChangingEventHandler ComponentChanging;

        public event ComponentChangedEventHandler ComponentChanged;
        /// <summary>
        /// Raises only when there is at least one subscriber; the sender is this service, not the
        /// host.
        /// </summary>
        internal void OnComponentAdded(ComponentEventArgs eventArgs) {
            if(ComponentAdded != null) {
                ComponentAdded(this, eventArgs);
            }
        }

        internal void OnComponentRemoved(ComponentEventArgs eventArgs) {
            if(ComponentRemoved != null) {
                ComponentRemoved(this, eventArgs);
            }
        }

        /// <summary>
        /// The argument object is built only when someone listens. A null oldName marks a
        /// component's first naming.
        /// </summary>
        internal void OnComponentRenamed(object component, string oldName, string newName) {
            if(ComponentRename != null) {
                ComponentRename(this, new ComponentRenameEventArgs(component, oldName, newName));
            }
        }
    }
    #endregion
}
