/*
 * An XmlSerializer subclass that resolves elements the serializer does not recognize.
 * UnknownElement passes each such element to SynonymHandler, which asks XmlSynonymsAttribute which
 * member the element name belongs to. The handler deserializes that element on its own with a
 * serializer rooted at the element's name, then assigns the result to the member. Elements that no
 * member claims are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TreadReader.Helpers
{
    public class XmlSynonymDeserializer : XmlSerializer
    {
        /// <summary>
        /// Shared across threads, which is why it is locked. It is keyed by member type and element
        /// name because each cached serializer's root name is the element name.
        /// </summary>
        private static readonly Dictionary<Tuple<Type, string>, XmlSynonymDeserializer> serializerCache =
            new Dictionary<Tuple<Type, string>, XmlSynonymDeserializer>();

        public XmlSynonymDeserializer(Type type) : base(type)
        {
            UnknownElement += new XmlElementEventHandler(SynonymHandler);
        }

        public XmlSynonymDeserializer(Type type, XmlRootAttribute root) : base(type, root)
        {
            UnknownElement += new XmlElementEventHandler(SynonymHandler);

        }

        internal static void SynonymHandler(object sender, XmlElementEventArgs e)
        {
            MemberInfo member = XmlSynonymsAttribute.GetMember(e.ObjectBeingDeserialized, e.Element.Name);

            Type memberType;
            if (member != null && member is FieldInfo)
            {
                memberType = ((FieldInfo)member).FieldType;
            }
            else if (member != null && member is PropertyInfo)
            {
                memberType = ((PropertyInfo)member).PropertyType;
            }
            else
            {
                return;
            }

            object obj;
            XmlSynonymDeserializer serializer;
            Tuple<Type, string> key = Tuple.Create(memberType, e.Element.Name);
            lock (serializerCache)
            {
                if (!serializerCache.TryGetValue(key, out serializer))
                {
                    // The nested serializer registers SynonymHandler too, so synonyms resolve at
                    // deeper levels as well. Example: <Colour>Red</Colour> for a string property
                    // marked [XmlSynonyms("Colour")] is read by a string serializer with root
                    // Colour, and the property is set to Red.
                    serializer = new XmlSynonymDeserializer(memberType, new XmlRootAttribute(e.Element.Name));
                    serializerCache[key] = serializer;
                }
            }
            using (StringReader reader = new StringReader(e.Element.OuterXml))
            {
                obj = serializer.Deserialize((TextReader)reader);
            }
            if (member is FieldInfo)
            {
                ((FieldInfo)member).SetValue(e.ObjectBeingDeserialized, obj);
            }
            else if (member is PropertyInfo)
            {
                ((PropertyInfo)member).SetValue(e.ObjectBeingDeserialized, obj);
            } 
        }
    }
}
