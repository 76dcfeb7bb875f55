namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IProgress<br/>
    /// Public interface for plugins that want to update the Progress 
    /// bar shown in Main Form.
    /// </summary>
    public interface IProgress
    {
        /// <summary>
        /// Updates the progress bar shown in Main Form.
        /// </summary>
        /// <param name="sender">Plugin which calls updater.</param>
        /// <param name="message">Current status.</param>
        /// <param name="position">Current position.</param>
        /// <param name="total">Max position.</param>
        void Update(object sender, string message, int position, int total);

        /// <summary>
        /// Should be fired to tell Main Form to hide the progress bar.
        /// </summary>
        /// <param name="sender">Plugin which calls updater.</param>
        void Complete(object sender);
    }
}
