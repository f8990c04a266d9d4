/*
 * Keeps a list of extender providers: add and remove change it, and GetExtenderProviders returns
 * its contents as a new array.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections;

namespace IntraWebStudio
{
    public class ExtenderProviderService : IExtenderProviderService, IExtenderListService
    {
        private ArrayList extenderProviders = new ArrayList();

        public ExtenderProviderService() { }

        public void RemoveExtenderProvider(IExtenderProvider provider)
        {
            extenderProviders.Remove(provider);
        }

        public void AddExtenderProvider(IExtenderProvider provider)
        {
            extenderProviders.Add(provider);
        }

        public IExtenderProvider[] GetExtenderProviders()
        {
            // Copying into a new array means callers can't change the stored list through the
            // result.
            IExtenderProvider[] ep = new IExtenderProvider[extenderProviders.Count];
            extenderProviders.CopyTo(ep, 0);
            return ep;
        }
    }
}
