using CALVENIA.Plugins.Enums;

#region USING DIRECTIVES

using System;


#endregion

namespace CALVENIA.Plugins
{   /// <summary>
    /// Pointer class for the active plugin
    /// </summary>
    public class PluginPointer
    {
        #region Properties

        /// <summary>
        /// Functionality of plugin
        /// </summary>
        public PluginFunctionality ActiveFunctionality { get; set; }
        /// <summary>
        /// Section
        /// </summary>
        public PluginSection ReportScrollSection { get; set; }
        /// <summary>
        /// Visible to client
        /// </summary>
        public Boolean IsVisible { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor leaves every property at its default: no functionality, no
        /// section, not visible.
        /// </summary>
        public PluginPointer()
        {
        } /* end of constructor */

        #endregion

    } /* end of class */
} /* end of namespace */
