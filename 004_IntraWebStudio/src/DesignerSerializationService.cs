using System.Collections;
using System.Windows.Forms;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;

namespace IntraWebStudio
{
    public class DesignerSerializationService : IDesignerSerializationService
    {
        // We are just using our host here, in order to implement the service,
        // normally, however, you would want to implement as a seperate host
        private DesignerHost m_rootHost;

        public DesignerSerializationService(DesignerHost host)
        {
            m_rootHost = host;
        }

        #region IDesignerSerializationService Members

        public object Serialize(ICollection objects)
        {
            // We are creating an object here, which we will serialize to persist the state
            // of the designer at a given point in time during design.
            BinarySerializedObject objs = new BinarySerializedObject(objects, m_rootHost);
            Stream stream = new MemoryStream();
            BinaryFormatter f = new BinaryFormatter();
            f.Serialize(stream, objs);
            return stream;
        }

        public ICollection Deserialize(object serializationData)
        {
            // Take a stream and reconstruct our persisted object...
            Stream stream = (Stream)serializationData;
            stream.Position = 0;
            BinaryFormatter f = new BinaryFormatter();
            BinarySerializedObject objs = (BinarySerializedObject)f.Deserialize(stream);
            // Now reconstruct the graph based on the designer host...
            objs.deserializeCodeDom(m_rootHost);
            return objs.Objects;
        }

        #endregion
    }
}
