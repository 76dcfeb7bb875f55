namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// Deleted is a state value, so a deleted order may still exist as a record.
    /// </summary>
    public enum OrderStateTypes
    {
        Open = 0,
        InProgress = 1,
        Closed = 2,
        Offline = 3,
        Deleted = 4,
        // Set aside: the navigator shows it with its own icon.
        Hold = 5,

        // Other names callers use for the same values.
        OrderOpen = Open,
        OrderInProgress = InProgress,
        OrderClosed = Closed,
        DONE = Closed,
        OffLine = Offline
    }
}
