using System.Globalization;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginCulture<br/> 
    /// IC01.c Multi language support. 
    /// </summary>
    public interface IPluginCulture
    {
        /// <summary>
        /// Property CurrentCulture<br/>
        /// Gets or sets the current culture for the plugin.
        /// </summary>
        CultureInfo CurrentCulture { get; set; }
    }
}
