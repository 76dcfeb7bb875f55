using CALVENIA.Plugins.Enums;
using System.Collections.Generic;
using System.Drawing;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginView<br/>
    /// An interface determining the view-capabilities of a plugin.
    /// </summary>
    public interface IPluginView
    {
        /// <summary>
        /// Property Caption<br/>
        /// The name of the plugin view.
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Property SystemType<br/>
        /// The type of machine supported by this view.
        /// </summary>
        string SystemType { get; }

        /// <summary>
        /// Property Image<br/>
        /// An Image or logo associated to this view.
        /// </summary>
        System.Drawing.Bitmap Image { get; }

        /// <summary>
        /// Property Image64<br/>
        /// The image of the plugin view at 64x64 resolution.
        /// </summary>
        Bitmap Image64 { get; }

        /// <summary>
        /// Property ViewControl<br/>
        /// The control containing graphics interface, and controls.
        /// </summary>
        object ViewControl { get; set; }

        /// <summary>
        /// Property IsStarted<br/>
        /// Indicates if the plugin view has been started or not.
        /// </summary>
        bool IsStarted { get; }

        /// <summary>
        /// Should start the measurement view, bu changing running state and calling the start event to Frame.
        /// </summary>
        void StartView();

        /// <summary>
        /// Should stop the measurement view, bu changing running state and calling the stop event to Frame.
        /// </summary>
        void StopView();

        /// <summary>
        /// Updates the plugin view with respect to the selected order and toolbar settings and possilbe new drawing types.
        /// </summary>
        void UpdateView();

        /// <summary>
        /// Method GetCalibrations<br/>
        /// Checks for calibrations that may have an influence on the plugin view.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        List<CalibrationModel> GetCalibrations(params string[] ids);

        /// <summary>
        /// Property Functionality<br/>
        /// Provides starting model for measurements
        /// </summary>
        PluginFunctionality Functionality { get; }
    }
}
