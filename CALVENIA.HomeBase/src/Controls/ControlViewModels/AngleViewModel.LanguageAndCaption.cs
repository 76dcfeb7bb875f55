using System;
using System.Globalization;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;
using CALVENIA.WPFUtilities;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
  internal partial class AngleViewModel : ViewModelBase
  {

    #region Fields

    /// <summary>
    /// Returns the service's Translate object late-bound, so members such as
    /// TheDegreesAngleViewModelDegree resolve only at run time; a misspelt key compiles and fails
    /// when read.
    /// </summary>
    public dynamic Language => LanguageService.Translate;

    #endregion //Fields

    private CALVENIA.HomeBase.Interfaces.ILanguageService LanguageService;

    #region Constructors

    public AngleViewModel()
    {
      LanguageService = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>();

    }

    #endregion //Constructors

    #region Properties

    #region AngleUnitAbreviation

    public string AngleUnitAbreviation
    {
      get
      {
        // An unlisted unit gives an empty abbreviation, so the caption then ends in a bare
        // space.
        switch (AngleUnit)
        {
          case CALVENIA.Math.AngleUnit.Degrees: return Language.TheDegreesAngleViewModelDegree;
          case CALVENIA.Math.AngleUnit.Minutes: return Language.TheMinutesAngleViewModelMin;
          case CALVENIA.Math.AngleUnit.Degrees_Minutes: return Language.TheDegreesMinutesAngleViewModelDegreesMinutes;
          case CALVENIA.Math.AngleUnit.Radians: return Language.TheRadiansAngleViewModelRad;
          default: return string.Empty;
        }
      }
    }

    #endregion //AngleUnitAbreviation

    #region AngleCaption

    /// <summary>
    /// Let us control the way the angle appears to the user.
    /// </summary>
    public string AngleCaption
    {
      // Numbers use the current culture's
      // decimal separator. This property is not raised when AngleValue alone changes.
      get { return AngleValue.ToString(CultureInfo.CurrentCulture) + " " + AngleUnitAbreviation; }
    }

    #endregion //AngleCaption

    #endregion //Properties
  }
}
