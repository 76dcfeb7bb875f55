using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Windows
{
    /// <summary>
    /// Specifies the buttons used in a <see cref="InfoBox"/>
    /// </summary>
    public enum InfoBoxButton
    {
        /// <summary>
        /// OK Button is used
        /// </summary>
        OK,
        /// <summary>
        /// OK and Cancel are used
        /// </summary>
        OKCancel,
        /// <summary>
        /// Next and Cancel are used
        /// </summary>
        NextCancel,
        /// <summary>
        /// Yes/No/Cancel are used
        /// </summary>
        YesNoCancel,
        /// <summary>
        /// Yes/No are used
        /// </summary>
        YesNo,
        /// <summary>
        /// The Cancel button is used
        /// </summary>
        Cancel,
        /// <summary>
        /// No button are used, the user may not close the window
        /// </summary>
        None
    }
}
