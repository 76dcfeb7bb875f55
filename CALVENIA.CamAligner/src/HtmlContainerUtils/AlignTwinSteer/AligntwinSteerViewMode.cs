namespace CALVENIA.CamAligner.HtmlContainerUtils.AlignTwinSteer;

/// <summary>
/// Defines the view mode for the Align Twin steer HTML container
/// </summary>
public enum AlignTwinsteerViewMode
{
    /// <summary>
    /// Displays parallelism data
    /// </summary>
    Targets,
    /// <summary>
    /// Displays pivot centerline barchart
    /// </summary>
    Bargraphs,
    BargraphsUpdate,
    /// <summary>
    /// Disabled is last, so an unset value is Targets, not Disabled.
    /// </summary>
    Disabled
}
