/*
 * Left, right or NotSet. NotSet is last, so the default value is Left rather than NotSet.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils;

public enum MeasuringSide
{
    Left,
    Right,
    NotSet
}
