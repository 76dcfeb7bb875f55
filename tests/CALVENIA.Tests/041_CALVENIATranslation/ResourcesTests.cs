using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using CALVENIA.HomeBase.Services.Language;
using CALVENIA.Translation.Properties;
using Xunit;

namespace CALVENIA.Tests.TranslationResources
{
    public class ResourcesTests
    {
        [Fact]
        public void Resources_ReadTheirTextFromTheEmbeddedResources()
        {
            Assert.Equal("Back up database", Resources.BackUpDataBase);
            Assert.Equal("Activation aborted for X.", string.Format(Resources.ActivationAbortedFor, "X"));
        }

        /// <summary>
        /// WPF's Application.GetResourceStream cannot run under Mono: the English file is read from the ".g" resources its
        /// pack URI names, parsed by 038's Translation and handed to LanguageService as LoadTranslations("en") leaves it.
        /// </summary>
        [Fact]
        public void LanguageService_GivesTheBackButtonAndTheDialogButtonsTheirText()
        {
            const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
            var type = typeof(CALVENIA.Languages.Translation);
            var doc = new XmlDocument();
            doc.Load(new ResourceManager("CALVENIA.Languages.g", type.Assembly).GetStream("resources/calvenia.translation.en.xlf"));
            var translation = FormatterServices.GetUninitializedObject(type);
            type.GetField("CurrentCulture", Any).SetValue(translation, "en");
            Assert.True((bool)type.GetMethod("TryParseTranslations", Any).Invoke(translation, new object[] { doc }));
            var service = new LanguageService();
            typeof(LanguageService).GetField("_translation", Any).SetValue(service, translation);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try { service.SetLanguage("en"); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            var text = (IDictionary<string, object>)service._translate;
            Assert.Equal("Back", text["Button_Back"]);
            Assert.Equal("OK", text["DialogFormDBConnectButtonOK"]);
        }
    }
}
