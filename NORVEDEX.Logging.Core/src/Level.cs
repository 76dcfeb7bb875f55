/*
 * A severity scale whose numbers rise with severity, so levels compare numerically.
 */
namespace NORVEDEX.Logging.Core
{
    public enum Level
    {
        UnSpecified = 0,

        Debug = 30,

        Information = 40,

        Warning = 50,

        Error = 70,

        Critical = 90
    }
}
