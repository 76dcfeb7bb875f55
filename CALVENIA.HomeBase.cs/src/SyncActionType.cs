/*
 * Sync actions on a record; None is 0, so it is the default.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum SyncActionType
    {
        None = 0,
        CreatedInDevice = 1,
        RecivedFromDevice = 2,
        DeletedInDevice = 3,
        UpdatedInDevice = 4
    }
}
