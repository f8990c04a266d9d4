/*
 * Runs TypeDescriptor's attribute, event and property dictionaries through the designer of a
 * component. GetDesignerFilter reaches that designer through the IDesignerHost offered by the
 * component's site. Each Filter method calls the Pre step, then the Post step, on the same
 * dictionary and returns true. If no filtering designer is found, it returns false and leaves the
 * dictionary as it was.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    /// <summary>
    /// Lets the designer of a sited component filter the attributes, events and properties
    /// that TypeDescriptor reports for it (designer shadow properties, design-time properties).
    /// </summary>
    public class TypeDescriptorFilterService : ITypeDescriptorFilterService
    {
        public TypeDescriptorFilterService()
        {
        }

        private static IDesignerFilter GetDesignerFilter(IComponent component)
        {
            // An unsited component, a site without a designer host, or a designer that does not
            // implement IDesignerFilter each yield null.
            if (component == null || component.Site == null)
                return null;
            IDesignerHost host = component.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host == null)
                return null;
            return host.GetDesigner(component) as IDesignerFilter;
        }

        public bool FilterAttributes(IComponent component, IDictionary attributes)
        {
            IDesignerFilter filter = GetDesignerFilter(component);
            // Returning false tells TypeDescriptor not to cache the result, so the component is
            // filtered again once it has a designer.
            if (filter == null)
                return false;
            // Pre must come before Post: designers add or remove entries in Pre and adjust the
            // surviving entries in Post.
            filter.PreFilterAttributes(attributes);
            filter.PostFilterAttributes(attributes);
            return true;
        }

        public bool FilterEvents(IComponent component, IDictionary events)
        {
            IDesignerFilter filter = GetDesignerFilter(component);
            if (filter == null)
                return false;
            filter.PreFilterEvents(events);
            filter.PostFilterEvents(events);
            return true;
        }

        public bool FilterProperties(IComponent component, IDictionary properties)
        {
            IDesignerFilter filter = GetDesignerFilter(component);
            if (filter == null)
                return false;
            filter.PreFilterProperties(properties);
            filter.PostFilterProperties(properties);
            return true;
        }
    }
}
