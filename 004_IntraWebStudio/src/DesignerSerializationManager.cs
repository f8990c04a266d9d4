using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    public class DesignerSerializationManager : IDesignerSerializationManager
    {
        public DesignerSerializationManager(IDesignerHost host, IContainer container)
        {
            m_host = host;
            m_container = container;
            // the framework's CodeDom serializers for properties, events, primitives and collections
            AddSerializationProvider((IDesignerSerializationProvider)Activator.CreateInstance(
                typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider"), true));
        }

        public CodeDomSerializer getRootSerializer(Type rootType)
        {
            // Determine the root type and then see whether the RootDesigerSerializer attribute is applied
            // If so, then that is the serializer being used, otherwise we go with the CodeDomSerializer
            // However, we need to enumerate up the inheritance tree to see whether or not there is a
            // parent attribute being applied.
            if (rootType == null) return null;
            AttributeCollection attributes = TypeDescriptor.GetAttributes(rootType);
            foreach (Attribute attr in attributes)
            {
                RootDesignerSerializerAttribute rdsAttr = attr as RootDesignerSerializerAttribute;
                if (rdsAttr != null)
                {
                    Type baseType = GetType(rdsAttr.SerializerBaseTypeName);
                    if (baseType == typeof(CodeDomSerializer))
                    {
                        return (CodeDomSerializer)Activator.CreateInstance(GetType(rdsAttr.SerializerTypeName));
                    }
                }
            }
            return getRootSerializer(rootType.BaseType);
        }

        private IDesignerHost m_host;
        private IContainer m_container;
        private ArrayList m_serializationProviders = new ArrayList();
        private ContextStack m_contextStack = new ContextStack();
        private Hashtable m_hashTableNamedInstances = new Hashtable();
        private ResolveNameEventHandler m_onResolveName = null;
        private EventHandler m_onSerializationComplete = null;

        public void ReportError(object errorInformation)
        {
            IUIService uiService = (IUIService)GetService(typeof(IUIService));
            uiService.ShowError(errorInformation.ToString());
        }

        public void RemoveSerializationProvider(IDesignerSerializationProvider provider)
        {
            m_serializationProviders.Remove(provider);
        }

        public event ResolveNameEventHandler ResolveName
        {
            add
            {
                m_onResolveName = (ResolveNameEventHandler)Delegate.Combine(m_onResolveName, value);
            }
            remove
            {
                m_onResolveName = (ResolveNameEventHandler)Delegate.Remove(m_onResolveName, value);
            }
        }

        public event EventHandler SerializationComplete
        {
            add
            {
                m_onSerializationComplete = (EventHandler)Delegate.Combine(m_onSerializationComplete, value);
            }
            remove
            {
                m_onSerializationComplete = (EventHandler)Delegate.Remove(m_onSerializationComplete, value);
            }
        }


        public void AddSerializationProvider(IDesignerSerializationProvider provider)
        {
            m_serializationProviders.Add(provider);
        }

        internal void onSerializationComplete()
        {
            if (m_onSerializationComplete != null)
            {
                m_onSerializationComplete(this, EventArgs.Empty);
            }
        }

        public string GetName(object value)
        {
            // This is used to retrieve the name of a given instance of an object... for example,
            // when a control serializer is done with serailizing a given instance, the code that
            // will have been generated is often of the form:
            // this.SomeObject = new SomeObject()
            //
            // We are going to look to see whether or not there is an associated name with the object
            // instance, first.
            if (value is Component)
            {
                Component comp = (Component)value;
                if (comp.Site != null)
                {
                    if (comp.Site.Name != null) return comp.Site.Name;
                }
            }

            // then whether it was named through CreateInstance or SetName
            foreach (DictionaryEntry entry in m_hashTableNamedInstances)
            {
                if (entry.Value == value) return (string)entry.Key;
            }
            return null;
        }

        public ContextStack Context
        {
            get
            {
                return m_contextStack;
            }
        }

        public void SetName(object instance, string name)
        {
            m_hashTableNamedInstances[name] = instance;
        }

        public object GetSerializer(System.Type objectType, System.Type serializerType)
        {
            // This is pretty core logic... We must enumerate up the inheritance tree looking for a serializer
            // type of the given type. We will look for CustomSerializerProviders as well, but attributes
            // always take precedence.
            object serializer = getSerializer(objectType, serializerType);
            if (serializer != null) return serializer;
            return getCustomSerializerProvider(objectType, serializerType);
        }

        private object getSerializer(Type objType, Type serializerType)
        {
            // Search specific attribute types that are looking for our serializierType.
            if (objType == null) return null;
            AttributeCollection attributes = TypeDescriptor.GetAttributes(objType);
            foreach (Attribute attr in attributes)
            {
                // See if we found a DesignerSerializerAttribute
                DesignerSerializerAttribute dsa = attr as DesignerSerializerAttribute;
                if (dsa != null)
                {
                    // ok, so we found one... is this the serializerType that we are looking for?
                    if (dsa.SerializerBaseTypeName.StartsWith(serializerType.FullName))
                    {
                        // if yes, then return it...
                        Type type = GetType(dsa.SerializerTypeName);
                        return Activator.CreateInstance(type);
                    }
                }
            }

            // we got here, we did not find the serializer attribute... now go up the inheritance tree and look
            // for the parent's attributes.
            return getSerializer(objType.BaseType, serializerType);
        }

        private object getCustomSerializerProvider(Type objType, Type serType)
        {
            if (objType != null)
            {
                foreach (IDesignerSerializationProvider provider in m_serializationProviders)
                {
                    object serializer = null;
                    serializer = provider.GetSerializer(this, null, objType, serType);
                    if (serializer != null) return serializer;
                }
                return getCustomSerializerProvider(objType.BaseType, serType);
            }

            return null;
        }

        public object CreateInstance(
            Type type,
            ICollection arguments,
            string name,
            bool addToContainer)
        {
            // check number of arguments, if no arguments, then use a default constructor...
            object o;
            if (arguments == null || arguments.Count == 0)
            {
                o = Activator.CreateInstance(type);
            }
            else
            {
                object[] args = new object[arguments.Count];
                arguments.CopyTo(args, 0);
                o = Activator.CreateInstance(type, args);
            }

            if (o is IComponent && name != null)
            {
                m_hashTableNamedInstances.Add(name, o);
            }

            // CodeDomSerializedObjects become the container for the instances that follow...
            if (o is CodeDomSerializedObject)
            {
                m_container = (IContainer)o;
            }
            else if (addToContainer && m_container != null && o is IComponent)
            {
                m_container.Add((IComponent)o, name);
            }
            return o;
        }

        public PropertyDescriptorCollection Properties
        {
            get
            {
                return TypeDescriptor.GetProperties(this);
            }
        }

        public object GetInstance(string name)
        {
            // We should try to resolve this via the container
            object o = null;
            if (m_container != null)
            {
                ComponentCollection cc = m_container.Components;
                o = cc[name];
            }

            // if no container, or we could not get the object, then try hash table of named instances...
            if (o == null)
            {
                o = m_hashTableNamedInstances[name];
            }
            return o;
        }

        public Type GetType(string typeName)
        {
            ITypeResolutionService tRes = (ITypeResolutionService)m_host.GetService(
                typeof(ITypeResolutionService));

            return tRes.GetType(typeName);
        }

        public object GetService(Type serviceType)
        {
            return m_host.GetService(serviceType);
        }

        public void RemoveEventHandlers()
        {
            onSerializationComplete();
            m_onResolveName = null;
            m_onSerializationComplete = null;
        }

    }
}
