namespace CALVENIA.CamAligner.Pages.AdasBraritia;

/// <summary>
/// Determines which target is used for the VIN scan for Braritia
/// </summary>
public enum AdasBraritiaMode
{
    Radar,
    Camera,
    RadarAndCamera,
    /// <summary>
    /// Unselected is last, so an unset value is Radar, not Unselected.
    /// </summary>
    Unselected
}
