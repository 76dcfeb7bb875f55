using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls.ControlInterfaces
{
    /// <summary>
    /// This will let elements of the Navigable items access the active axle configuration
    /// of their parent.
    /// </summary>
    internal interface INavigableParentAxleConfiguration
    {
        /// <summary>
        /// Both get and set are exposed, so a child element can replace its parent's active
        /// configuration.
        /// </summary>
        AxleConfiguration ActiveAxleConfiguration { get; set; }
    }
}
