/*
 * Two roll stages, before and after, fixed as 0 and 1.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum RollType
    {
        BeforeRoll = 0,
        AfterRoll = 1
    }
}
