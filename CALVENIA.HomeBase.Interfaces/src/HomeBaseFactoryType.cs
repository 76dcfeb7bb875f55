/*
 * Lists the factory kinds; None comes first, so it is the zero default.
 */
namespace CALVENIA.HomeBase.Interfaces
{
    public enum HomeBaseFactoryType
    {
        None,
        IxranoMaxTurn,
        AlroVan
    }
}
