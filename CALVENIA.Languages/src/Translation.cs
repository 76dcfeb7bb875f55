/*
 * Loads user-interface translations for a WPF application from XML files embedded in its own
 * assembly. The constructor reads a list of available languages into Languages. SetLanguage or
 * LoadTranslations then picks a per-culture XLIFF file, falling back to the neutral language and
 * then to English, and fills Translations with its trans-unit entries. Before any pack URI stream
 * is opened, the file's existence is checked by listing the keys of the assembly's ".g" resource
 * set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Resources;
using System.Xml;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace CALVENIA.Languages
{
    public class Translation
    {
        public List<TranslationItem> Translations;
        public class TranslationItem
        {
            public string Id;
            public string Target;
            public string Source;
        }

        /// <summary>
        /// Holds the culture name as requested, before the "sr" mapping, so repeated requests for
        /// the same name skip reloading.
        /// </summary>
        private string CurrentCulture = "";

        public Dictionary<string,string> Languages { get; private set; }

        /// <summary>
        /// Throws if Languages.xml is absent. Dictionary.Add throws on a repeated code, so each
        /// code attribute must be unique.
        /// </summary>
        public Translation()
        {
            var assembly = Assembly.GetAssembly(GetType());
            var path = "Resources/Languages.xml";
            if (!ResourceExists(assembly, path))
                throw new Exception("No language file found!");
           
            var doc = XDocument.Load(
                        Application.GetResourceStream(
                            new Uri("pack://application:,,,/" + assembly.GetName().Name + ";component/" + path, UriKind.Absolute)).Stream);
            var list = doc.Elements("Languages").Elements("Language");

            Languages = new Dictionary<string, string>();

            foreach (var item in list)
            {
                var name = (item.Attribute("name").Value);
                var code = (item.Attribute("code")).Value;
                Languages.Add(code, name);
            }
        }

        public void SetLanguage(CultureInfo info)
        {
            LoadTranslations(info.Name);
        }

        /// <summary>
        /// Returns false both when the file is not among the assembly's resources and when loading
        /// it as XML throws, leaving doc null in either case.
        /// </summary>
        private bool TryGetResource(string cult, out XmlDocument doc)
        {
            var assembly = Assembly.GetAssembly(GetType());
            string path = "Resources/CALVENIA.translation." + cult + ".xlf";
            var name = "pack://application:,,,/" + assembly.GetName().Name + ";component/" + path;
            var uri = new Uri("pack://application:,,,/" + assembly.GetName().Name + ";component/" + path, UriKind.Absolute);
            if (!ResourceExists(assembly, path))
            {
                doc = null;
                return false;
            }

            try
            {
                var info = Application.GetResourceStream(uri);
                doc = new XmlDocument();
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
        /// The path is lowercased before comparison, so it only matches resource keys stored in
        /// lowercase form.
        /// </summary>
        public static bool ResourceExists(Assembly assembly, string resourcePath)
        {
            return GetResourcePaths(assembly).Contains(resourcePath.ToLowerInvariant());
        }

        /// <summary>
        /// Runs lazily as an iterator. The finally block releases the resource manager when
        /// enumeration ends or is disposed early, as happens when Contains finds a match.
        /// </summary>
        public static IEnumerable<object> GetResourcePaths(Assembly assembly)
        {
            var ci = Thread.CurrentThread.CurrentCulture;
            var resourceName = assembly.GetName().Name + ".g";
            var resourceManager = new ResourceManager(resourceName, assembly);
            try
            {
                ResourceSet set = resourceManager.GetResourceSet(ci, true, true);
                foreach (DictionaryEntry entry in set)
                {
                    yield return entry.Key;
                }
            }
            finally
            {
                resourceManager.ReleaseAllResources();
            }
        }

        private bool TryParseTranslations(XmlDocument doc)
        {
            // Items are appended and cleared only when a new culture is loaded, so a failed parse that stopped partway leaves its
            // earlier items in the list, and a later fallback file adds to them.
            Translations = Translations ?? new List<TranslationItem>();

            try
            {
                var list = doc.GetElementsByTagName("trans-unit");

                for (int i = 0; i < list.Count; i++)
                {
                    var node = list.Item(i);
                    // A trans-unit without an id attribute or a target element throws here, and
                    // the catch turns that into a false result.
                    var id = node.Attributes["id"].InnerText;
                    var target = node["target"].InnerText;
                    // If there is no source element, the target text is used as the source.
                    var source = node["source"]?.InnerText ?? target;

                    Translations.Add(new TranslationItem { Id = id, Target = target, Source = source });

                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns early for the culture already loaded. Otherwise it clears the list and tries
        /// files in order. For example, "de-AT" tries de-AT, then "de", then "en".
        /// </summary>
        public void LoadTranslations(string cultureName)
        {
            if (CurrentCulture == cultureName)
                return;

            CurrentCulture = cultureName;
            Translations?.Clear();

            // "sr" is looked up as "sr-Latn". If that file is missing, Remove(2) turns it back
            // into "sr" for the second attempt.
            if (cultureName == "sr")
                cultureName = "sr-Latn";


            XmlDocument doc = new XmlDocument(); 

            if (TryGetResource(cultureName, out doc))
                if (TryParseTranslations(doc))
                    return;

            if (cultureName.Contains("-"))
            {
                // Keeps only the first two characters as the neutral language code.
                cultureName = cultureName.Remove(2);

                if (TryGetResource(cultureName, out doc))
                    if (TryParseTranslations(doc))
                        return;
            }
            // English is the last resort. Its parse result is ignored, so the list may be empty or
            // partly filled.
            if (TryGetResource("en", out doc))
                TryParseTranslations(doc);

        }

       
    }
}
