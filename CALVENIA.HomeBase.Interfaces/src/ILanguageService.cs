using System;
using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Languages holds the languages plugins registered. SetLanguage takes a culture name such as
    /// the Language Code, and LanguageChanged is raised afterwards.
    /// </summary>
    public interface ILanguageService : IService, IPlugin
    {
        /// <summary>
        /// Gets a bool indicating whether the non western reading
        /// standard is to be used in the selected culture.
        /// </summary>
        bool RightToLeft { get; }

        /// <summary>
        /// Gets a collection of all the available
        /// <see cref="Language"/>'s that plugins have registered
        /// for available languages.
        /// </summary>
        Language[] Languages { get; }

        event EventHandler LanguageChanged;

        void SetLanguage(String cultureName);

        /// <summary>
        /// Gets the object used for translation.
        /// </summary>
        dynamic Translate { get; }
    }
}
