/*
 * Picks which side the decrease and increase buttons sit on.
 */
namespace CALVENIA.WPFUtilities
{
    public enum ButtonsLayout
    {
        DecreaseBtnLeft,

        IncreaseBtnLeft
    }
}
