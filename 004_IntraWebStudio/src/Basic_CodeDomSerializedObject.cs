/*
 * Holds a group of components in a component that is also their container, so a serialization
 * manager can treat the group as one root object. CodeDomSerializedObject keeps the members in an
 * ArrayList, and each read of Components returns a fresh snapshot. The class is tagged with
 * BareCodeDomSerializer, which writes an empty statement collection and reads back null.
 * CodeDomSerializerImpl passes both directions to whatever CodeDom serializer the manager supplies
 * for the Component type.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace IntraWebStudio
{
    #region CodeDomSerializedObject

    internal class BareCodeDomSerializer : CodeDomSerializer {
        public BareCodeDomSerializer() {
        }

        public override object Serialize(IDesignerSerializationManager manager, object value) {
            return new CodeStatementCollection();
        }

        public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
            return null;
        }
    }

    [
    DesignerSerializer(typeof(BareCodeDomSerializer), typeof(CodeDomSerializer)),
    ]
    public class CodeDomSerializedObject : Component, IContainer {
        /// <summary>
        /// Members in the order they were added; Remove drops the first entry equal to the argument
        /// and does nothing if none matches.
        /// </summary>
        private ArrayList components = new ArrayList();

        public CodeDomSerializedObject() {
        }

        public ComponentCollection Components {
            get {
                // Copying into a new array on each get means later Add or Remove calls never
                // change a collection already handed out.
                IComponent[] comps = new IComponent[components.Count];
                components.CopyTo(comps, 0);
                return new ComponentCollection(comps);
            }
        }

        public new IContainer Container {
            get {
                return base.Container;
            }
        }

        public void Remove(IComponent component) {
            components.Remove(component);
        }

        public void Add(IComponent component, string name) {
            components.Add(component);
        }

        public void Add(IComponent component) {
            this.Add(component, null);
        }
    }

    public class CodeDomSerializerImpl:CodeDomSerializer {
        public CodeDomSerializerImpl() {
        }

        public override object Deserialize(IDesignerSerializationManager manager, object codeObject) {
            // Uses the manager's serializer registered for Component rather than one for the
            // actual type of the object being read.
            CodeDomSerializer serial = (CodeDomSerializer)manager.GetSerializer(typeof(Component), typeof(CodeDomSerializer));
            return serial.Deserialize(manager, codeObject);
        }

        public override object Serialize(IDesignerSerializationManager manager, object value) {
            CodeDomSerializer serial = (CodeDomSerializer)manager.GetSerializer(typeof(Component), typeof(CodeDomSerializer));
            return serial.Serialize(manager, value);
        }
    }
    #endregion
}
