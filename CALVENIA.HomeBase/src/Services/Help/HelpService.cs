/*
 * Tracks which help PDF and named destination to open for five kinds of bookmark enum. Each
 * SetBookmark overload picks a help folder, stores the bookmark's Description text (or the enum
 * name when it has none) as Bookmark, and remembers the value per enum type so RestoreBookmark can
 * reapply it later. HelpFilePath then combines the configured culture with that folder under
 * UserGuides, returns the first PDF found there, and retries under the English folder when the
 * lookup fails.
 */
using System.IO;
using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;


namespace CALVENIA.HomeBase.Services.Help;

/// <summary>
///     Provides a service to simplify viewing help menus
/// </summary>
public class HelpService : AbstractService, IHelpSystem
{
    /// <summary>
    /// Last bookmark set for each enum type; until set, each holds its enum's default value.
    /// </summary>
    private HomebaseBookMark _currentHomeBaseBookMark;
    private TireManagerBookMark _currentTireManagerBookMark;
    private ItrackIIBookMark _currentItrackIIBookMark;
    private CamAlignerBookMark _currentCamAlignerBookMark;
    private SettingsBookMark _currentSettingsBookMark;

    public void SetBookmark(HomebaseBookMark bookMark)
    {
        _helpFolder = "Homebase";
        _bookmark = bookMark.Get();
        _currentHomeBaseBookMark = bookMark;
    }

    public void SetBookmark(TireManagerBookMark bookMark)
    {
        _helpFolder = "TireManager";
        _bookmark = bookMark.Get();
        _currentTireManagerBookMark = bookMark;
    }

    public void SetBookmark(ItrackIIBookMark bookMark)
    {
        _helpFolder = "ItrackII";
        _bookmark = bookMark.Get();
        _currentItrackIIBookMark = bookMark;
    }

    public void SetBookmark(CamAlignerBookMark bookMark)
    {
        _helpFolder = "CamAligner";
        _bookmark = bookMark.Get();
        _currentCamAlignerBookMark = bookMark;
    }

    public void SetBookmark(SettingsBookMark bookMark)
    {
        // The enum name's text before the first underscore chooses the folder, so a value named
        // with the prefix "ItrackII_" uses ItrackII; any unmatched prefix, or a name with no
        // underscore, falls to Homebase.
        string[] parts = bookMark.ToString().Split('_');

        switch (parts[0])
        {
            case "TireManager":
                _helpFolder = "TireManager";
                break;
            case "ItrackII":
                _helpFolder = "ItrackII";
                break;
            case "CamAligner":
                _helpFolder = "CamAligner";
                break;
            default:
                _helpFolder = "Homebase";
                break;
        }

        _bookmark = bookMark.Get();
        _currentSettingsBookMark = bookMark;
    }

    /// <summary>
    /// Matches on the type's simple name; an unlisted T changes nothing.
    /// </summary>
    public void RestoreBookmark<T>()
    {
        switch (typeof(T).Name)
        {
            case "HomebaseBookMark":
                SetBookmark(_currentHomeBaseBookMark);
                break;

            case "TireManagerBookMark":
                SetBookmark(_currentTireManagerBookMark);
                break;

            case "ItrackIIBookMark":
                SetBookmark(_currentItrackIIBookMark);
                break;

            case "CamAlignerBookMark":
                SetBookmark(_currentCamAlignerBookMark);
                break;

            case "SettingsBookMark":
                SetBookmark(_currentSettingsBookMark);
                break;
        }
    }

    private string TryGetHelpFilePath(string path)
    {
        try
        {
            List<string> files = new List<string>();

            // When no PDF is found, path stays the directory and its full path is returned instead
            // of a file.
            string[] filesInHelpDir = Directory.GetFiles(path, "*.pdf");

            foreach (string file in filesInHelpDir)
            {
                string fileExtension = Path.GetExtension(file);

                // The comparison is case-sensitive, so a file ending in ".PDF" is matched by the
                // search pattern but skipped here.
                if (fileExtension != null && fileExtension.Equals(".pdf"))
                {
                    files.Add(file);
                }
            }

            if (files.Count > 0)
            {
                path = files[0];
            }

            return Path.GetFullPath(path);
        }
        catch
        {
            // Any failure, such as a missing directory, yields an empty string, which the caller
            // treats as the signal to fall back.
            return "";
        }
    }

    /// <summary>
    ///     Gets the path of the Help.pdf file
    /// </summary>
    public string HelpFilePath
    {
        get
        {
            string cultureName = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration
                .CultureName;

            // Traditional Chinese shares the zh-CN guide folder.
            if (cultureName == "zh-Hant")
            {
                cultureName = "zh-CN";
            }

            string path = @"UserGuides\" + cultureName + @"\" + _helpFolder;

            string pdfPath = TryGetHelpFilePath(path);

            if (pdfPath == "")
            {
                pdfPath = TryGetHelpFilePath(@"UserGuides\en\" + _helpFolder);
            }

            return pdfPath;
        }
    }

    /// <summary>
    ///     Gets a named destination in the PDF where you want to navigate to
    /// </summary>
    public string Bookmark => _bookmark;

    /// <summary>
    /// Both stay empty until the first SetBookmark call.
    /// </summary>
    private string _bookmark = "";
    private string _helpFolder = "";
}
