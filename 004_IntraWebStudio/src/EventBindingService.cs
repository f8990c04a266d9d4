/*
 * Supplies the event-binding service that designers ask for; only GetEventProperty returns an
 * object, wrapping the event in an EventPropertyDescriptor tied to this service, while the other
 * members return null or false.
 */
using System.Collections;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    public class EventBindingService : IEventBindingService
    {
        public EventBindingService() { }

        public PropertyDescriptor GetEventProperty(EventDescriptor e)
        {
            return new EventPropertyDescriptor(e, this);
        }

        public ICollection GetCompatibleMethods(EventDescriptor e)
        {
            return null;
        }

        public PropertyDescriptorCollection GetEventProperties(EventDescriptorCollection events)
        {
            return null;
        }

        /// <summary>
        /// The parameterless and line-number ShowCode overloads are explicit implementations,
        /// reachable only through the interface.
        /// </summary>
        bool IEventBindingService.ShowCode() { return false; }

        bool IEventBindingService.ShowCode(int lineNumber) { return false; }

        public bool ShowCode(IComponent component, EventDescriptor e) { return false; }
  
        public EventDescriptor GetEvent(PropertyDescriptor property) { return null; }
        public string CreateUniqueMethodName(IComponent component, EventDescriptor e) { return null; }
    }
}
