/*
 * Converts objects to and from XML through XmlSerializer, writing to a file or to a string in an
 * encoding the caller chooses. Reading goes through an XmlReader that prohibits DTDs and has no
 * resolver. When blankNamespaces is true, both writers pass an empty namespace mapping, so the
 * root element gets no xmlns:xsi or xmlns:xsd declarations.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace syneTia
{
    public class MyXmlConverter
    {
        /// <summary>
        /// A new instance is built on each access; mapping the empty prefix to the empty namespace
        /// is what suppresses the default xsi and xsd declarations.
        /// </summary>
        private static XmlSerializerNamespaces BlankXmlSerializerNamespaces
        {
            get
            {
                var ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                return ns;
            }
        }

        public static T Deserialize<T>(string fileName, Encoding encoding)
        {
            T t;

            using (var sr = new StreamReader(fileName, encoding))
            {
                var serializer = new XmlSerializer(typeof(T));
                // A document that contains a DTD throws instead of being processed, and with no
                // resolver no external entity or schema is fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (var xmlReader = XmlReader.Create(sr, settings))
                {
                    t = (T)serializer.Deserialize(xmlReader);
                }
                sr.Close();
            }

            return t;
        }

        public static void Serialize<T>(T sender, string fileName, Encoding encoding, bool blankNamespaces = false)
        {
            // Passing false overwrites an existing file instead of appending to it.
            using (var streamWriter = new StreamWriter(fileName, false, encoding))
            {
                var serializer = new XmlSerializer(typeof(T));
                if (blankNamespaces)
                {
                    serializer.Serialize(streamWriter, sender, BlankXmlSerializerNamespaces);
                }
                else
                {
                    serializer.Serialize(streamWriter, sender);
                }
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        public static string Serialize<T>(T sender, Encoding encoding, bool blankNamespaces = false)
        {
            string str;
            using (var memoryStream = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(T));
                var textWriter = new StreamWriter(memoryStream, encoding);
                if (blankNamespaces)
                {
                    serializer.Serialize(textWriter, sender, BlankXmlSerializerNamespaces);
                }
                else
                {
                    serializer.Serialize(textWriter, sender);
                }
                textWriter.Flush();
                // The stream holds the text XmlSerializer wrote in the caller's encoding; turning
                // it back into a string is left to DataTypeConverter.Stream2String with the same one.
                str = DataTypeConverter.Stream2String(memoryStream, encoding);
                memoryStream.Close();
            }
            return str;
        }
    }
}
