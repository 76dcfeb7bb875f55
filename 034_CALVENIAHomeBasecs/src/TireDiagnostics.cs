namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// None is 0, meaning no diagnosis by default.
    /// </summary>
    public enum TireDiagnostics
    {
        None = 0,
        Misalignment = 1,
        InflationIssue = 2
    }
}
