/*
 * Declares a void delegate type with no parameters, for callbacks.
 */
namespace CALVENIA.TAsync
{
    public delegate void DelegateHandlerParseData();
}
