/*
 * Status values of an order detail, fixed as integers 0 to 3.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum OrderDetailStatusType
    {
        Open = 0,
        InProgress = 1,
        AutoModeFinished = 2,
        Closed = 3
    }
}
