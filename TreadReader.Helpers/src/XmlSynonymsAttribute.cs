/*
 * Marks a property or field with extra element names and finds the member that an element name
 * maps to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TreadReader.Helpers
{
    public class XmlSynonymsAttribute : Attribute
    {
        public readonly ISet<string> Names;

        public XmlSynonymsAttribute(params string[] names)
        {
            Names = new HashSet<string>(names);
        }

        /// <summary>
        /// A public property whose exact name matches is returned first. Otherwise public
        /// properties and then public fields are scanned, and the first one whose attribute lists
        /// the name is returned; if none does, the result is null. All matching is case-sensitive.
        /// </summary>
        public static MemberInfo GetMember(object obj, string name)
        {
            Type type = obj.GetType();

            PropertyInfo prop = type.GetProperty(name);
            if (prop != null)
            {
                return prop;
            }

            IEnumerable<MemberInfo> members = type.GetProperties().Cast<MemberInfo>()
                .Union(type.GetFields());

            foreach (MemberInfo member in members)
            {
                object[] attrs = member.GetCustomAttributes(typeof(XmlSynonymsAttribute), true);
                foreach (object attr in attrs)
                {
                    if ((attr is XmlSynonymsAttribute)
                            && ((XmlSynonymsAttribute)attr).Names.Contains(name))
                    {
                        return member;
                    }
                }
            }

            return null;
        }
    }
}
