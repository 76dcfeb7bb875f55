namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    /// <summary>
    /// Defines the view mode for the HTML container
    /// </summary>
    public enum AccRadarReferenceViewMode
    {
        /// <summary>
        /// DistanceSetup is zero. Members are numbered in declaration order.
        /// </summary>
        DistanceSetup,
        Measure,
        Adjust,
        AimCamera,
        MountReference,
        MeasureParallel,
        BarGraphs
    }
}
