/*
 * Lists the issue codes a scan result can carry, including speed faults.
 */
namespace TreadManager
{
    public enum ScanIssue
    {
        Due,
        None,
        Unknown,
        TooFast,
        TooSlow,
        TooLittleData,        
        DataProblem_Rescan
    }
}
