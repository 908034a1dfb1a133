/*
 * Makes a deep copy of an object by serializing it with BinaryFormatter into an in-memory stream,
 * rewinding the stream, and deserializing a new object graph from it; every type in the graph must
 * be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace IXDAZO.Helper
{
    public class CloneHelper
    {
        public static T Clone<T>(T target)
        {
            object cloneObject = null;

            //  MemoryStream
            using (MemoryStream stream = new MemoryStream())
            {
                //  Formatter
                BinaryFormatter bf = new BinaryFormatter();

                //  Seriarize
                bf.Serialize(stream, target);

                //  Setting of position
                stream.Position = 0;

                //  Deserialize
                cloneObject = bf.Deserialize(stream);
            }

            return (T)cloneObject;
        }
    }
}
