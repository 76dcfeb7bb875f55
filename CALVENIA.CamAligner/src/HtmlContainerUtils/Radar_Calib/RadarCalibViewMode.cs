namespace CALVENIA.CamAligner.HtmlContainerUtils.Radar_Calib
{
    /// <summary>
    /// Defines the view mode for the HTML container
    /// </summary>
    public enum RadarCalibViewMode
    {
        /// <summary>
        /// DistanceSetup is zero. Members are numbered in declaration order.
        /// </summary>
        DistanceSetup,
        AimCamera,
        RotateAdapter
    }
}
