namespace CALVENIA.itrack2.Interfaces
{
    /// <summary>
    /// View Interface
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Brings the view to the front.
        /// </summary>
        void Activate();
    }

}
