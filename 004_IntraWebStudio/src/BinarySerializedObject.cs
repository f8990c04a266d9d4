/*
 * Carries a set of components through .NET binary serialization by turning them into a CodeDOM
 * graph and storing only that graph. When the object is serialized, GetObjectData gathers the
 * components under a fresh CodeDomSerializedObject, sites it with the serialization manager, and
 * stores what the root serializer produces. The deserializing constructor restores only that
 * graph. A caller must then run deserializeCodeDom with a host before Objects gives back the
 * rebuilt components.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;

namespace IntraWebStudio
{

    [Serializable]
    public class BinarySerializedObject: ISerializable {
        private const string BIN_DATA = "AAABBBCCCZZZ";
        private ICollection _objects;
        private CodeDomSerializedObject _codeObject;
        private object _serializedObject;
        private DesignerHost _designer;

        public BinarySerializedObject(ICollection objects, DesignerHost host) {
            _designer = host;
            _objects = objects;
        }

        protected BinarySerializedObject(SerializationInfo info, StreamingContext context) {
            // Only the serialized graph comes back; _objects and _designer stay null until
            // deserializeCodeDom runs.
            _serializedObject = info.GetValue("_serializedObject", typeof(object));
        }

        public void deserializeCodeDom(DesignerHost host) {
            _designer = host;
            DesignerSerializationManager manager =new DesignerSerializationManager(_designer,null);
            CodeDomSerializer serial =manager.getRootSerializer(typeof(CodeDomSerializedObject));
            _codeObject = (CodeDomSerializedObject)serial.Deserialize(manager, _serializedObject);
            // Objects now returns the container's snapshot of the components it read back, not the
            // collection passed to the first constructor.
            this._objects=_codeObject.Components;
        }

        public ICollection Objects {
            get {
                return _objects;
            }
        }

        

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            _codeObject = new CodeDomSerializedObject();
            DesignerSerializationManager manager =new DesignerSerializationManager(_designer,_codeObject);
            // Siting the temporary container with the manager as its service provider lets
            // serializers that query the site get services from that manager.
            _codeObject.Site = new CodeDomSite(manager, _codeObject, _codeObject, "serializedObject");
            // Every item must be a Component, because the foreach casts each element to that type.
            foreach(Component obj in this._objects) {
                string name = null;
                // An existing site name is kept; unsited or unnamed components go in with a null
                // name.
                if(obj.Site != null && obj.Site.Name != null) {
                    name = obj.Site.Name;
                }
                _codeObject.Add(obj, name);
            }
            CodeDomSerializer serial =manager.getRootSerializer(typeof(CodeDomSerializedObject));
            _serializedObject = serial.Serialize(manager, _codeObject);
            info.AddValue("_serializedObject", _serializedObject);
        }
    }
}
