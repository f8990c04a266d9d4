/*
 * Presents an event as a property entry: base(eventDescriptor, null) takes the event's name and
 * attributes, and the event descriptor and binding service are kept in fields.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    public class EventPropertyDescriptor : PropertyDescriptor
    {
        private EventDescriptor evDesc = null;
        private IEventBindingService evBindService = null;

        public EventPropertyDescriptor(EventDescriptor eventDescriptor, IEventBindingService eventBindingService) : base(eventDescriptor, null)
        {
            evDesc = eventDescriptor;
            evBindService = eventBindingService;
        }
        public override bool CanResetValue(object component) { return false; }

        public override Type ComponentType
        {
            get { return null; }
        }

        /// <summary>
        /// GetValue always returns null and SetValue ignores its input, so a grid shows no handler
        /// here and edits are dropped; ComponentType and PropertyType are null as well.
        /// </summary>
        public override object GetValue(object component) { return null; }

        public override bool IsReadOnly
        {
            get { return false; }
        }
        public override Type PropertyType
        {
            get
            {
                return null;
            }
        }

        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) { }
        public override bool ShouldSerializeValue(object component) { return false; }
    }
}
