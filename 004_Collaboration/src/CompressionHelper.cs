/*
 * Turns objects into compact strings and back. An object or list is XML-serialized, raw-Deflate
 * compressed with the Ionic.Zlib DeflateStream, and Base64-encoded, and the Recive methods undo
 * these steps in reverse order. A string from a TransferEntity overload must be read with the
 * matching Recive method and the same T, because both sides build their serializer from that type.
 * Duplicate is separate: it deep-copies an object through an in-memory DataContract round trip.
 */
using Ionic.Zlib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Collaboration
{
    public static class CompressionHelper
    {

        /// <summary>
        /// Transfer des Models (Serialisieren, Komprimieren, in einen Base64-String konvertieren)
        /// </summary>
        public static String TransferEntity<T>(T entity)
        {
            String output = String.Empty;
            var stream = new MemoryStream();
            XmlSerializer xml = new XmlSerializer(typeof(T));
            xml.Serialize(stream, entity);
            stream.Position = 0;
            Byte[] bytes = CompressionHelper.Compress(stream.ToArray());
            output = Convert.ToBase64String(bytes);
            stream.Close();
            return output;
        }

        /// <summary>
        /// The serializer is built for List&lt;T&gt;, so any IList&lt;T&gt; is copied into a new
        /// List&lt;T&gt; first, and a null list is serialized as null.
        /// </summary>
        public static String TransferEntity<T>(IList<T> entity)
        {
            String output = String.Empty;
            var stream = new MemoryStream();
            XmlSerializer xml = new XmlSerializer(typeof(List<T>));
            xml.Serialize(stream, entity == null ? null : new List<T>(entity));
            stream.Position = 0;
            Byte[] bytes = CompressionHelper.Compress(stream.ToArray());
            output = Convert.ToBase64String(bytes);
            stream.Close();
            return output;
        }

        /// <summary>
        /// Empfängt eine Liste von T.
        /// </summary>
        public static List<T> ReciveListEntity<T>(String input)
        {
            var bytes = Convert.FromBase64String(input);
            var str = CompressionHelper.Decompress(bytes);
            MemoryStream MeStream = new MemoryStream();
            // The decompressed text is re-encoded through the StreamWriter. Flush must run before
            // rewinding, or buffered characters never reach MeStream and the reader sees empty or
            // truncated XML.
            StreamWriter sw = new StreamWriter(MeStream);
            sw.Write(str);
            sw.Flush();
            MeStream.Position = 0;
            XmlSerializer xml = new XmlSerializer(typeof(List<T>));
            // DTDs are refused and no resolver is set, so input that contains a DOCTYPE throws
            // instead of being processed.
            var output = (List<T>)xml.Deserialize(XmlReader.Create(MeStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
            MeStream.Close();
            return output;
        }

        public static T ReciveEntity<T>(String input)
        {
            var bytes = Convert.FromBase64String(input);
            var str = CompressionHelper.Decompress(bytes);
            MemoryStream MeStream = new MemoryStream();
            StreamWriter sw = new StreamWriter(MeStream);
            sw.Write(str);
            sw.Flush();
            MeStream.Position = 0;
            XmlSerializer xml = new XmlSerializer(typeof(T));
            var output = (T)xml.Deserialize(XmlReader.Create(MeStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
            MeStream.Close();
            return output;
        }

        /// <summary>
        /// Inflates in 4096-byte chunks until Read returns 0, then decodes the collected bytes as
        /// UTF-8. The input must be raw Deflate data such as Compress produces.
        /// </summary>
        public static String Decompress(Byte[] bytes)
        {
            using (var output = new MemoryStream())
            {
                using (var input = new MemoryStream(bytes))
                using (var stream = new DeflateStream(input, CompressionMode.Decompress))
                {
                    var buffer = new Byte[4096];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        output.Write(buffer, 0, read);
                    }
                }
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }

        public static Byte[] Compress(Byte[] bytes)
        {
            using (var output = new MemoryStream())
            {
                // The DeflateStream must be disposed before output.ToArray, because disposing
                // writes the final compressed block; reading any earlier gives incomplete data.
                using (var stream = new DeflateStream(output, CompressionMode.Compress))
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                return output.ToArray();
            }
        }

        public static T Duplicate<T>(T input)
        {
            // A null input returns default(T) without serializing anything.
            if (input != null)
            {
                MemoryStream mStream = new MemoryStream();
                // Uses the runtime type, so a derived instance passed as a base T is copied as the
                // derived type. preserveObjectReferences is true, so shared and cyclic references
                // survive in the copy.
                DataContractSerializer serializer = new DataContractSerializer(input.GetType(), null, int.MaxValue, false, true, null);
                serializer.WriteObject(mStream, input);
                mStream.Position = 0;
                T result = (T)serializer.ReadObject(mStream);
                mStream.Close();
                mStream.Dispose();
                return result;
            }
            else return default(T);
        }
    }
}
