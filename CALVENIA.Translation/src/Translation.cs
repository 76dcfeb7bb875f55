using CALVENIA.Translation.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Resources;
using System.Xml;

namespace CALVENIA.Translation
{
    /// <summary>
    /// Allows for easy translation of resources.  
    /// </summary>
    public class Translation
    {
        /// <summary>
        /// Sets the current language to the given info. If no resources for that language
        /// exist, then it will default to English.
        /// </summary>
        /// <param name="info"></param>
        public void SetLanguage(CultureInfo info)
        {
            // The generated Resources class is set to the same culture so its lookups match the
            // loaded translations.
            Resources.Culture = info;
            LoadTranslations(info.Name);
        }

        /// <summary>
        /// This is used for the detection of a change in the culture.
        /// </summary>
        string CurrentCulture = "";

        /// <summary>
        /// Attempts to look for a resource "MultilingualResources/CALVENIA.Translation.{cult}.xlf"
        /// </summary>
        /// <param name="cult"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private bool TryGetResource(string cult, out XmlDocument doc)
        {
            var assembly = Assembly.GetAssembly(GetType());
            AssemblyName an = assembly.GetName();
            string relPath = "MultilingualResources/CALVENIA.Translation." + cult + ".xlf";
            Uri uri = new Uri("pack://application:,,,/" + an.Name + ";component/" + relPath, UriKind.Absolute);
            // Checked first so a missing file returns false here instead of relying on
            // GetResourceStream to fail.
            if (!ResourceExists(assembly, relPath))
            {
                doc = null;
                return false;
            }
            try
            {
                StreamResourceInfo info = Application.GetResourceStream(uri); ;
                doc = new XmlDocument();
                // Clearing the resolver stops the loader from fetching external entities or DTDs
                // named in the file.
                doc.XmlResolver = null;
                doc.Load(info.Stream);
                return true;
            }
            catch
            {
                doc = null;
                return false;
            }
        }

        /// <summary>
        /// Because of some strangeness with the way the XML is in the assembly, we must check to see if a resource exists first.
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="resourcePath"></param>
        /// <returns></returns>
        public static bool ResourceExists(Assembly assembly, string resourcePath)
        {
            // The lookup is lower-cased because the keys of the compiled ".g" resource set are
            // compared here in lower case, so a mixed-case relative path would otherwise never
            // match.
            return GetResourcePaths(assembly).Contains(resourcePath.ToLowerInvariant());
        }

        /// <summary>
        /// Because of some strangeness with the way the XML is in the assembly, we must check to see if a resource exists first.
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static IEnumerable<object> GetResourcePaths(Assembly assembly)
        {
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
            string embedded_name = assembly.GetName().Name + ".g";
            var resourceManager = new ResourceManager(embedded_name, assembly);

            try
            {
                ResourceSet resourceSet = resourceManager.GetResourceSet(cultureInfo, true, true);

                foreach (System.Collections.DictionaryEntry resource in resourceSet)
                {
                    yield return resource.Key;
                }
            }
            finally
            {
                // Runs when enumeration finishes or the caller stops early, because the finally of
                // an iterator runs on disposal.
                resourceManager.ReleaseAllResources();
            }
        }

        /// <summary>
        /// Based on the given XmlDocument, this will parse it and add the values to the list of translations.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private bool TryParseTranslations(XmlDocument doc)
        {
            // Items are appended to any existing list rather than replacing it, so a parse that
            // fails partway leaves its earlier items in place before the next fallback adds more.
            Translations = Translations ?? new List<TranslationItem>();
            try
            {
                // The given translation should have a <file> element
                // Inside the <file> element should be a <body> element
                // Inside that body is a list of <trans-unit /> elements.
                // 1 <trans-unit /> = 1 Translated Item.
                // We will gather the resources by going through each trans-unit.
                XmlNodeList trans_units = doc.GetElementsByTagName("trans-unit");
                for (int x = 0; x < trans_units.Count; x++)
                {
                    XmlNode trans_unit = trans_units.Item(x);
                    // A trans-unit without an id attribute, target or source element makes this
                    // throw, which ends the whole parse as failed; items added before that point
                    // stay in the list.
                    string id = trans_unit.Attributes["id"].InnerText;
                    string target = trans_unit["target"].InnerText;
                    string original = trans_unit["source"].InnerText;
                    Translations.Add(new TranslationItem()
                    {
                        Id = id,
                        Target = target,
                        Source = original
                    });
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This will load the resources with the given cultureName.
        /// 
        /// Note: Serbian is currently in Latin, so will be "sr-Latn".
        /// </summary>
        /// <param name="cultureName"></param>
        public void LoadTranslations(string cultureName)
        {
            // Repeating the same culture name returns at once, so the list is not filled twice;
            // the name is recorded before loading, so a repeat call also skips after a failed
            // load.
            if (CurrentCulture == cultureName)
                return;
            CurrentCulture = cultureName;
            Translations?.Clear();
            // A bare "sr" is mapped to the Latin resource file, since that is the file name looked
            // up.
            if (cultureName == "sr")
                cultureName = "sr-Latn";
            XmlDocument doc;
            if (TryGetResource(cultureName, out doc))
                if (TryParseTranslations(doc))
                    return;
            if (cultureName.Contains("-"))
            {
                // Keeps only the first two characters as the base language, e.g. "pt-BR" becomes
                // "pt"; a three-letter code such as "fil-PH" would be cut to "fi".
                cultureName = cultureName.Remove(2);
                if (TryGetResource(cultureName, out doc))
                    if (TryParseTranslations(doc))
                        return;
            }
            // English is the last resort; if it is absent or fails to parse, the list stays as it
            // was.
            if (TryGetResource("en", out doc))
                TryParseTranslations(doc);
        }

        /// <summary>
        /// The list of translations.
        /// </summary>
        public List<TranslationItem> Translations;

        public class TranslationItem
        {
            public string Id;
            public string Target;
            public string Source;
        }
    }
}
