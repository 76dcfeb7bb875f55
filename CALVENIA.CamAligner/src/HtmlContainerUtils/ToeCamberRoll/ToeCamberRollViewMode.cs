namespace CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll
{
    /// <summary>
    /// Defines the view mode for the HTML container
    /// </summary>
    public enum ToeCamberRollViewMode
    {
        AimCamera,
        RollVehicle,
        /// <summary>
        /// Disabled has value 2. An unset field is AimCamera, not Disabled.
        /// </summary>
        Disabled,
    }
}
