/*
 * Four levels; by declaration order Warning is 0 and Info 3.
 */
namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Severity
    /// </summary>
    public enum Severity
    {
        Warning,
        Error,
        Success,
        Info
    }
}
