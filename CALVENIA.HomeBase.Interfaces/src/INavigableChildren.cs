using System.Collections.Generic;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Defines a class that is capable
    /// of having children 
    /// </summary>
    public interface INavigableChildren
    {
        /// <summary>
        /// Gets or sets the nagivable children of this
        /// navigable item.
        /// </summary>
        IEnumerable<INavigable> NavigableChildren { get; set; }
    }
}
