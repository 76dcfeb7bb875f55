namespace VectorAxleList
{
    /// <summary>
    /// AxleList
    /// </summary>
    public partial class AxleList 
    {
        #region XAML
        #pragma warning disable 1591

        #endregion
    }
}
