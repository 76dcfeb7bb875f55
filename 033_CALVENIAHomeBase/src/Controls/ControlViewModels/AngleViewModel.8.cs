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

    #region AngleUnit

    private AngleUnit? _angleUnit;

    public AngleUnit? AngleUnit
    {
      get { return _angleUnit; }
      set
      {
        // Nothing is raised when the unit is unchanged; a new unit also raises the caption, value
        // and abbreviation names because the shown text depends on the unit.
        if (_angleUnit != value)
        {
          _angleUnit = value;
          OnPropertyChanged("AngleUnit");
          OnPropertyChanged("AngleCaption");
          OnPropertyChanged("AngleValue");
          OnPropertyChanged("AngleUnitAbreviation");
        }
      }
    }

    #endregion //AngleUnit

    #region AngleValue

    private double? _angleValue;

    public double? AngleValue
    {
      get { return _angleValue; }
      set
      {
        if (_angleValue != value)
        {
          _angleValue = value;
          OnPropertyChanged("AngleValue");
        }
      }
    }

    #endregion //AngleValue

    #region AngleUnitAbreviation

    public string AngleUnitAbreviation
    {
      get
      {
        // A null or unlisted unit gives an empty abbreviation, so the caption then ends in a bare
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
      // A null value still yields " " plus the abbreviation; numbers use the current culture's
      // decimal separator. This property is not raised when AngleValue alone changes.
      get { return AngleValue?.ToString(CultureInfo.CurrentCulture) + " " + AngleUnitAbreviation; }
    }

    #endregion //AngleCaption

    #region IsMin

    private bool? _isMin;

    public bool? IsMin
    {
      get { return _isMin; }
      set
      {
        if (_isMin != value)
        {
          _isMin = value;
          OnPropertyChanged("IsMin");
        }
      }
    }

    #endregion //IsMin

    #region SisterAngle

    private AngleViewModel _sisterAngle;

    public AngleViewModel SisterAngle
    {
      get => _sisterAngle;
      // A plain link to the paired limit, with no change notification and no back link set on the
      // partner.
      set => _sisterAngle = value;
    }

    #endregion //SisterAngle

    #endregion //Properties
  }
}
