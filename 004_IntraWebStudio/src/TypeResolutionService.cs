/*
 * Resolves assembly names with Assembly.Load and type names in two steps. Type.GetType is tried
 * first. If that fails and the name has no assembly part, every assembly loaded in the application
 * domain is searched in order, and the first match wins.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;

namespace IntraWebStudio
{
    /// <summary>
    /// Resolves the type names used by serializers, designer attributes and toolbox items
    /// against the assemblies loaded into the designer's application domain.
    /// </summary>
    public class TypeResolutionService : ITypeResolutionService
    {
        private IDesignerHost host;

        public TypeResolutionService(IDesignerHost host)
        {
            this.host = host;
        }

        public Assembly GetAssembly(AssemblyName name)
        {
            return GetAssembly(name, false);
        }

        public Assembly GetAssembly(AssemblyName name, bool throwOnError)
        {
            // Any load failure becomes null, unless throwOnError is set, in which case the
            // original exception is rethrown.
            try
            {
                return Assembly.Load(name);
            }
            catch
            {
                if (throwOnError) throw;
                return null;
            }
        }

        public string GetPathOfAssembly(AssemblyName name)
        {
            Assembly assembly = GetAssembly(name, false);
            return assembly == null ? null : assembly.Location;
        }

        public Type GetType(string name)
        {
            return GetType(name, false, false);
        }

        public Type GetType(string name, bool throwOnError)
        {
            return GetType(name, throwOnError, false);
        }

        public Type GetType(string name, bool throwOnError, bool ignoreCase)
        {
            Type type = Type.GetType(name, false, ignoreCase);
            // A comma marks an assembly-qualified name, which is left to Type.GetType alone.
            // "System.Windows.Forms.Button" alone is not found by Type.GetType outside mscorlib
            // and the calling assembly, but the scan finds it in the loaded System.Windows.Forms
            // assembly.
            if (type == null && name.IndexOf(',') < 0)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(name, false, ignoreCase);
                    if (type != null) break;
                }
            }
            // A null name throws from Type.GetType before this point; a name that is simply not
            // found throws here only on request.
            if (type == null && throwOnError)
                throw new TypeLoadException(name);
            return type;
        }

        public void ReferenceAssembly(AssemblyName name)
        {
            // Loads the assembly so the fallback scan in GetType can see its types; load failures
            // are ignored.
            GetAssembly(name, false);
        }
    }
}
