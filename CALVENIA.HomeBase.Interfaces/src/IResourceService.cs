using System.Reflection;

using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    public delegate void LanguageChangedEventHandler(object sender, System.EventArgs e);
    
    /// <summary>
    /// Texts are looked up by name across every assembly registered through RegisterStrings.
    /// </summary>
    public interface IResourceService : IService, IPlugin
    {
        /// <summary>
        /// Raises notice that languege is changed
        /// </summary>
        event LanguageChangedEventHandler LanguageChanged;

        /// <summary>
        /// Returns the string value of the <code>ResouceString</code>
        /// </summary>
        /// <param name="name">Unique name of the <code>ResouceString</code></param>
        string GetString(string name);

        /// <summary>
        /// When true, forms should lay out their controls right to left for the current language.
        /// </summary>
        bool RightToLeft { get; }

        /// <summary>
        /// Call this for each assembly whose resources should be searched, before asking for its
        /// strings.
        /// </summary>
        void RegisterStrings(Assembly assembly, string baseResourceName);
    }
}
