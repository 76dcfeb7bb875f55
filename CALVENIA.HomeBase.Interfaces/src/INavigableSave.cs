namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// CanContinue lets a page block navigation until its data is valid. Save stores the page's
    /// data.
    /// </summary>
    public interface INavigableSave
    {
        /// <summary>
        /// Save data
        /// </summary>
        void Save();

        /// <summary>
        /// Check data before continuing
        /// </summary>
        bool CanContinue { get; }
    }
}
