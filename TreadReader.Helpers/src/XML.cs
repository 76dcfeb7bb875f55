/*
 * XmlSerializer-based helpers that write objects as XML text or files and read them back. Every
 * read path goes through FromTextReader and so through XmlSynonymDeserializer, which also accepts
 * alternative element names.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TreadReader.Helpers
{
    public static class XML
    {
        public static string ToXmlString<T>(this T target, bool indent = true)
        {
            using (var stringWriter = new StringWriter())
            using (var xmlTextWriter = XmlWriter.Create(stringWriter, new XmlWriterSettings { Indent = indent, CheckCharacters = false }))
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(xmlTextWriter, target);
                return stringWriter.ToString();
            }
        }

        public static void ToXmlFile<T>(this T target, string path, bool indent = true)
        {
            // The XML text is saved as UTF-8 and replaces any existing file at path.
            target.ToXmlString(indent).SaveToFile(path, FileMode.Create);
        }

        public static T FromXml<T>(string xml)
        {
            return FromTextReader<T>(new StringReader(xml));
        }

        public static T FromXmlStream<T>(Stream xml)
        {
            return FromTextReader<T>(new StreamReader(xml));
        }

        public static T FromXmlFile<T>(string path)
        {
            // File.OpenText reads the file as UTF-8, and the reader is disposed once
            // deserialization finishes.
            using (var streamReader = File.OpenText(path))
            {
                return FromTextReader<T>(streamReader);
            }
        }

        public static T FromTextReader<T>(TextReader reader)
        {
            return (T)new XmlSynonymDeserializer(typeof(T)).Deserialize(reader);
        }
    }
}
