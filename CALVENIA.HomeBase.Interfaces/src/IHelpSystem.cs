using CALVENIA.Interfaces;
using System.Linq;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Help System is used to manage
    /// any bookmark requests from
    /// plugins.
    /// </summary>
    public interface IHelpSystem
    {
        /// <summary>
        /// Bookmark holds the key from the Description of the last enum value set.
        /// </summary>
        string HelpFilePath { get; }

        string Bookmark { get; }

        void SetBookmark(HomebaseBookMark bookMark);
        void SetBookmark(TireManagerBookMark bookMark);
        void SetBookmark(ItrackIIBookMark bookMark);
        void SetBookmark(CamAlignerBookMark bookMark);
        void SetBookmark(SettingsBookMark bookMark);

        /// <summary>
        /// Returns to an earlier bookmark of the bookmark enum type given by T.
        /// </summary>
        void RestoreBookmark<T>();
    }
}
