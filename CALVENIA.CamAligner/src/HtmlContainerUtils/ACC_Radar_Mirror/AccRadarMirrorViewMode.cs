namespace CALVENIA.CamAligner.HtmlContainerUtils.ACC_Radar_Mirror
{
    /// <summary>
    /// Defines the view mode for the HTML container
    /// </summary>
    public enum AccRadarMirrorViewMode
    {
        /// <summary>
        /// DistanceSetup is zero. Inserting a member renumbers every member after it.
        /// </summary>
        DistanceSetup,
        Measure,
        Adjust,
        AimLaser,
        EnterNumbers
    }
}
