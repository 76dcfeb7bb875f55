namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    /// <summary>
    /// An unset CameraTarget is Far, not NotSet.
    /// </summary>
    public enum CameraTarget
    {
        //One bar is used
        Far,
        //Two bars are used
        Near,
        NotSet
    }
}
