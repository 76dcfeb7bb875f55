namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IView<br/>
    /// Definition for the framework's responsebility towards all the views in the application.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Void Method Activate<br/>
        /// Starts the view, by running the view specific code.
        /// </summary>
        void Activate();

        /// <summary>
        /// Void Method Deactivate<br/>
        /// Stops the view, by running the view specific code.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Property ViewCaption
        /// </summary>
        string ViewCaption { get; }

        /// <summary>
        /// Property ViewDescription
        /// </summary>
        string ViewDescription { get; }
    }
}
