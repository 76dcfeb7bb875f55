/*
 * Wraps one stored Wheel record and shows its measurements as doubles, converting each read and
 * write through Global.DbHandler's SafeGetValue and SafeSetValue. Each measurement setter writes
 * into the record at once and sets a changed flag. SaveAsync checks that flag, passes the record
 * to the order subject and then stamps the program version through MeasureOrder.UpdateOrderDetail.
 * The limit-type properties are worked out on each read by comparing the current value with a pair
 * of bounds from Criteria, so they keep no state of their own.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.HomeBase.cs;
using CALVENIA.Types;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.MVVMBase;

namespace CALVENIA.CamAligner.Persistence.Measure
{
  /// <summary>
  /// Wraps one stored wheel. Setters mark the wheel changed but raise no property change.
  /// </summary>
  public class MeasureWheel : IMeasureWheel, INotifyPropertyChanged
  {
    /// <summary>
    /// Set by every measurement setter and cleared by SaveAsync; it is the one thing SaveAsync
    /// checks to decide whether to write.
    /// </summary>
    private bool _changed;
    /// <summary>
    /// Setters assign into this record directly, so its fields hold new values before any save
    /// runs.
    /// </summary>
    private readonly Wheel _wheel;
    private IWheelSessionData _tempSessionData;
    private ISessionTurnCalculations _sessionTurnCalculations;


    public ICommand SaveCommand { get; }
    public ICommand LoadCommand { get; }

    /// <summary>
    /// Read by each limit-type property on every access, so a null Criteria makes those reads
    /// throw.
    /// </summary>
    public ICriteriaWheel Criteria { get; set; }

    public MeasureWheel(Wheel wheel, ICriteriaWheel criteriaWheel)
    {
      Criteria = criteriaWheel;
      _wheel = wheel;
      SaveCommand = new AsyncCommand(OnSave);
      LoadCommand = new AsyncCommand(OnLoad);
    }

    private async void OnLoad() => await LoadAsync();

    /// <summary>
    /// Does no work; measurement values are read from the wrapped record on demand, so nothing
    /// needs loading.
    /// </summary>
    public async Task LoadAsync()
    {
      await Task.CompletedTask;
    }


    private async void OnSave() => await SaveAsync();

    /// <summary>
    /// Writes only if a setter ran since the last save. Setting an unchanged value still counts as
    /// a change. The flag is cleared whether or not anything was written.
    /// </summary>
    public async Task SaveAsync()
    {
      if (_changed)
      {
        // The wheel is handed over before the version is stamped; UpdateOrderDetail writes nothing
        // when no detail matches the current order detail id.
        Global.CommandService.OrderSubject.SaveWheel(_wheel);
        MeasureOrder.UpdateOrderDetail();
      }

      _changed = false;
      await Task.CompletedTask;
    }


    public double Toe
    {
      get => Global.DbHandler.SafeGetValue(_wheel.Toe);
      set
      {
        _wheel.Toe = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    /// <summary>
    /// Recomputed from the current Toe on each read, so setting Toe raises no change for this
    /// rating.
    /// </summary>
    public EnumLimitType ToeLimitType =>
      EvaluateValue(Toe, Criteria.ToeLimit);

    /// <summary>
    /// The left and right max-turn ratings both use the same ToeMaxTurn value, each against its own
    /// limit.
    /// </summary>
    public EnumLimitType LeftToeMaxTurnLimitType =>
      EvaluateValue(ToeMaxTurn, Criteria.MaxTurnLeftLimit);

    public EnumLimitType RightToeMaxTurnLimitType =>
      EvaluateValue(ToeMaxTurn, Criteria.MaxTurnRightLimit);

    public double Caster
    {
      get => Global.DbHandler.SafeGetValue(_wheel.Caster);
      set
      {
        _wheel.Caster = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public EnumLimitType CasterLimitType =>
      EvaluateValue(Caster, Criteria.CasterLimit);

    public double Camber
    {
      get => Global.DbHandler.SafeGetValue(_wheel.Camber);
      set
      {
        _wheel.Camber = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public EnumLimitType CamberLimitType =>
      EvaluateValue(Camber, Criteria.CamberLimit);

    public double FrontScale
    {
      get => Global.DbHandler.SafeGetValue(_wheel.FrontScale);
      set
      {
        // The scale is stored as an int, so the cast drops any fraction. For example, 12.7 is
        // saved as 12.
        _wheel.FrontScale = (int)Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public double RearScale
    {
      get => Global.DbHandler.SafeGetValue(_wheel.RearScale);
      set
      {
        // Same truncation as FrontScale; the int cast truncates toward zero, so -3.9 is stored as
        // -3.
        _wheel.RearScale = (int)Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public double ToeCentrePoint
    {
      get => Global.DbHandler.SafeGetValue(_wheel.ToeCentrePoint);
      set
      {
        _wheel.ToeCentrePoint = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public double KPI
    {
      get => Global.DbHandler.SafeGetValue(_wheel.KPI);
      set
      {
        _wheel.KPI = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }


    public EnumLimitType KPILimitType => EvaluateValue(KPI, Criteria.KPILimit);

    public double ToeMaxTurn
    {
      get => Global.DbHandler.SafeGetValue(_wheel.ToeMaxTurn);
      set
      {
        _wheel.ToeMaxTurn = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public double ToeRunout
    {
      get => Global.DbHandler.SafeGetValue(_wheel.ToeRunout);
      set
      {
        _wheel.ToeRunout = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    public double CamberRunout
    {
      get => Global.DbHandler.SafeGetValue(_wheel.CamberRunout);
      set
      {
        _wheel.CamberRunout = Global.DbHandler.SafeSetValue(value);
        _changed = true;
      }
    }

    /// <summary>
    /// Unlike the measurement setters, this raises PropertyChanged but leaves the changed flag
    /// alone, so it causes no write on save.
    /// </summary>
    public IWheelSessionData TempSessionData
    {
      get => _tempSessionData;
      set
      {
        _tempSessionData = value;
        OnPropertyChanged(nameof(TempSessionData));
      }
    }

    /// <summary>
    /// Holds the value only, with no change notification and no effect on the changed flag.
    /// </summary>
    public ISessionTurnCalculations SessionTurnCalculations
    {
      get { return _sessionTurnCalculations; }
      set { _sessionTurnCalculations = value; }
    }


    /// <summary>
    /// Both bounds are inclusive. With limits (-0.5, 0.5), a value of -0.5 is Ok and 0.6 is
    /// TooHigh. A NaN value fails every comparison and stays NoLimit.
    /// </summary>
    private EnumLimitType EvaluateValue(double value, (double LowLimit, double HighLimit) limit)
    {
      EnumLimitType result = EnumLimitType.NoLimit;
      // The low bound is tested first, so with reversed limits such as (1.0, 0.0) a value of 0.5
      // gives TooLow rather than TooHigh.
      if (value < limit.LowLimit)
      {
        result = EnumLimitType.TooLow;
      }
      else if (value > limit.HighLimit)
      {
        result = EnumLimitType.TooHigh;
      }
      else if (value >= limit.LowLimit && value <= limit.HighLimit)
      {
        result = EnumLimitType.Ok;
      }

      return result;
    }




    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged(
      [CallerMemberName] string propertyName = null)
    {
      // The null-conditional call means nothing is invoked when there are no subscribers.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
