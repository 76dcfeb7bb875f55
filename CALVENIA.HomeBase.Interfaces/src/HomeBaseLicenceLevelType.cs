/*
 * Lists the licence levels; Basic comes first, so it is the zero default.
 */
namespace CALVENIA.HomeBase.Interfaces
{
    public enum HomeBaseLicenceLevelType
    {
        Basic,
        Professional,
        Premium,
        TaSync,
        Server
    }
}
