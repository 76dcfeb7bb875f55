using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading;
using CALVENIA.Languages;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Services.Language
{
    using Translation = CALVENIA.Languages.Translation;

    /// <summary>
    /// Service for handling languages (kind of).
    /// </summary>
    public class LanguageService : AbstractService, ILanguageService
    {
        public event EventHandler LanguageChanged;
        
        /// <summary>
        /// Gets a value indicating whether the language is written from right to left (Arabic or Hebrew).
        /// </summary>
        /// <value>
        /// <c>true</c> if the language is written from right to left; otherwise, <c>false</c>.
        /// </value>
        public bool RightToLeft { get; private set; }
        public dynamic Translate => _translate;

        /// <summary>
        /// Dynamic translation object. Will be loaded with the translations for the currently selected language.
        /// </summary>
        public object _translate = new ExpandoObject();

        
        private string _cultureName = "";
        
        /// <summary>
        /// Initializes languages and set parent.
        /// </summary>
        public override void InitializeService()
        {
            // A repeated initialization keeps the translations already loaded.
            _translation = _translation ?? new Translation();

            _languageList = _translation.Languages.Select(x => new Interfaces.
                    Language(x.Value, x.Key)).ToArray();

            // The current thread's culture is used only when no translations are loaded yet.
            if (_translation.Translations == null)
            {
                SetLanguage(Thread.CurrentThread.CurrentCulture.Name);
            }

            // Needs IConfigurationService to be registered. Service returns null otherwise, and
            // the subscription throws. Each initialization adds another handler.
            var cfgservice = ServiceManager.Services.Service<IConfigurationService>();

            cfgservice.ConfigurationChanged += 
                LanguageService_ConfigurationChanged;
        }

        void LanguageService_ConfigurationChanged(object sender, string e)
        {
            var cfgservice = ServiceManager.Services.Service<IConfigurationService>();

            string cultureName = cfgservice.HomeBaseConfiguration.CultureName;
            // Configuration changes that leave the culture name unchanged do not reload anything.
            if(_cultureName != cultureName)
            {
                SetLanguage(cultureName);
            }
        }

        public void SetLanguage(string cultureName)
        {
	        _cultureName = cultureName;
            _translation.LoadTranslations(cultureName);

	        // ExpandoObject implements IDictionary<string, object>, so members can be set by key.
	        // Existing keys are overwritten, and keys missing from the new language keep their
	        // previous text.
	        var translate = _translate as IDictionary<string, object>;
	        foreach (Translation.TranslationItem item in _translation.Translations)
		        if (translate.ContainsKey(item.Id))
			        translate[item.Id] = item.Target;
		        else
			        translate.Add(item.Id, item.Target);
    
            // Affects only the calling thread. An unknown culture name throws here, after the name
            // and translations have already changed.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.
                CultureInfo(cultureName);

            RightToLeft = Thread.CurrentThread.CurrentCulture.TextInfo.IsRightToLeft;

            // Raised after RightToLeft is updated, so handlers see the new direction.
            LanguageChanged?.Invoke(this, null);
        }

        /// <summary>
        /// Gets the languages.
        /// </summary>
        /// <value>
        /// The languages.
        /// </value>
        public Interfaces.Language[] Languages => _languageList;
    
        private Translation _translation;
        private Interfaces.Language[] _languageList;
    }
}
