using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Defines a UserControl that is capable
    /// of being 'navigated' within the HomeBase.
    /// </summary>
    public interface INavigable
    {
        /// <summary>
        /// Gets or sets a value indicating whether or not the <see cref="UserControl"/>
        /// is currently active.
        /// </summary>
        bool Active { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating the NavigationParent
        /// of the <see cref="UserControl"/>.
        /// </summary>
        INavigable NavigationParent { set; }

        /// <summary>
        /// Gets a bool indicating whether the command bar
        /// should be visible when this <see cref="UserControl"/>
        /// is within focus.
        /// </summary>
        bool ShowCommandBar { get; } 
    }
}
