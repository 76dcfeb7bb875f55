namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia
{
    /// <summary>
    /// Maps the measuring reference to the string the Braritia page expects; unknown values become
    /// empty.
    /// </summary>
    public static class MeasureFromTargetExtensions
    {
        public static string ToJsString(this MeasureFromTarget measureFromTarget)
        {
            switch (measureFromTarget)
            {
                case MeasureFromTarget.Bar:
                    return "bar";
                case MeasureFromTarget.RadarTarget:
                    return "radartarget";
                default:
                    return string.Empty;
            }
        }
    }
}
