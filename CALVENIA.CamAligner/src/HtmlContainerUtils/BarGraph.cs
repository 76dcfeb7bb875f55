namespace CALVENIA.CamAligner.HtmlContainerUtils;

/// <summary>
/// Used to inform webpage which bar graph we are updating
/// </summary>
public enum BarGraph
{
    /// <summary>
    /// First is value zero, so an unset BarGraph field means First.
    /// </summary>
    First,
    Second,
    Delta
}
