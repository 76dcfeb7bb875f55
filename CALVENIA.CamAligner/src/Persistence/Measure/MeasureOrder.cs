/*
 * Wraps the current order and order detail records from the plugin host's data layer for data
 * binding, and builds a MeasureVehicle for the order's vehicle. LoadAsync reads both records by
 * the host's current ids, wraps the vehicle, then loads its frames. The order-backed properties
 * and saving depend on that load having run. SaveAsync writes the order and stamps the program
 * version on the current order detail, and can cascade the save to the vehicle and from there to
 * its frames. Changes inside the vehicle are raised again as a change of Vehicle.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.MVVMBase;
using CamAlignerRunMode = CALVENIA.CamAligner.Global.RunMode;


namespace CALVENIA.CamAligner.Persistence.Measure
{
  public class MeasureOrder : IMeasureOrder, INotifyPropertyChanged
  {
    /// <summary>
    /// Null until LoadAsync runs; Comments, OrderState, Milage and SaveAsync dereference it, and
    /// ReferenceType and SinglesidedSteerbox do the same with _orderDetail.
    /// </summary>
    private Order _order;
    private OrderDetail _orderDetail;
    private IMeasureVehicle _vehicle;
    private ICriteriaOrder _criteria;


    public ICommand SaveCommand { get; }
    public ICommand LoadCommand { get; }


    public IMeasureVehicle Vehicle
    {
      get => _vehicle;
      set
      {
        // Unhooks the previous vehicle so that its later changes no longer reach this order's
        // listeners.
        if (_vehicle != null)
        {
          _vehicle.PropertyChanged -= Vehicle_PropertyChanged;
        }
        _vehicle = value;
        _vehicle.PropertyChanged += Vehicle_PropertyChanged;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Any inner change is raised again as a change of Vehicle, so bindings on paths through
    /// Vehicle refresh; the inner property name is dropped.
    /// </summary>
    private void Vehicle_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged(nameof(Vehicle));
    }

    public ICriteriaOrder Criteria
    {
      get => _criteria;
      set
      {
        _criteria = value;
        OnPropertyChanged();
      }
    }

    private void Criteria_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnPropertyChanged(nameof(Criteria));
    }

    public MeasureOrder(ICriteriaOrder criteriaOrder)
    {
      Criteria = criteriaOrder;

      SaveCommand = new AsyncCommand(OnSave);
      LoadCommand = new SimpleCommand(OnLoad);
    }


    private async void OnSave() => await SaveAsync(true);

    /// <summary>
    /// With propagate true the order of writes is: order, order detail version, then
    /// vehicle.SaveAsync(true), which saves every frame in turn.
    /// </summary>
    public async Task SaveAsync(bool propagate)
    {
      Global.PluginHost.DataLayer.Orders.Update(_order);
      UpdateOrderDetail();
      if (propagate)
      {
        await Vehicle.SaveAsync(true);
      }
    }

    /// <summary>
    /// Static, and also called from MeasureVehicle.SaveAsync. It looks the detail up by the host's
    /// current id rather than using _orderDetail, and returns without writing when no record is
    /// found.
    /// </summary>
    public static void UpdateOrderDetail()
    {
      int id = Global.PluginHost.CurrentOrderDetailId;
      OrderDetail oDetail = Global.PluginHost.DataLayer.OrderDetails.Find(id);
      if (oDetail == null) return;
      // GetEntryAssembly can return null, for example under a test host; the resulting
      // NullReferenceException is logged as a warning, echoed to the console in test run mode, and
      // the detail is not updated.
      try
      {
        FileVersionInfo version =
          FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
        oDetail.SoftwareVersion = version.FileVersion;
        Global.PluginHost.DataLayer.OrderDetails.Update(oDetail);
      }
      catch (NullReferenceException)
      {
        Global.Logger?.Warning("Could not read program version");
        if (Global.CurrentRunMode == CamAlignerRunMode.Test)
        {
          Console.WriteLine("Could not read program version");
        }
      }
    }


    private async void OnLoad()
    {
      // Any failure in LoadAsync, including the missing-vehicle exception, is logged as a warning
      // and not rethrown.
      try
      {
        await LoadAsync();
      }
      catch (Exception ex)
      {
        Global.Logger?.Warning("Could not load order: " + ex.Message);
      }
    }

    public async Task LoadAsync()
    {
      IOrders orders = Global.PluginHost.DataLayer.Orders;
      IOrderDetails orderDetails = Global.PluginHost.DataLayer.OrderDetails;
      // Both lookups use the ids that are current in the host at call time, so a later reload can
      // switch this object to another order.
      _order = orders.Find(Global.PluginHost.CurrentOrderId);
      _orderDetail = orderDetails.Find(Global.PluginHost.CurrentOrderDetailId);
      Vehicle vehicle =
        Global.PluginHost.DataLayer.Vehicles.Find(_order.VehicleId);

      if (vehicle != null)
      {
        // The new vehicle is paired with the vehicle part of the criteria; the setter hooks its
        // change events before its frames load.
        Vehicle = new MeasureVehicle(vehicle, Criteria.Vehicle);
      }
      else
      {
        throw new Exception("No vehicle found on current order!");
      }

      await Vehicle.LoadAsync();
    }




    public string Comments
    {
      get => _order.Comments;
      set
      {
        _order.Comments = value;
        OnPropertyChanged(nameof(Comments));
      }
    }

    public OrderStateTypes OrderState
    {
      // The record stores the state as an int, so it is cast in both directions.
      get => (OrderStateTypes)_order.OrderState;
      set
      {
        _order.OrderState = (int)value;
        OnPropertyChanged(nameof(OrderState));
      }
    }

    public int Milage
    {
      get => _order.Milage;
      set
      {
        _order.Milage = value;
        OnPropertyChanged(nameof(Milage));
      }
    }


    /// <summary>
    /// Read-only pass-throughs to the loaded order detail; they raise no change notifications.
    /// </summary>
    public ReferenceType ReferenceType => _orderDetail.ReferenceType;
    public bool SinglesidedSteerbox => _orderDetail.SinglesidedSteerbox;

    /// <summary>
    /// Get the reference axle that is the source of all comparisons on the axle.
    /// </summary>
    /// <returns>null if axlePredicate is never true, reference axle otherwise.</returns>
    public IMeasureAxle GetAlignReferenceAxleByPredicate(
      Predicate<IMeasureAxle> axlePredicate)
    {
      // The after frame's current axle is tested first, so when both axles match, the after axle
      // is returned.
      if (axlePredicate(Vehicle.CurrentFrameAfter.CurrentAxle))
      {
        return Vehicle.CurrentFrameAfter.CurrentAxle;
      }

      if (axlePredicate(Vehicle.CurrentFrameBefore.CurrentAxle))
      {
        return Vehicle.CurrentFrameBefore.CurrentAxle;
      }

      return null;
    }


    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged(
      [CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this,
        new PropertyChangedEventArgs(propertyName));
    }
  }
}
