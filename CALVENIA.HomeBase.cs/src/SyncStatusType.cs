/*
 * Sync lock state; Unlocked is 0, so it is the default.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum SyncStatusType
    {
        Unlocked = 0, 
        Locked = 1 
    }
}
