/*
 * Wraps a Vehicle record together with its "before" and "after" frame lists for the current order
 * detail. LoadAsync fetches the frames for both states and creates blank frame records from the
 * criteria when none exist. It copies pending reference axle numbers from the command service's
 * temporary list into those records, then builds and loads a MeasureFrame for each record, paired
 * with the criteria frame at the same position. Collection changes and changes in the current
 * frames are raised again as changes of the owning property. SaveAsync writes the vehicle and the
 * version stamp, then optionally every before frame and every after frame.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.MVVMBase;
using Frame = CALVENIA.HomeBase.cs.Frame;


namespace CALVENIA.CamAligner.Persistence.Measure
{
  public class MeasureVehicle : IMeasureVehicle, INotifyPropertyChanged
  {
    private readonly Vehicle _vehicle;
    /// <summary>
    /// Captured at the start of LoadAsync, so the frames belong to the order detail that was
    /// current at that moment.
    /// </summary>
    private int _orderDetailId;

    private readonly ObservableCollection<MeasureFrame> _framesBefore;
    private readonly ObservableCollection<MeasureFrame> _framesAfter;
    private IMeasureFrame _currentFrameBefore;
    private IMeasureFrame _currentFrameAfter;
    private ICriteriaVehicle _criteria;
    /// <summary>
    /// Starts as session data with no inclinometer message.
    /// </summary>
    private IVehicleSessionData _tempSessionData;


    public ICommand SaveCommand { get; }
    public ICommand LoadCommand { get; }

    public IList<MeasureFrame> FramesBefore => _framesBefore;

    public IList<MeasureFrame> FramesAfter => _framesAfter;

    public IMeasureFrame CurrentFrameBefore
    {
      get => _currentFrameBefore;
      set
      {
        // Same hand-over as MeasureOrder.Vehicle: the old frame is unhooked and the new one
        // hooked, so only the current frame drives notifications.
        if (_currentFrameBefore != null)
        {
          _currentFrameBefore.PropertyChanged -= CurrentFrameBefore_PropertyChanged;
        }
        _currentFrameBefore = value;
        _currentFrameBefore.PropertyChanged += CurrentFrameBefore_PropertyChanged;
        OnPropertyChanged();
      }
    }

    private void CurrentFrameBefore_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged(nameof(CurrentFrameBefore));

    }

    public IMeasureFrame CurrentFrameAfter
    {
      get => _currentFrameAfter;
      set
      {
        if (_currentFrameAfter != null)
        {
          _currentFrameAfter.PropertyChanged -= CurrentFrameAfter_PropertyChanged;
        }

        _currentFrameAfter = value;
        _currentFrameAfter.PropertyChanged += CurrentFrameAfter_PropertyChanged;
        OnPropertyChanged();
      }
    }

    private void CurrentFrameAfter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged(nameof(CurrentFrameAfter));
    }

    public ICriteriaVehicle Criteria
    {
      get => _criteria;
      set
      {
        _criteria = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// TwoAxleVehicle counts as a trailer here as well as Trailer.
    /// </summary>
    public bool IsTrailer
    {
      get
      {
        VehicleTypes testType = (VehicleTypes)_vehicle.VehicleType;
        return testType == VehicleTypes.Trailer ||
               testType == VehicleTypes.TwoAxleVehicle;
      }
    }

    public bool IsVan => _vehicle.VehicleType == (int)VehicleTypes.Van;

    private void Criteria_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged(nameof(Criteria));
    }

    public MeasureVehicle(Vehicle vehicle, ICriteriaVehicle criteriaVehicle)
    {
      Criteria = criteriaVehicle;
      _vehicle = vehicle;
      SaveCommand = new AsyncCommand(OnSave);
      LoadCommand = new AsyncCommand(OnLoad);
      _framesAfter = new ObservableCollection<MeasureFrame>();
      _framesBefore = new ObservableCollection<MeasureFrame>();
      _framesBefore.CollectionChanged += FramesBefore_CollectionChanged;
      _framesAfter.CollectionChanged += FramesAfter_CollectionChanged;

      _tempSessionData = new VehicleSessionData(null);
    }

    /// <summary>
    /// The finalizer detaches this object's handlers from both collections and from both current
    /// frames.
    /// </summary>
    ~MeasureVehicle()
    {
      if (_framesBefore != null)
      {
        _framesBefore.CollectionChanged -= FramesBefore_CollectionChanged;
      }
      if (_framesAfter != null)
      {
        _framesAfter.CollectionChanged -= FramesAfter_CollectionChanged;
      }

      if (_currentFrameBefore != null)
      {
        _currentFrameBefore.PropertyChanged -= CurrentFrameBefore_PropertyChanged;
      }

      if (_currentFrameAfter != null)
      {
        _currentFrameAfter.PropertyChanged -= CurrentFrameAfter_PropertyChanged;
      }
    }

    private void FramesAfter_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      OnPropertyChanged(nameof(FramesAfter));
    }

    private void FramesBefore_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      OnPropertyChanged(nameof(FramesBefore));
    }

    private async void OnLoad() => await LoadAsync();

    /// <summary>
    /// Frames are loaded for the order detail that is current when this runs.
    /// </summary>
    public async Task LoadAsync()
    {
      _orderDetailId = Global.PluginHost.CurrentOrderDetailId;
      Frame[] framesBefore =
        Global.PluginHost.DataLayer.Frames.FindFrames(_orderDetailId, FrameState.Before);
      Frame[] framesAfter =
        Global.PluginHost.DataLayer.Frames.FindFrames(_orderDetailId, FrameState.After);


      // With no stored before frames, one record per criteria frame is added, numbered from 1 in
      // criteria order, with every measured field NoValue and both flags false. The records are
      // then read back so the array holds stored records; two criteria frames give frames 1 and 2.
      if (framesBefore.Length == 0)
      {
        int index = 1;
        foreach (CriteriaFrame cFrame in Criteria.Frames)
        {
          IDbHandler dbHandler = Global.DbHandler;
          Global.PluginHost.DataLayer.Frames.Add(_orderDetailId,
            FrameState.Before, index++, (int)Criteria.FrameType,
            dbHandler.NoValue, (int)dbHandler.NoValue,
            (int)dbHandler.NoValue, dbHandler.NoValue,
            (int)dbHandler.NoValue, (int)dbHandler.NoValue,
            (int)dbHandler.NoValue, (int)dbHandler.NoValue,
            (int)dbHandler.NoValue,(int)dbHandler.NoValue, false, false);
        }

        framesBefore = Global.PluginHost.DataLayer.Frames.FindFrames(_orderDetailId,
          FrameState.Before);
      }

      // The after frames are checked and created independently, so one state can be created while
      // the other already exists.
      if (framesAfter.Length == 0)
      {
        int index = 1;
        foreach (CriteriaFrame cFrame in Criteria.Frames)
        {
          IDbHandler dbHandler = Global.DbHandler;
          Global.PluginHost.DataLayer.Frames.Add(_orderDetailId, FrameState.After,
            index++, (int)Criteria.FrameType,
            dbHandler.NoValue, (int)dbHandler.NoValue,
            (int)dbHandler.NoValue, dbHandler.NoValue,
            (int)dbHandler.NoValue, (int)dbHandler.NoValue,
            (int)dbHandler.NoValue, (int)dbHandler.NoValue,
            (int)dbHandler.NoValue, (int)dbHandler.NoValue, false, false);
        }

        framesAfter = Global.PluginHost.DataLayer.Frames.FindFrames(_orderDetailId,
          FrameState.After);
      }

      VehicleTypes vehicleType = (VehicleTypes)_vehicle.VehicleType;
      // The vehicle type decides how pending reference axles are applied: the listed single-frame
      // types use only entry 0, TwoAxleVehicle matches entries by frame number, and any other type
      // skips this step.
      switch (vehicleType)
      {
        case VehicleTypes.Unknown:
        case VehicleTypes.Car:
        case VehicleTypes.Van:
        case VehicleTypes.Trailer:
          // The copy happens only when before frame 0 has no reference axle yet and the first
          // pending entry is set. The value goes to both before and after frame 0, both are saved,
          // and the entry is reset to NoValue so it is applied only once.
          if (framesBefore[0].ReferenceAxleNumber == (int)Global.DbHandler.NoValue &&
              Global.CommandService.OrderSubject.TempRefAxle.Count > 0 &&
              Global.CommandService.OrderSubject.TempRefAxle[0] != (int)Global.DbHandler.NoValue)
          {
            var frameAfter = framesAfter[0];
            frameAfter.ReferenceAxleNumber = framesBefore[0].ReferenceAxleNumber =
              Global.CommandService.OrderSubject.TempRefAxle[0];
            Global.PluginHost.DataLayer.Frames.Update(framesAfter[0]);
            Global.PluginHost.DataLayer.Frames.Update(framesBefore[0]);
            Global.CommandService.OrderSubject.TempRefAxle[0] = (int)Global.DbHandler.NoValue;
          }
         
          break;
        case VehicleTypes.TwoAxleVehicle:
          // FrameNumber is 1-based, so frame 2 reads TempRefAxle[1] and writes framesBefore[1] and
          // framesAfter[1]; the Count >= FrameNumber test keeps the list index in range.
          foreach (Frame frame in framesBefore)
          {
            if (frame.ReferenceAxleNumber == (int)Global.DbHandler.NoValue &&
                Global.CommandService.OrderSubject.TempRefAxle.Count >= frame.FrameNumber &&
                Global.CommandService.OrderSubject.TempRefAxle[frame.FrameNumber-1] != (int)Global.DbHandler.NoValue)
            {
              framesAfter[frame.FrameNumber - 1].ReferenceAxleNumber =
                framesBefore[frame.FrameNumber - 1].ReferenceAxleNumber =
                  Global.CommandService.OrderSubject.TempRefAxle[frame.FrameNumber-1];
              Global.PluginHost.DataLayer.Frames.Update(framesAfter[frame.FrameNumber - 1]);
              Global.PluginHost.DataLayer.Frames.Update(framesBefore[frame.FrameNumber - 1]);
              Global.CommandService.OrderSubject.TempRefAxle[frame.FrameNumber - 1] = (int)Global.DbHandler.NoValue;
            }
          }
          break;
      }

      // Clearing and adding raise collection changes, which surface as FramesBefore notifications.
      // Each record takes the criteria frame at its position, so Criteria.Frames needs at least as
      // many entries as there are records, or the index throws.
      _framesBefore.Clear();
      int x = 0;
      foreach (Frame f in framesBefore)
      {
        var m = new MeasureFrame(f, Criteria.Frames[x++]);

        FramesBefore.Add(m);
        // Each frame is added to the list before it loads, and the frames load one after another,
        // not in parallel.
        await m.LoadAsync();
      }

      _framesAfter.Clear();
      x = 0;
      foreach (Frame f in framesAfter)
      {
        var m = new MeasureFrame(f, Criteria.Frames[x++]);

        FramesAfter.Add(m);
        await m.LoadAsync();
      }

    }



    private async void OnSave() => await SaveAsync(true);

    /// <summary>
    /// With propagate false only the vehicle and the version stamp are written. Otherwise every
    /// before frame and then every after frame is saved in sequence, each cascading further.
    /// </summary>
    public async Task SaveAsync(bool propagate)
    {
      Global.PluginHost.DataLayer.Vehicles.Update(_vehicle);
      MeasureOrder.UpdateOrderDetail();
      if (!propagate) return;
      foreach (MeasureFrame mf in FramesBefore)
      {
        await mf.SaveAsync(true);
      }

      foreach (MeasureFrame mf in FramesAfter)
      {
        await mf.SaveAsync(true);
      }
    }

    public string VIN => _vehicle.VIN;
    public bool RightHandDrive => _vehicle.RightHandDrive;
    public string Manufacturer => _vehicle.Manufacturer;
    public string Model => _vehicle.Model;
    public string RegNumber => _vehicle.RegNumber;

    /// <summary>
    /// Replacing the session data raises a change of TempSessionData.
    /// </summary>
    public IVehicleSessionData TempSessionData
    {
      get => _tempSessionData;
      set
      {
        _tempSessionData = value;
        OnPropertyChanged(nameof(TempSessionData));
      }
    }


    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
