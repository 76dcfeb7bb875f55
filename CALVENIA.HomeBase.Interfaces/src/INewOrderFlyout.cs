namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface for the new order flyout
    /// </summary>
    public interface INewOrderFlyout
    {
        /// <summary>
        /// Save data
        /// </summary>
        void Save();

        /// <summary>
        /// Create a new item
        /// </summary>
        void New();
        /// <summary>
        /// Lets the host decide whether to keep or discard the flyout's edits before closing it.
        /// </summary>
        bool HasErrors { get; }
        bool HasDataChanged { get; }

        /// <summary>
        /// Setup control to edit the item
        /// </summary>
        /// <param name="editItem"></param>
        void ItemToEdit(object editItem);
    }
}
