/*
 * Wraps one stored frame record for measurement. It loads the frame's axle records, creating them
 * from the criteria if none exist, and wraps each one as a MeasureAxle. It also loads the frame's
 * points and rebuilds a FrameDataModel from two special points. LoadAsync picks and persists a
 * reference axle when none is stored. Frame points go through the data layer first and are then
 * mirrored in an observable list; changes to the axle list, the point list and the current axle
 * are raised as PropertyChanged. Setters mark the frame dirty, and SaveAsync writes it only while
 * dirty and can cascade to every axle and point.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using CallaRio.CameraController.Adapter.Calculations.Models;

namespace CALVENIA.CamAligner.Persistence.Measure;

using CALVENIA.WPFUtilities.Annotations;

public class MeasureFrame : IMeasureFrame, INotifyPropertyChanged
{
    /// <summary>
    /// Dirty flag, set by the frame value setters and cleared by LoadAsync and SaveAsync.
    /// </summary>
    private bool _changed;
    private readonly Frame _frame;
    private readonly ObservableCollection<IMeasureAxle> _axles;
    private readonly ObservableCollection<IMeasureFramePoint> _framePoints;

    /// <summary>
    /// Stays null unless both extra-data points were found on load or FrameData was set.
    /// </summary>
    private FrameDataModel _frameData;
    private IMeasureAxle _currentAxle;
    
    public ICommand SaveCommand { get; }
    public ICommand LoadCommand { get; }
    
    
    public IList<IMeasureAxle> Axles => _axles;
    /// <summary>
    /// Builds a new filtered array on each read, keeping only points whose AngleOrientation
    /// converts to an integer below 10.
    /// </summary>
    public IReadOnlyList<IMeasureFramePoint> FramePoints => _framePoints.Where(x=>(int)x.AngleOrientation < 10).ToArray();

    public FrameDataModel FrameData
    {
        get => _frameData;
        // Stores the model as two points in group 0, each carrying three values. AddFramePoint
        // throws InvalidOperationException if either point already exists, for example after a
        // load that found them. The model itself is stored only after both points are added.
        set
        {
            AddFramePoint(0, AngleOrientation.ExtraFrameData1, value.LeftToe, value.RightToe, value.BetaDiff);
            AddFramePoint(0, AngleOrientation.ExtraFrameData2, value.RearTilt, value.AverageRearDistance, value.Length);

            _frameData = value;
        }
    }

    public IMeasureAxle CurrentAxle
    {
        get => _currentAxle;
        // Moves the forwarding handler to the new axle so that any of its property changes is
        // reported as a CurrentAxle change. The value must not be null because it is subscribed to
        // unconditionally.
        set
        {
            // Unsubscribe from old axle
            if (_currentAxle != null)
            {
                _currentAxle.PropertyChanged -= CurrentAxle_PropertyChanged;
            }
            
            _currentAxle = value;
            
            // Subscribe to new axle
            _currentAxle.PropertyChanged += CurrentAxle_PropertyChanged;
            
            OnPropertyChanged(nameof(CurrentAxle));
        }
    }
    
    private void CurrentAxle_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(nameof(CurrentAxle));
    }
    public ICriteriaFrame Criteria { get; set; }

    /// <summary>
    /// Both lists start empty and are hooked so that each add, remove or clear is raised as a
    /// change of Axles or FramePoints.
    /// </summary>
    public MeasureFrame(Frame frame, ICriteriaFrame criteriaFrame)
    {
        Criteria = criteriaFrame;
        _frame = frame;
        
        _axles = new ObservableCollection<IMeasureAxle>();
        _axles.CollectionChanged += Axles_CollectionChanged;
        
        _framePoints = new ObservableCollection<IMeasureFramePoint>();
        _frameData = null;

        _framePoints.CollectionChanged += FramePoints_CollectionChanged;

        SaveCommand = new AsyncCommand(OnSave);
        LoadCommand = new SimpleCommand(OnLoad);
    }

    ~MeasureFrame()
    {
        if (_axles != null)
        {
            _axles.CollectionChanged -= Axles_CollectionChanged;
        }

        if (_currentAxle != null)
        {
            _currentAxle.PropertyChanged -= CurrentAxle_PropertyChanged;
        }
    }
        
    
    private void FramePoints_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(FramePoints));
    }

    private void Axles_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        OnPropertyChanged(nameof(Axles));
    }
    
    private async void OnLoad()
    {
        await LoadAsync();
    }

    public async Task LoadAsync()
    {
        var db = Global.DbHandler;
        var axles = Global.PluginHost.DataLayer.Axles.FindAxles(_frame.FrameId);
        // A frame without axle records gets one per criteria axle, numbered from 1 in criteria
        // order. Each takes its type and driven flag from the criteria, and the other values are
        // left as NoValue.
        if (axles.Length == 0)
        {            
            var axleNumber = 1;
            foreach (CriteriaAxle criteriaAxle in Criteria.Axles)
            {
                Global.PluginHost.DataLayer.Axles.Add(_frame.FrameId, axleNumber++, 
                    (int)criteriaAxle.AxleType, db.NoValue, db.NoValue,
                    db.NoValue, db.NoValue, db.NoValue, (int)db.NoValue, 
                    (int)db.NoValue, db.NoValue, db.NoValue, db.NoValue,
                    db.NoValue, criteriaAxle.Driven, db.NoValue, db.NoValue);
            }

            axles = Global.PluginHost.DataLayer.Axles.FindAxles(_frame.FrameId);
        }
        
        // Find referance axle.
        var refAxleNumber = _frame.ReferenceAxleNumber;
        // A stored number below 1 means no reference axle. Every TagDriveFree axle is first marked
        // driven and updated, then the lowest-numbered driven axle becomes the reference and is
        // saved on the frame. For axles 1 to 3 with 2 and 3 driven the reference is 2; with none
        // driven it is -1.
        if (refAxleNumber < 1)
        {
            // Correct root cause where driven axel was not set.
            axles.Where(x => x.AxleType == (int)AxleTypes.TagDriveFree).ToList().ForEach(x =>
            {
                x.Driven = true; 
                Global.PluginHost.DataLayer.Axles.Update(x);
            });
            
            refAxleNumber = axles.Where(x => x.Driven).OrderBy(x => x.AxleNumber).FirstOrDefault()?.AxleNumber ?? -1;
            _frame.ReferenceAxleNumber = refAxleNumber;
            Global.PluginHost.DataLayer.Frames.Update(_frame);
        }
        
        
        // Records and criteria are paired by position, so Criteria.Axles needs at least as many
        // entries as there are axle records. Each axle is added to the list before it loads its
        // wheels.
        _axles.Clear();
        var axleIndex = 0;
        foreach (var axle in axles)
        {
            var measureAxle = new MeasureAxle(axle, Criteria.Axles[axleIndex++], this)
            {
                ReferenceAxle = refAxleNumber == axle.AxleNumber
            };
            
            Axles.Add(measureAxle);
            await measureAxle.LoadAsync();
        }
        
        
        _framePoints.Clear();
        var framePoints = Global.PluginHost.DataLayer.FramePoints.FindByFrame(_frame.FrameId);
        var hasFrameDataExtra1 = false;
        var hasFrameDataExtra2 = false;
        // Point numbers 10 and 11 carry the extra frame data in their angle, distance and scale
        // fields. Both must be present, or the model is set back to null; every point, including
        // these two, still goes into the list.
        _frameData = new FrameDataModel();
        foreach (var framePoint in framePoints)
        {
            var measureFramePoint = new MeasureFramePoint(framePoint);

            switch (framePoint.PointNumber)
            {
                case 10:
                    _frameData.LeftToe = measureFramePoint.Angle;
                    _frameData.RightToe = measureFramePoint.Distance;
                    _frameData.BetaDiff = measureFramePoint.ScaleValue;
                    hasFrameDataExtra1 = true;
                    break;
                
                case 11:
                    _frameData.RearTilt = measureFramePoint.Angle;
                    _frameData.AverageRearDistance = measureFramePoint.Distance;
                    _frameData.Length = measureFramePoint.ScaleValue;
                    hasFrameDataExtra2 = true;
                    break;
            }
            
            _framePoints.Add(measureFramePoint);
            
            measureFramePoint.Load();
        }

        if (!hasFrameDataExtra1 || !hasFrameDataExtra2)
        {
            _frameData = null;
        }

        _changed = false;
    }

    private async void OnSave()
    {
        await SaveAsync(true);
    }
    
    /// <summary>
    /// With propagate, each axle is saved with propagate true, so its wheels are saved as well.
    /// After that, every point in the list is saved, including those that FramePoints hides.
    /// </summary>
    public async Task SaveAsync(bool propagate)
    {
        // Do save
        if (_changed)
        {
            Global.CommandService.OrderSubject.SaveFrame(_frame);
            MeasureOrder.UpdateOrderDetail();
        }
        _changed = false;
        
        // Do propagate save
        if (propagate)
        {
            foreach (IMeasureAxle measureAxle in Axles)
            {
                await measureAxle.SaveAsync(true);
            }

            foreach (var framePoint in _framePoints)
            {
                framePoint.Save();
            }
        }
    }
    

    /// <summary>
    /// Returns one past the highest group in use, or 0 for an empty list; with groups 0, 0 and 2 it
    /// returns 3.
    /// </summary>
    public int NextFramePointGroup()
    {
        if (_framePoints.Count == 0)
        {
            return 0;
        }        
        return _framePoints.Max(x => x.PointGroup) + 1;
    }

    /// <summary>
    /// Rejects a second point with the same group and orientation. Otherwise it inserts the row,
    /// reads it back by the returned id, loads it and appends it, so the list holds the values as
    /// stored.
    /// </summary>
    public IMeasureFramePoint AddFramePoint(
        int pointGroupId, AngleOrientation angleOrientation,
        double angle, double distance, double scaleValue)
    {
        if (_framePoints.Any(x => x.PointGroup == pointGroupId && x.AngleOrientation == angleOrientation))
        {
            throw new InvalidOperationException("A point with the same group and id already exists.");
        }

        var pointId = Global.PluginHost.DataLayer.FramePoints.Add(_frame.FrameId, angle,
                                                                  pointGroupId, MeasureFramePoint.GetPointNumberFromAngleOrientation(angleOrientation), 
                                                                  distance, scaleValue);
        MeasureFramePoint framePoint = new(Global.PluginHost.DataLayer.FramePoints.Find(pointId));
        
        framePoint.Load();
        _framePoints.Add(framePoint);
        return framePoint;
    }

    /// <summary>
    /// Group 0 holds the reference points, which cannot be removed. Points are matched by PointId,
    /// and the row is deleted before the list entry; an id that is not in the list leaves
    /// everything unchanged.
    /// </summary>
    public void RemoveFramePoint(IMeasureFramePoint framePointToRemove)
    {
        if (framePointToRemove.PointGroup == 0)
        {
            throw new InvalidOperationException("Cannot remove reference point");
        }
        
        for (var i = 0; i < _framePoints.Count; i++)
        {
            var framePoint = _framePoints[i];
            if (framePoint.PointId == framePointToRemove.PointId) 
            {                
                Global.PluginHost.DataLayer.FramePoints.Delete(framePoint.PointId);
                _framePoints.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Deletes every point of the frame in the store, group 0 included. It then empties the list
    /// one item at a time, raising a FramePoints change for each removal, and drops the frame data.
    /// </summary>
    public void ClearFramePoints()
    {
        Global.PluginHost.DataLayer.FramePoints.DeleteAllByFrame(_frame.FrameId);
        while (_framePoints.Count != 0)
        {
            _framePoints.RemoveAt(0);
        }

        _frameData = null;
    }
    
    #region Frame plane

    public double ScaleDist
    {
        get => Global.DbHandler.SafeGetValue(_frame.ScaleDist);
        set
        {
            _frame.ScaleDist = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    /// <summary>
    /// Any stored integer is cast to FrameType without a check.
    /// </summary>
    public FrameType Type
    {
        get => (FrameType)_frame.FrameType;
        set
        {
            _frame.FrameType = (int)value;
            _changed = true;
        }
    }

    public AdjustmentType Adjustment
    {
        get => (AdjustmentType)_frame.Adjustment;
        set
        {
            _frame.Adjustment = (int)value;
            _changed = true;
        }
    }

    #endregion

    #region Local

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Frame-level value that MeasureAxle.Parallelism reads when relative reference is off, and
    /// that it writes on every set.
    /// </summary>
    public double Parallelism
    {
        get => Global.DbHandler.SafeGetValue(_frame.Parallelism);
        set
        {
            _frame.Parallelism = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    /// <summary>
    /// The stored value is read through SafeGetValue and cast to int, while the setter stores the
    /// given int directly.
    /// </summary>
    public int ReferenceAxleNumber
    {
        get => (int)Global.DbHandler.SafeGetValue(_frame.ReferenceAxleNumber);
        set
        {
            _frame.ReferenceAxleNumber = value;
            _changed = true;
        }
    }
    
    public int TwistRight
    {
        get => (int)Global.DbHandler.SafeGetValue(_frame.TwistRight);
        set
        {
            _frame.TwistRight = value;
            _changed = true;
        }
    }
    
    #endregion


    /// <summary>
    /// Returns the out-of-square value of the first axle flagged as reference, or NaN when no axle
    /// carries the flag.
    /// </summary>
    public double RefOutOfSquare
    {
        get
        {
            var axles = Axles.Where(x => x.ReferenceAxle);

            if(axles.Any())
            {
                return axles.First().OutOfSquare;
            }

            return double.NaN;
        }
    }
}
