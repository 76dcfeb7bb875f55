/*
 * Enumerates the three mode values Ldws, FLRFLC and FLSLPOS.
 */
namespace CALVENIA.itrack2.Menus
{
    public enum AdasMode
    {
        Ldws,
        FLRFLC,
        FLSLPOS
    }
}
