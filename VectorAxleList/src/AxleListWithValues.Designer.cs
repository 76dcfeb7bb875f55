namespace VectorAxleList {
    
    
    /// <summary>
    /// AxleListWithValues
    /// </summary>
    public partial class AxleListWithValues {

        #region XAML
#pragma warning disable 1591

        #endregion
    }
}
