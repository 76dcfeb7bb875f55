using System;
using System.Collections.Generic;
using System.Windows.Markup;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Utils
{
    /// <summary>
    /// XAML markup {utils:Translate Key}: the text of Key in the current language, as ILanguageService.Translate holds it.
    /// </summary>
    public class TranslateExtension : MarkupExtension
    {
        public TranslateExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return ((IDictionary<string, object>)ServiceManager.Services.Service<ILanguageService>().Translate)[Key];
        }
    }
}
