/*
 * Wraps one stored axle record as a bindable measurement object. It exposes the record's values as
 * doubles, classifies each one against a (lower, upper) pair from the axle criteria, and reports
 * which steering and parallelism features the axle type has. LoadAsync reads the axle's wheel
 * records, creating two when none exist, and wraps them as MeasureWheel objects; their property
 * changes are re-raised as LeftWheel or RightWheel changes. Value setters write back into the
 * record and set a dirty flag, and SaveAsync persists the record only while that flag is set.
 * Parallelism and its limit are shared with the frame passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.HomeBase.cs;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.MVVMBase;
using CALVENIA.Types;

namespace CALVENIA.CamAligner.Persistence.Measure;

public class MeasureAxle : IMeasureAxle, INotifyPropertyChanged
{
    /// <summary>
    /// Dirty flag, set by each setter that writes the axle record or the wheels and cleared by
    /// LoadAsync and SaveAsync. SaveAsync writes the axle record only while it is set.
    /// </summary>
    private bool _changed;
    private readonly Axle _axle;
    private IMeasureWheel _leftWheel;
    /// <summary>
    /// Owning frame. Parallelism reads and writes through it, and ParallelismLimitType takes its
    /// limits from the frame's criteria.
    /// </summary>
    private IMeasureFrame _frame;

    public ICommand SaveCommand { get; set; }
    public ICommand LoadCommand { get; set; }

    public IMeasureWheel LeftWheel
    {
        get => _leftWheel;
        // Moves the forwarding handler from the old wheel to the new one, so only the current
        // wheel's changes reach listeners. The new value must not be null because it is subscribed
        // to unconditionally.
        set
        {
            // Unsubscribe from old wheel
            if (_leftWheel != null)
            {
                _leftWheel.PropertyChanged -= LeftWheel_PropertyChanged;
            }
            
            _leftWheel = value;
            
            // Subscribe to new wheel
            _leftWheel.PropertyChanged += LeftWheel_PropertyChanged;
            
            OnPropertyChanged(nameof(LeftWheel));
        }
    }
    
    /// <summary>
    /// Reports any change on the left wheel as a change of LeftWheel itself, so bindings that go
    /// through this property refresh.
    /// </summary>
    private void LeftWheel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(nameof(LeftWheel));
    }
    private IMeasureWheel _rightWheel;
    /// <summary>
    /// Uses the same subscription handover as LeftWheel, for the right wheel.
    /// </summary>
    public IMeasureWheel RightWheel
    {
        get => _rightWheel;
        set
        {
            // Unsubscribe from old wheel
            if (_rightWheel != null)
            {
                _rightWheel.PropertyChanged -= RightWheel_PropertyChanged;
            }
            
            _rightWheel = value;
            
            // Subscribe to new wheel
            _rightWheel.PropertyChanged += RightWheel_PropertyChanged;
            
            OnPropertyChanged(nameof(RightWheel));
        }
    }
    
    private void RightWheel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(nameof(RightWheel));
    }
    public ICriteriaAxle Criteria { get; set; }

    /// <summary>
    /// Only stores dependencies and builds the commands. Both wheels stay null until LoadAsync
    /// runs, so Steerbox and SaveAsync(true) need a completed load first.
    /// </summary>
    public MeasureAxle(Axle axle, ICriteriaAxle criteriaAxle, IMeasureFrame frame)
    {
        _frame = frame;
        Criteria = criteriaAxle;
        _axle = axle;
        
        SaveCommand = new AsyncCommand(OnSave);
        LoadCommand = new AsyncCommand(OnLoad);
    }

    /// <summary>
    /// Detaches the forwarding handlers from whichever wheels were assigned.
    /// </summary>
    ~MeasureAxle()
    {
        if (_leftWheel != null)
        {
            _leftWheel.PropertyChanged -= LeftWheel_PropertyChanged;
        }
        if (_rightWheel != null)
        {
            _rightWheel.PropertyChanged -= RightWheel_PropertyChanged;
        }
    }

    private void Axle_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(e.PropertyName);
    }

    
    /// <summary>
    /// Entry point for LoadCommand, which awaits LoadAsync inside an async void method.
    /// </summary>
    private async void OnLoad()
    {
        await LoadAsync();
    }
    public async Task LoadAsync()
    {
        var wheels = Global.PluginHost.DataLayer.Wheels.FindWheels(_axle.AxleId);
        // When no wheels are stored, two records are created that differ only in their boolean
        // argument, false and then true. The query is then rerun so the loop below sees the new
        // rows.
        if (wheels.Length == 0)
        {
            var db = Global.DbHandler;
            Global.PluginHost.DataLayer.Wheels.Add(_axle.AxleId,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, false, db.NoValue,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                (int)db.NoValue, (int)db.NoValue, (int)db.NoValue,
                db.NoValue, db.NoValue, db.NoValue);
            
            Global.PluginHost.DataLayer.Wheels.Add(_axle.AxleId,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, true, db.NoValue,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                (int)db.NoValue, (int)db.NoValue, (int)db.NoValue,
                db.NoValue, db.NoValue, db.NoValue);
            
            wheels = Global.PluginHost.DataLayer.Wheels.FindWheels(_axle.AxleId);
        }

        // Cleared before the wheels load, because assigning the wheels does not touch the axle
        // record.
        _changed = false;
        // Each record fills the side chosen by its RightWheel flag, so if a side has several
        // records the last one read wins. Each new MeasureWheel gets the matching side of the axle
        // criteria and is fully loaded before the next record is handled.
        foreach (Wheel wheel in wheels)
        {
            if (wheel.RightWheel)
            {
                RightWheel = new MeasureWheel(wheel, Criteria.RightWheel);
                await RightWheel.LoadAsync();
            }
            else
            {
                LeftWheel = new MeasureWheel(wheel, Criteria.LeftWheel);
                await LeftWheel.LoadAsync();
            }
        }
    }

    private async void OnSave()
    {
        await SaveAsync(true);
    }
    /// <summary>
    /// Writes the axle record through the order command service and refreshes the order detail only
    /// when the axle is dirty; the flag is cleared either way. With propagate, the right wheel is
    /// saved before the left, and each save is awaited.
    /// </summary>
    public async Task SaveAsync(bool propagate)
    {
        // Do save
        if (_changed)
        {
            Global.CommandService.OrderSubject.SaveAxle(_axle);
            MeasureOrder.UpdateOrderDetail();
        }
        _changed = false;
        
        // Do propagate save
        if (propagate)
        {
            await RightWheel.SaveAsync();
            await LeftWheel.SaveAsync();
        }
    }

    #region Axle plane

    /// <summary>
    /// Casts the stored integer to AxleTypes without a range check.
    /// </summary>
    public AxleTypes AxleType => (AxleTypes)_axle.AxleType;

    public bool Driven => _axle.Driven;

    /// <summary>
    /// Plain flag that MeasureFrame.LoadAsync sets on the frame's reference axle; it is not kept in
    /// the axle record.
    /// </summary>
    public bool ReferenceAxle { get; set; }

    #endregion

    #region Tracking

    /// <summary>
    /// Read and written through DbHandler's SafeGetValue and SafeSetValue, like the other stored
    /// values below. Setting it marks the axle dirty but raises no PropertyChanged.
    /// </summary>
    public double TotalToe
    {
        get => Global.DbHandler.SafeGetValue(_axle.TotalToe);
        set
        {
            _axle.TotalToe = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    /// <summary>
    /// Recomputed on every read from the current TotalToe and the criteria's limit pair.
    /// </summary>
    public EnumLimitType TotalToeLimitType => EvaluateValue(TotalToe, Criteria.TotalToeLimit);

    #endregion

    #region Out of square

    public double OutOfSquare
    {
        get => Global.DbHandler.SafeGetValue(_axle.OutOfSquare);
        set
        {
            _axle.OutOfSquare = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public EnumLimitType OutOfSquareLimitType => EvaluateValue(OutOfSquare, Criteria.OutOfSquareLimit);

    #endregion

    #region Twin steer

    public double TwinSteer
    {
        get => Global.DbHandler.SafeGetValue(_axle.TwinSteer);
        set
        {
            _axle.TwinSteer = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public double CrossCamber { get; set; }

    public EnumLimitType TwinSteerLimitType => EvaluateValue(TwinSteer, Criteria.TwinSteerParallelismLimit);

    #endregion

    #region Steer box

    /// <summary>
    /// Has no storage of its own. It reads the left wheel's ToeCentrePoint and writes the same
    /// value to both wheels, so both sides hold equal values after a set.
    /// </summary>
    public double Steerbox
    {
        get => _leftWheel.ToeCentrePoint;
        set
        {
            _leftWheel.ToeCentrePoint = value;
            _rightWheel.ToeCentrePoint = value;
            _changed = true;
        }
    }

    public double CrossCaster { get; set; }

    public EnumLimitType SteerboxLimitType => EvaluateValue(Steerbox, Criteria.SteerboxLimit);

    #endregion

    #region Parallelism

    /// <summary>
    /// Backed by the record's AxlePlay field.
    /// </summary>
    public double Offset
    {
        get => Global.DbHandler.SafeGetValue(_axle.AxlePlay);
        set
        {
            _axle.AxlePlay = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }
    
    public double TOOT20Left
    {
        get => Global.DbHandler.SafeGetValue(_axle.Toot20Left);
        set
        {
            _axle.Toot20Left = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public EnumLimitType TOOT20LeftLimitType => EvaluateValue(TOOT20Left, Criteria.Toot20LeftLimit);
    
    public double TOOT20Right
    {
        get => Global.DbHandler.SafeGetValue(_axle.Toot20Right);
        set
        {
            _axle.Toot20Right = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public EnumLimitType TOOT20RightLimitType => EvaluateValue(TOOT20Right, Criteria.Toot20RightLimit);

    public EnumLimitType OffsetLimitType => EvaluateValue(Offset, Criteria.OffsetLimit);

    /// <summary>
    /// Takes its limits from the global configuration rather than the axle criteria, reading them
    /// on each access.
    /// </summary>
    public EnumLimitType SteeringWheelLimitType =>
        EvaluateValueTwo(SteeringWheel, (Global.HomeBaseConfiguration.SteeringWheelLowerLimit,
                                 Global.HomeBaseConfiguration.SteeringWheelUpperLimit));

    public double SteeringWheel
    {
        get => Global.DbHandler.SafeGetValue(_axle.SteeringWheel);
        set
        {
            _axle.SteeringWheel = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    #endregion

    #region Axle config queries

    /// <summary>
    /// Eight axle types count as steered; every other value, including one outside the enum,
    /// returns false.
    /// </summary>
    public bool Steered
    {
        get
        {
            switch ((AxleTypes)_axle.AxleType)
            {
                case AxleTypes.Steer:
                case AxleTypes.TagSteerTruck:
                case AxleTypes.TagSteerTrailer:
                case AxleTypes.BackSteer:
                case AxleTypes.TagSteerDriver:
                case AxleTypes.TagSteerFree:
                case AxleTypes.TagSteerFreeGroup:
                case AxleTypes.TagSteerDriverGroup:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// A subset of the steered types; HasTwinSteer uses it to separate primary steered axles from
    /// the others.
    /// </summary>
    public bool PrimarySteered
    {
        get
        {
            switch ((AxleTypes)_axle.AxleType)
            {
                case AxleTypes.Steer:
                case AxleTypes.BackSteer:
                case AxleTypes.TagSteerDriverGroup:
                    return true;
                default:
                    return false;
            }
        }
    }

    public bool HasParallelism
    {
        get
        {
            switch ((AxleTypes)_axle.AxleType)
            {
                case AxleTypes.Drive:
                case AxleTypes.TagSteerTrailer:
                case AxleTypes.TagFree:
                case AxleTypes.TagSteerFree:
                case AxleTypes.DriveDrive:
                case AxleTypes.TagDriveDriver:
                case AxleTypes.TagDriveTrailer:
                case AxleTypes.TagDriveFree:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// True for the five types that are in Steered but not in PrimarySteered, for example
    /// TagSteerTrailer.
    /// </summary>
    public bool HasTwinSteer => Steered && !PrimarySteered;

    public bool IsTagAxle
    {
        get
        {
            switch ((AxleTypes)_axle.AxleType)
            {
                case AxleTypes.TagSteerTrailer:
                case AxleTypes.TagSteerFree:
                    return true;
                default:
                    return false;
            }
        }
    }
    #endregion

    /// <summary>
    /// Both bounds are inclusive. With limits (-1, 1), a value of -1.2 gives Lower, 1 gives Within
    /// and 1.5 gives Higher. A NaN value fails all three comparisons and stays Invalid.
    /// </summary>
    private EnumLimitType EvaluateValue(double value, (double lower, double upper) limit)
    {
        var result = EnumLimitType.Invalid;
        if (value < limit.lower)
        {
            result = EnumLimitType.Lower;
        }
        else if (value > limit.upper)
        {
            result = EnumLimitType.Higher;
        } else if (value >= limit.lower && value <= limit.upper)
        {
            result = EnumLimitType.Within;
        }
        
        return result;
    }
    /// <summary>
    /// Uses the same comparison as EvaluateValue and serves the steering-wheel limits from
    /// configuration.
    /// </summary>
    private EnumLimitType EvaluateValueTwo(double value, (double lower, double upper) limit)
    {
        var result = EnumLimitType.Invalid;
        if (value < limit.lower)
        {
            result = EnumLimitType.Lower;
        }
        else if (value > limit.upper)
        {
            result = EnumLimitType.Higher;
        } else if (value >= limit.lower && value <= limit.upper)
        {
            result = EnumLimitType.Within;
        }
        
        return result;
    }
    
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// When no name is given, the compiler fills in the calling member's name.
    /// </summary>
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #region Local

    /// <summary>
    /// When the configuration selects a relative reference, this returns the axle's own value.
    /// Otherwise it returns the frame's value. The setter writes both, so either mode reads back
    /// what was set.
    /// </summary>
    public double Parallelism
    {
        get
        {
            if (Global.HomeBaseConfiguration.ParallellismRelativeReference)
            {
                return Global.DbHandler.SafeGetValue(_axle.Parallelism);
            }

            return _frame.Parallelism;
        }
        set
        {
            _axle.Parallelism = Global.DbHandler.SafeSetValue(value);
            _frame.Parallelism = Global.DbHandler.SafeSetValue(value);
            OnPropertyChanged(nameof(Parallelism));
            _changed = true;
        }
    }
    /// <summary>
    /// Compares whichever value Parallelism returns in the current mode against the frame
    /// criteria's limit, not against the axle criteria.
    /// </summary>
    public EnumLimitType ParallelismLimitType => EvaluateValue(Parallelism, _frame.Criteria.ParallelismLimit);

    #endregion
}
