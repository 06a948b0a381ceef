/*
 * Deserializes an XML stream into a List<T>, then closes the stream, so callers cannot reuse it.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace KladrSupport
{
    public static class Adapter
    {
        public static void ListXmlDeserialize<T>(out List<T> list, string Obj, Stream fStream)
        {
            // The second argument is the serializer's default XML namespace, not a root element
            // name.
            var tagsSerializer = new XmlSerializer(typeof(List<T>), Obj);

            list = (List<T>)tagsSerializer.Deserialize(fStream);

            fStream.Close();
        }
    }
}
