/*
 * Exposes the NodeTypes value a tab item carries; TabItemType implements it.
 */
namespace CALVENIA.WPFUtilities
{
    interface ITabItem
    {
        NodeTypes NodeType { get; set; }
    }
}
