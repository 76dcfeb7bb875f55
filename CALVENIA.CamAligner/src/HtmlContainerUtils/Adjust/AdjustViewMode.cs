namespace CALVENIA.CamAligner.HtmlContainerUtils.Adjust
{
    /// <summary>
    /// Disabled is declared last, so default(AdjustViewMode) is AimCamera. An unset field therefore
    /// shows the page in its first mode, not disabled.
    /// </summary>
    public enum AdjustViewMode
    {
        /// <summary>
        /// First mode for this page
        /// Displays instruction "Aim camera to target," "Happy with results?" "Finish"
        /// </summary>
        AimCamera,
        /// <summary>
        /// Second mode for this page
        /// Displays instruction "Reference result is displayed on computer screen"
        /// </summary>
        ShowComputerScreen,
        /// <summary>
        /// Do not use this mode
        /// If you want to enable this page, select any of the other modes
        /// </summary>
        Disabled
    }

}
