/*
 * Declares MeasureStartType with no members, so instances carry no state.
 */
namespace CALVENIA.HomeBase.Interfaces
{
    public class MeasureStartType
    {
    }
}
