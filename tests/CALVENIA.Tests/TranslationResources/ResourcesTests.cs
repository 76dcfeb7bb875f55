/*
 * Checks user-visible text from three places: the typed Resources properties, HomeBase's Strings
 * resources as shown on the Windows Forms login screen, and LanguageService fed the English XLIFF
 * file. The middle test scans both resource sets for values that only repeat their key. The last
 * test uses reflection to build a Translation without its constructor and hand it to
 * LanguageService.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CALVENIA.HomeBase;
using CALVENIA.HomeBase.Services.Language;
using CALVENIA.Translation.Properties;
using CALVENIA.Tests.HomeBaseProgram;
using Xunit;

namespace CALVENIA.Tests.TranslationResources
{
    /// <summary>
    /// Tests in this named xUnit collection run one after another, never in parallel with other
    /// HomeBase window tests.
    /// </summary>
    [Collection("HomeBase windows")]
    public class ResourcesTests
    {
        [Fact]
        public void Resources_ReadTheirTextFromTheEmbeddedResources()
        {
            Assert.Equal("Back up database", Resources.BackUpDataBase);
            // The resource is a format string; its placeholder takes the "X".
            Assert.Equal("Activation aborted for X.", string.Format(Resources.ActivationAbortedFor, "X"));
        }

        /// <summary>
        /// HomeBase's Windows Forms screens read 033's Strings, the plug-ins and reports 041's Resources: a value whose key
        /// names its place (button, dialog, title, label, popup, header…) gives the text that place shows, not its key in words.
        /// </summary>
        [Fact]
        public void ScreenResources_GiveEachPlaceItsText_NotItsKeyInWords()
        {
            using (var login = new FormLogin())
            {
                // Once Do has been handed the form and the handler name FormLogin_LanguageChanged,
                // both buttons must show their translated text.
                OlderFormsTests.Do(login, "FormLogin_LanguageChanged");
                Assert.Equal(("OK", "Cancel"), (login.Controls.Find("buttonOK", true)[0].Text, login.Controls.Find("buttonCancel", true)[0].Text));
            }
            Assert.Equal("Tire report", Resources.ReportTireTitle);

            // Letters keeps only letters and digits, lower-cased, so key "ButtonOK" becomes
            // "buttonok" and value "OK" becomes "ok".
            string Letters(string text) => new string(text.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            var placeKey = new Regex("Button|Dialog|Title|Titel|Label|Lable|ComboBox|CheckBox|Popup|Header|Caption|Toolbar|View|Panel|Question|Menu");
            // Unlike placeKey, this regex ignores case, matches whole words in the value, and has
            // no View or Menu.
            var placeWord = new Regex(@"\b(button|dialog|title|titel|label|lable|combo ?box|check ?box|popup|header|caption|toolbar|panel|question)\b", RegexOptions.IgnoreCase);
            var strings = new ResourceManager("CALVENIA.HomeBase.Resources.Strings", typeof(FormLogin).Assembly);
            // Invariant culture with tryParents false reads only the neutral resources; a set is
            // created if none is loaded.
            foreach (var manager in new[] { strings, Resources.ResourceManager })
                foreach (DictionaryEntry entry in manager.GetResourceSet(CultureInfo.InvariantCulture, true, false))
                {
                    // Non-string values, and keys that name no place, are skipped.
                    if (!(entry.Value is string value) || !placeKey.IsMatch((string)entry.Key)) continue;
                    string key = Letters((string)entry.Key), text = Letters(value);
                    // A value fails when it equals its key letter for letter, or ends its key and
                    // contains a place word. For example, "LabelNameLabel" = "Name label" fails,
                    // while "ButtonOK" = "OK" passes because "OK" has no place word.
                    Assert.False(key == text || (key.EndsWith(text) && placeWord.IsMatch(value)), entry.Key + " = " + value);
                }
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
            // The English XLIFF file is read from the assembly's ".g" resources under its
            // lower-case path.
            doc.Load(new ResourceManager("CALVENIA.Languages.g", type.Assembly).GetStream("resources/calvenia.translation.en.xlf"));
            // The constructor is skipped, so only CurrentCulture is set before parsing, by
            // reflection.
            var translation = FormatterServices.GetUninitializedObject(type);
            type.GetField("CurrentCulture", Any).SetValue(translation, "en");
            Assert.True((bool)type.GetMethod("TryParseTranslations", Any).Invoke(translation, new object[] { doc }));
            var service = new LanguageService();
            // The parsed translation goes into LanguageService's private field, where SetLanguage
            // reads it.
            typeof(LanguageService).GetField("_translation", Any).SetValue(service, translation);
            // The thread culture is saved and restored around SetLanguage, so a change made there
            // does not leak into other tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try { service.SetLanguage("en"); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }

            // The translated texts are read as a key-to-text dictionary.
            var text = (IDictionary<string, object>)service._translate;
            Assert.Equal("Back", text["Button_Back"]);
            Assert.Equal("OK", text["DialogFormDBConnectButtonOK"]);
        }
    }
}
