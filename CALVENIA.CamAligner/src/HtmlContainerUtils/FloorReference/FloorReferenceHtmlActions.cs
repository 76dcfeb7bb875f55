/*
 * Three states: disabled, mounting the clinometer, and clicking OK.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.FloorReference
{
    public enum FloorReferenceHtmlActions
    {
        Disabled,
        MountClinometer,
        ClickOk,
    }
}
