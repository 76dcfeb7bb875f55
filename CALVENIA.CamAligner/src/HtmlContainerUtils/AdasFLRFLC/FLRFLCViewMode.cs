namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasFLRFLC
{
    /// <summary>
    /// Defines the view mode for the HTML container
    /// </summary>
    public enum FLRFLCViewMode
    {
        /// <summary>
        /// DistanceUnit is zero. The values run 0 to 7 in declaration order.
        /// </summary>
        DistanceUnit,
        LevelUnit,
        MeasureTarget,
        AdjustAngle,
        AdjustHorizontal,
        SetHeight,
        SelectSensor,
        SetHeightRadar
    }
}
