/*
 * Visual style choices, selected through IHomeBaseConfiguration.HomeBaseStyle.
 */
namespace CALVENIA.HomeBase.Interfaces
{
    public enum HomeBaseStyleType
    {
        Classic,
        WindowsXP,
        Messenger
    }
}
