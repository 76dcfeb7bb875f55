#region Using Directives
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using DatasetOrderSubject = CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;
using Orders = CALVENIA.HomeBase.ds.Orders;
using OrderDetails = CALVENIA.HomeBase.ds.OrderDetails;
using OrderDetailImages = CALVENIA.HomeBase.ds.OrderDetailImages;
using Wheels = CALVENIA.HomeBase.ds.Wheels;
#endregion

namespace CALVENIA.HomeBase.Data
{
  /// <summary>
  /// This is the class to standart data representation and the standard Data Layer
  /// </summary>
  public partial class OrderSubject : IOrderSubject, IDataLayer, IOrders, IEntity, IDisposable, IOrderDetails,
    IVehiclesCriteria, IEmployees, IFrames, IAxles, IWheels, ITires, ICustomers, IAxlesCriteria, ICountries,
    IFramesCriteria, IManufacturers, IModels, IVehicles, IWheelsCriteria, IFramePoints, IWorkTypes, ISystemTypes,
    IRegions, IUpdates, ISynchronizations, IHomeBaseData, IFrameMembers, IAdasMeasurements, IAdasTypes,
    IAdasMeasurementTypes, IAdasMeasurementValues
  {
    #region Methods
    #region Public

    #region FillByTableName

    /// <summary>
    /// Fills the dataset og the table name
    /// </summary>
    /// <param name="tableName">Name of the table to fill</param>
    /// <param name="clearDatsetTableBeforeMerge">True/False</param>
    public void FillByTableName(string tableName, bool clearDatsetTableBeforeMerge)
    {
      try
      {
        // Each table is filled into a temporary data set and then merged into _dsOrders, so the
        // views bound to _dsOrders only see the finished result.
        using (DatasetOrderSubject dataSetOfOrders = new DatasetOrderSubject())
        {
          // Hier die Daten für die Order laden
          switch (tableName)
          {
            case "Orders":
              using (Orders ds_Order = new Orders())
              {
                ds_Order.Fill(dataSetOfOrders);
              }
              break;

            case "OrderDetails":
              using (OrderDetails ds_OrderDetails = new OrderDetails())
              {
                ds_OrderDetails.Fill(dataSetOfOrders);
              }
              break;

            case "OrderDetailImages":
              using (OrderDetailImages ds_OrderDetailImage = new OrderDetailImages())
              {
                ds_OrderDetailImage.Fill(dataSetOfOrders);
              }
              break;

            case "Frames":
              using (ds.Frames ds_Frames = new ds.Frames())
              {
                ds_Frames.Fill(dataSetOfOrders);
              }
              break;

            case "Axles":
              using (ds.Axles ds_Axles = new ds.Axles())
              {
                ds_Axles.Fill(dataSetOfOrders);
              }
              break;

            case "Wheels":
              using (Wheels ds_Wheels = new Wheels())
              {
                ds_Wheels.Fill(dataSetOfOrders);
              }
              break;

            case "Tires":
              using (ds.Tires ds_Tires = new ds.Tires())
              {
                ds_Tires.Fill(dataSetOfOrders);
              }
              break;

            case "VehiclesCriteria":
              using (ds.VehiclesCriteria ds_VehicleCriteria = new ds.VehiclesCriteria())
              {
                ds_VehicleCriteria.Fill(dataSetOfOrders);
              }
              break;

            case "FramesCriteria":
              using (ds.FramesCriteria ds_FrameCriteria = new ds.FramesCriteria())
              {
                ds_FrameCriteria.Fill(dataSetOfOrders);
              }
              break;

            case "AxlesCriteria":
              using (ds.AxlesCriteria ds_AxlesCriteria = new ds.AxlesCriteria())
              {
                ds_AxlesCriteria.Fill(dataSetOfOrders);
              }
              break;

            case "WheelsCriteria":
              using (ds.WheelsCriteria ds_WheelsCriteria = new ds.WheelsCriteria())
              {
                ds_WheelsCriteria.Fill(dataSetOfOrders);
              }
              break;


            // Hier werden alle Tabellen geladen, welche wohl mit der Order nichts zu tun haben, aber benötigt werden
            case "Countries":
              using (ds.Countries ds_Countries = new ds.Countries())
              {

                ds_Countries.Fill(dataSetOfOrders);
              }
              break;

            case "Customers":
              using (ds.Customers ds_Customers = new ds.Customers(null))
              {

                ds_Customers.Fill(dataSetOfOrders);
              }
              break;

            case "Employees":
              using (ds.Employees ds_Employees = new ds.Employees(null))
              {

                ds_Employees.Fill(dataSetOfOrders);
              }
              break;

            case "FramePoints":
              using (ds.FramePoints ds_FramePoints = new ds.FramePoints())
              {
                ds_FramePoints.Fill(dataSetOfOrders);
              }
              break;


            case "Manufacturers":
              using (ds.Manufacturers ds_Manufacturers = new ds.Manufacturers())
              {
                ds_Manufacturers.Fill(dataSetOfOrders);
              }
              break;

            case "Models":
              using (ds.Models ds_Models = new ds.Models())
              {
                ds_Models.Fill(dataSetOfOrders);
              }
              break;

            case "Prioritys":
              using (ds.Prioritys ds_Prioritys = new ds.Prioritys())
              {
                ds_Prioritys.Fill(dataSetOfOrders);
              }
              break;

            case "Regions":
              using (ds.Regions ds_Regions = new ds.Regions())
              {
                ds_Regions.Fill(dataSetOfOrders);
              }
              break;

            case "Synchronizations":
              using (ds.Synchronizations ds_Synchronizations = new ds.Synchronizations())
              {
                ds_Synchronizations.Fill(dataSetOfOrders);
              }
              break;

            case "SystemTypes":
              using (ds.SystemTypes ds_SystemTypes = new ds.SystemTypes())
              {
                ds_SystemTypes.Fill(dataSetOfOrders);
              }
              break;

            case "Updates":
              using (ds.Updates ds_Updates = new ds.Updates())
              {
                ds_Updates.Fill(dataSetOfOrders);
              }
              break;

            case "Vehicles":
              using (ds.Vehicles ds_Vehicle = new ds.Vehicles())
              {
                ds_Vehicle.Fill(dataSetOfOrders);
              }
              break;

            case "WorkTypes":
              using (ds.WorkTypes ds_WorkTypes = new ds.WorkTypes())
              {
                ds_WorkTypes.Fill(dataSetOfOrders);
              }
              break;

            case "AdasMeasurements":
              using (ds.AdasMeasurements ds_AdasMeasurements = new ds.AdasMeasurements())
              {
                ds_AdasMeasurements.Fill(dataSetOfOrders);
              }
              break;

            case "AdasMeasurementValues":
              using (ds.AdasMeasurementValues ds_AdasMeasurementValues = new ds.AdasMeasurementValues())
              {
                ds_AdasMeasurementValues.Fill(dataSetOfOrders);
              }
              // A name that matches no case fills nothing, so the merge below adds no rows.
              break;
          }

          // Falls eben der Parameter für das bereinigen der Table bevor das merge getroffen wird
          if (clearDatsetTableBeforeMerge)
            _dsOrders.Tables[tableName].Clear();

          // Existierende Tabelle mergen
          _dsOrders.Merge(dataSetOfOrders, false);
        }
      }
      catch (Exception ex)
      {
        // Exceptions are passed to HandleException and not rethrown, so callers cannot tell
        // whether the fill succeeded.
        HandleException(ex);
      }
    }

    #endregion
    
    /// <summary>
    /// Updates the "Widerverwendbar" tables of the hole dataset
    /// </summary>
    /// <param name="doClear">True: First clear every data</param>
    /// <param name="fireEvents">True: Update the views</param>
    public void UpdateAllTablesInDataSet(bool doClear, bool fireEvents)
    {
      // Current Order ID
      int curID = _currentOrderId;

      try
      {
        using (DatasetOrderSubject dataSetOfOrders = new DatasetOrderSubject())
        {
          // Datasets für die Order
          using (ds.Axles ds_Axles = new ds.Axles())
          using (ds.AxlesCriteria ds_AxlesCriteria = new ds.AxlesCriteria())
          using (ds.Orders ds_Order = new ds.Orders())
          using (ds.OrderDetails ds_OrderDetails = new ds.OrderDetails())
          using (ds.Frames ds_Frames = new ds.Frames())
          using (ds.Wheels ds_Wheels = new ds.Wheels())
          using (ds.Tires ds_Tires = new ds.Tires())
          using (ds.Updates ds_Updates = new ds.Updates())
          using (ds.Countries ds_Countries = new ds.Countries())
          using (ds.Prioritys ds_Prioritys = new ds.Prioritys())
          using (ds.Regions ds_Regions = new ds.Regions())
          using (ds.Manufacturers ds_Manufacturers = new ds.Manufacturers())
          using (ds.Models ds_Models = new ds.Models())
          using (ds.WorkTypes ds_WorkTypes = new ds.WorkTypes())
          using (ds.SystemTypes ds_SystemTypes = new ds.SystemTypes())

          using (ds.Employees ds_Employees = new ds.Employees(null))
          using (ds.Customers ds_Customers = new ds.Customers(null))
          using (ds.Vehicles ds_Vehicle = new ds.Vehicles())
          using (ds.VehiclesCriteria ds_VehicleCriteria = new ds.VehiclesCriteria())
          using (ds.FramesCriteria ds_FrameCriteria = new ds.FramesCriteria())
          using (ds.WheelsCriteria ds_WheelsCriteria = new ds.WheelsCriteria())
          using (ds.Synchronizations ds_Synchronizations = new ds.Synchronizations())
          using (ds.FramePoints ds_FramePoints = new ds.FramePoints())
          using (ds.AdasMeasurements ds_AdasMeasurements = new ds.AdasMeasurements())
          using (ds.AdasMeasurementValues ds_AdasMeasurementValues = new ds.AdasMeasurementValues())
          {
            // Hier die Daten für die Order laden
            ds_Order.Fill(dataSetOfOrders);
            ds_OrderDetails.Fill(dataSetOfOrders);
            ds_Frames.Fill(dataSetOfOrders);
            ds_FramePoints.Fill(dataSetOfOrders);
            ds_Axles.Fill(dataSetOfOrders);
            ds_Wheels.Fill(dataSetOfOrders);
            ds_Tires.Fill(dataSetOfOrders);
            ds_Updates.Fill(dataSetOfOrders);
            ds_Prioritys.Fill(dataSetOfOrders);
            ds_Countries.Fill(dataSetOfOrders);
            ds_Regions.Fill(dataSetOfOrders);
            ds_Manufacturers.Fill(dataSetOfOrders);
            ds_Models.Fill(dataSetOfOrders);
            ds_WorkTypes.Fill(dataSetOfOrders);
            ds_SystemTypes.Fill(dataSetOfOrders);

            // Hier werden alle Tabellen geladen, welche wohl mit der Order nichts zu tun haben, aber benötigt werden
            ds_Employees.Fill(dataSetOfOrders);
            ds_Customers.Fill(dataSetOfOrders);
            ds_Vehicle.Fill(dataSetOfOrders);
            ds_VehicleCriteria.Fill(dataSetOfOrders);
            ds_FrameCriteria.Fill(dataSetOfOrders);
            ds_AxlesCriteria.Fill(dataSetOfOrders);
            ds_WheelsCriteria.Fill(dataSetOfOrders);
            ds_Synchronizations.Fill(dataSetOfOrders);
            ds_AdasMeasurements.Fill(dataSetOfOrders);
            ds_AdasMeasurementValues.Fill(dataSetOfOrders);

            // Falls eben des Parameter für das bereinigen bevor das merge getroffen wird
            if (doClear)
              _dsOrders.Clear();

            // Existierende Tabelle mergen
            _dsOrders.Merge(dataSetOfOrders);
          }
        }
      }
      catch (Exception ex)
      {
        // A failed load is handled here without leaving the method, so the selection reset and the
        // events below still run.
        HandleException(ex);
      }

      // Current Items auf NULL setzen
      _currentCustomerItem = null;
      _currentCustomerItem = null;
      _currentVehicleItem = null;
      _currentEmployeeItem = null;
      _currentVehiclesCriteriaItem = null;
      _currentManufacturerItem = null;
      _currentModelsItem = null;
      _currentOrderItem = null;
      _currentOrderDetailItem = null;

      // Die letzte Id noch rein legen
      CurrentOrderId = curID;

      // Falls Ereignissen aufgerufen werden sollen, die Ereignisse Feuern
      if (fireEvents)
      {
        // Events fire only after the selection is restored, so handlers see the reloaded data with
        // the previous order selected.
        FireOnOrderDataChanged(this, EventArgs.Empty);
        FireOnOrderDetailsDataChanged(this, EventArgs.Empty);
        FireOnEmployeesDataChanged(this, EventArgs.Empty);
        FireOnCustomersDataChanged(this, EventArgs.Empty);
        FireOnVehiclesDataChanged(this, EventArgs.Empty);
        FireOnManufacturersDataChanged(this, EventArgs.Empty);
        FireOnModelsDataChange(this, EventArgs.Empty);
        FireOnVehiclesCriteriaDataChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Updates the DataBase to the given Version
    /// </summary>
    public bool UpdateDataBase(double version)
    {
      using (ds.Common ds_Common = new ds.Common())
      {
        // The Common instance is disposed when the result returns.
        return ds_Common.UpdateDataBase(version);
      }
    }

    /// <summary>
    /// Returns the internal DataSet to the HomeBase Interfaces.
    /// </summary>
    DataSet IHomeBaseData.InternalOrderDataSet
    {
      get
      {
        return _dsOrders;
      }
    }

    /// <summary>
    /// Returns a reference to this DataClass
    /// </summary>
    public IHomeBaseData HomeBaseData
    {
      get
      {
        return this;
      }
    }

    public bool UserIsActiv
    {
      get
      {
        return _userIsActiv;
      }
      set
      {
        // Assigning the same value raises no event. The same rule applies to the other Selected
        // setters below.
        if (_userIsActiv == value)
          return;

        _userIsActiv = value;

        FireOnUserStatusChanged(this, EventArgs.Empty);
      }
    }

    public int SelectedCustomer
    {
      get
      {
        return _selectedCustomer;
      }
      set
      {
        if (_selectedCustomer == value)
          return;

        _selectedCustomer = value;

        FireSelectedCustomerChanged(this, EventArgs.Empty);
      }
    }

    public int SelectedEmployee
    {
      get
      {
        return _selectedEmployee;
      }
      set
      {
        if (_selectedEmployee == value)
          return;

        _selectedEmployee = value;

        FireSelectedEmployeeChanged(this, EventArgs.Empty);
      }
    }

    public string SelectedModel
    {
      get
      {
        return _selectedModel;
      }
      set
      {
        if (_selectedModel == value)
          return;

        _selectedModel = value;

        FireSelectedModelChanged(this, EventArgs.Empty);
      }
    }

    public string SelectedManufacturer
    {
      get
      {
        return _selectedManufacturer;
      }
      set
      {
        if (_selectedManufacturer == value)
          return;

        _selectedManufacturer = value;

        FireSelectedManufacturerChanged(this, EventArgs.Empty);
      }
    }

    public VehicleTypes SelectedVehicleType
    {
      get
      {
        return _selectedVehicleType;
      }
      set
      {
        if (_selectedVehicleType == value)
          return;

        _selectedVehicleType = value;

        FireSelectedVehicleTypeChanged(this, EventArgs.Empty);
      }
    }

    public ReferenceType SelectedReferenceType
    {
      // An auto property: setting it raises no change event, unlike the other Selected properties.
      get;
      set;
    }

    public bool AutoScreenSwitchEnable
    {
      get { return _autoScreenSwitchEnable; }
      set { _autoScreenSwitchEnable = value; }
    }

    public bool SelectedRightHandSteering
    {
      get
      {
        return _selectedRightHandSteering;
      }
      set
      {
        if (_selectedRightHandSteering == value)
          return;

        _selectedRightHandSteering = value;

        FireSelectedSteeringChanged(this, EventArgs.Empty);
      }
    }

    public int SelectedVehicle
    {
      get
      {
        return _selectedVehicle;
      }
      set
      {
        if (_selectedVehicle == value)
          return;

        _selectedVehicle = value;

        FireSelectedVehicleChanged(this, EventArgs.Empty);
      }
    }

    public int SelectedVehicleCriteria
    {
      get
      {
        return _selectedVehicleCriteria;
      }
      set
      {
        if (_selectedVehicleCriteria == value)
          return;

        _selectedVehicleCriteria = value;

        FireSelectedVehicleCriteriaChanged(this, EventArgs.Empty);
      }
    }
    /// <summary>
    /// The Employee currently loggedIn
    /// </summary>
    public Employee CurrentLoggedInEmployee { get; set; }

    /// <summary>
    /// Sets the Frame and Axle numbers
    /// Updates the internal Axle and Frame Criterias
    /// Fires the correct Event
    /// </summary>
    /// <param name="frame"></param>
    /// <param name="axle"></param>
    public void SetFrameAndAxleFromHomeBase(int frame, int axle)
    {
      // If neither number changes, nothing is recomputed and no event fires.
      if (_currentFrameNumber == frame && _currentAxleNumber == axle)
      {
        return;
      }

      _currentFrameNumber = frame;
      _currentAxleNumber = axle;

      // The criteria are recomputed before the event, so handlers read the criteria for the new
      // frame and axle.
      SetCurrentAxleCriteriaAndFrameCriteria();

      FireOnFrameOrAxleChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Sets the Frame and Axle numbers
    /// and executes the axle list update command
    /// </summary>
    /// <param name="frame"></param>
    /// <param name="axle"></param>
    public void SetFrameAndAxle(int frame, int axle)
    {
      if (_currentFrameNumber == frame && _currentAxleNumber == axle)
      {
        return;
      }

      _currentFrameNumber = frame;
      _currentAxleNumber = axle;

      // Unlike SetFrameAndAxleFromHomeBase, this does not recompute the criteria or fire
      // OnFrameOrAxleChanged. It only runs the axle list update command.
      ServiceManager.Services.Service<ICommandService>().Execute("Do.AxleListUpdate");
    }

    /// <summary>
    /// Gets the current Axle being worked on in homebase
    /// </summary>
    public int CurrentAxleNumber
    {
      get
      {
        return _currentAxleNumber;
      }
    }

    /// <summary>
    /// Gets the current Frame being worked on in homebase
    /// </summary>
    public int CurrentFrameNumber
    {
      get
      {
        return _currentFrameNumber;
      }
    }

    /// <summary>
    /// Sets the current axleCriteria and frameCriteria
    /// </summary>
    private void SetCurrentAxleCriteriaAndFrameCriteria()
    {
      //No Selected OrderDetail information, just return
      if (_orderDetail is null)
        return;

      //Find the Current Veicle Criteria information being worked on
      _vehicleCriteria = VehiclesCriteria.Find(_orderDetail.VehicleCriteriaId);

      if (_vehicleCriteria is null)
        return;

      //Find the current Frame Criteria information being worked on
      _frameCriterias = FramesCriteria.FindByVehicle(_vehicleCriteria.VehicleCriteriaId);

      if (_frameCriterias is null)
        return;

      //Find the Current Frame Criteria information based on current frame number
      foreach (var fc in _frameCriterias)
      {
        if (fc.FrameNumber == _currentFrameNumber)
          _frameCriteria = fc;
      }

      //Find the find the current axle criteria information being worked on and
      //the Wheel Criteria
      if (_frameCriteria is null)
        return;

      _axleCriterias = AxlesCriteria.FindByFrame(_frameCriteria.FrameCriteriaId);

      // The same rule applies to axles: the last match is taken, and an earlier _axleCriteria
      // stays if nothing matches.
      foreach (var ac in _axleCriterias)
      {
        if (ac.AxleNumber == _currentAxleNumber)
          _axleCriteria = ac;
      }

      // Wheel criteria are only looked up once an axle criteria is known. Otherwise
      // _wheelCriterias is left as it was.
      if (!(_axleCriteria is null))
        _wheelCriterias = WheelsCriteria.FindByAxleCriteria(_axleCriteria.AxleCriteriaId);
    }

    /// <summary>
    /// Gets the current Axle Criteria based on the
    /// current Order, OrderDetail, frame
    /// </summary>
    AxleCriteria IDataLayer.CurrentAxleCriteria
    {
      get
      {
        // The criteria are computed lazily on first read. They stay null while there is no order
        // detail or no matching vehicle, frame or axle criteria.
        if (_axleCriteria is null)
          SetCurrentAxleCriteriaAndFrameCriteria();

        return _axleCriteria;
      }
    }

    /// <summary>
    /// Gets the current frame criteria based on the current frame
    /// number
    /// </summary>
    FrameCriteria IDataLayer.CurrentFrameCriteria
    {
      get
      {
        // This uses the same lazy lookup as CurrentAxleCriteria. One call fills both the frame and
        // the axle criteria.
        if (_frameCriteria is null)
          SetCurrentAxleCriteriaAndFrameCriteria();

        return _frameCriteria;
      }
    }

    /// <summary>
    /// Returns the parent control
    /// </summary>
    public Control Parent { get; set; }

    #region Orders - Positioning

    /// <summary>
    /// Gets the current internal Order View
    /// </summary>
    public DataView CurrentOrderView
    {
      get { return _currentOrderView; }
    }

    /// <summary>
    /// Gets/Sets the current Order-Item by a new or exisitng DataRowView
    /// </summary>
    public DataRowView CurrentOrderItem
    {
      get
      {
        return _currentOrderItem;
      }
      set
      {
        _currentOrderItem = value;

        // Setzt die Order
        if (_currentOrderItem != null)
        {
          // Falls sich die Orderid ändert, werden
          // Achs- und Rahmennummer zurückgesetzt
          if (_currentOrderId != (int)_currentOrderItem["OrderId"])
          {
            _currentAxleNumber = -1;
            _currentFrameNumber = -1;
          }

          _currentOrderId = (int)_currentOrderItem["OrderId"];

          // _order is refreshed only for a non-null item. With a null item it keeps the previous
          // order while the id becomes -1.
          _order = Orders.Find(_currentOrderId);

        }
        // Existiert keine Order-View Eintrag, wird die ID gleich auf -1 gesetzt
        else
        {
          // -1 stands for "no order selected". The CurrentOrderId getter returns -1 in this case
          // too.
          _currentOrderId = -1;
        }

        // OrderDetails-View preparieren
        PrepareCurrentOrderDetailView();

        // This event fires on every assignment, even when the same item is assigned again.
        FireOnOrderPositionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets/Sets the current Order-Item under Using the CurrentOrderId
    /// </summary>
    public int CurrentOrderId
    {
      get
      {
        // The getter reads the id from the selected row, not from _currentOrderId. The two can
        // differ while the setter is running.
        if (_currentOrderItem != null)
        {
          return Convert.ToInt32(_currentOrderItem["OrderId"]);
        }
        else return -1;
      }
      set
      {
        // This check happens here as well as in CurrentOrderItem, because _currentOrderId is
        // overwritten before that setter compares the ids.
        if (_currentOrderId != value)
        {
          _currentAxleNumber = -1;
          _currentFrameNumber = -1;
        }

        _currentOrderId = value;

        // DataView.Find searches the view's sort key. So the order view must be sorted by OrderId
        // for the id to find its row.
        int index = value != -1 ? _currentOrderView.Find(_currentOrderId.ToString()) : -1;
        CurrentOrderItem = index != -1 ? _currentOrderView[index] : null;
      }
    }

    #endregion

    #region Order Details - Positioning
    /// <summary>
    /// Gets a value indicating whether the wheelalignment measurement currently exists for the current OrderDetail.
    /// </summary>
    public bool MeasurementWheelAlignementExist
    {
      get { return _measurementWheelAlignementExist; }
    }

    /// <summary>
    /// Gets the current internal OrderDetail View
    /// </summary>
    public DataView CurrentOrderDetailView
    {
      get
      {
        return _currentOrderDetailView;
      }
    }

    /// <summary>
    /// Gets/Sets the current OrderDetail-Item 
    /// </summary>
    public DataRowView CurrentOrderDetailItem
    {
      get
      {
        return _currentOrderDetailItem;
      }
      set
      {
        _currentOrderDetailItem = value;

        // Falls noch eine OrderDetail existiert
        // wird der Measurementstatus aktualisiert
        if (_currentOrderDetailItem != null)
        {
          // Prüfen ob für das OrderDetail Frames vorhanden sind
          if (_dsOrders.Frames.Select("OrderDetailId =" + _currentOrderDetailItem["OrderDetailId"],
                                      "", DataViewRowState.CurrentRows).Length != 0)
          {
            _measurementWheelAlignementExist = true;
          }
          else
          {
            _measurementWheelAlignementExist = false;
          }
        }

        // The position event also fires when the item is set to null.
        FireOnOrderDetailsPositionChanged(this, EventArgs.Empty);
      }
    }

    #endregion

    #region Customers - Employees - Manufacturer + Models - Vehicles - VehiclesCriteria - Positioning

    /// <summary>
    /// Gets the current Customer View
    /// </summary>
    public DataView CurrentCustomersView
    {
      get
      {
        return _currentCustomersView;
      }
    }

    /// <summary>
    /// Gets/Sets the current Customer-Item(DataRowView) into the CurrenCustomertItem
    /// </summary>
    public DataRowView CurrentCustomerItem
    {
      get
      {
        return _currentCustomerItem;
      }
      set
      {
        _currentCustomerItem = value;
        FireOnCustomersPositionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets the current Vehicle View
    /// </summary>
    public DataView CurrentVehiclesView
    {
      get
      {
        return _currentVehiclesView;
      }
    }

    /// <summary>
    /// Gets/Sets the current Vehicle-Item
    /// </summary>
    public DataRowView CurrentVehicleItem
    {
      get
      {
        return _currentVehicleItem;
      }
      set
      {
        _currentVehicleItem = value;
        FireOnVehiclesPositionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets the current Employee View
    /// </summary>
    public DataView CurrentEmployeeView
    {
      get
      {
        return _currentEmployeeView;
      }
    }

    /// <summary>
    /// Gets/Sets the current Employee-Item
    /// </summary>
    public DataRowView CurrentEmployeeItem
    {
      get
      {
        return _currentEmployeeItem;
      }
      set
      {
        _currentEmployeeItem = value;
        // The employee is looked up from the row, so the value assigned here is read through its
        // "EmployeeId" column.
        if (_currentEmployeeItem != null)
          _employee = Employees.Find(Convert.ToInt32(_currentEmployeeItem["EmployeeId"]));
        FireOnEmployeePositionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets the current Manufacturer View
    /// </summary>
    public DataView CurrentManufacturerView
    {
      get
      {
        return _currentManufacturerView;
      }
    }

    /// <summary>
    /// Gets/Sets the current CurrentManufacturerItem
    /// </summary>
    public DataRowView CurrentManufacturerItem
    {
      get
      {
        return _currentManufacturerItem;
      }
      set
      {
        _currentManufacturerItem = value;
        // The models view is prepared before the event, so handlers see only the models of the
        // newly selected manufacturer.
        PrepareModelsView();
        FireOnManufacturersPositionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Gets the current Models View
    /// </summary>
    public DataView CurrentModelsView
    {
      get
      {
        return _currentModelsView;
      }
    }

    /// <summary>
    /// Gets/Sets the current CurrentModelItem
    /// </summary>
    public DataRowView CurrentModelsItem
    {
      get
      {
        return _currentModelsItem;
      }
      set
      {
        _currentModelsItem = value;
        FireOnModelsPositionChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Returns the Order of the _currentOrderItem
    /// </summary>
    public Order CurrentOrder
    {
      get
      {
        return _order;
      }
    }

    /// <summary>
    /// Returns the Customer of a Vehicle in the CurrentOrderDetail item
    /// </summary>
    public Customer CurrentCustomer
    {
      get
      {
        return _customer;
      }
    }

    /// <summary>
    /// Returns the Vehicle which is in the current OrderDetail sell
    /// </summary>
    public Vehicle CurrentVehicle
    {
      get
      {
        return _vehicle;
      }
    }

    /// <summary>
    /// Returns Employee which is in the currentOrderDetailItem
    /// </summary>
    public Employee CurrentEmployee
    {
      get
      {
        return _employee;
      }
    }
    #endregion

    #region Xml Manipulation

    public string CurrentXmlVehicleCriteriaName
    {
      get
      {
        return currentXmlVehicleCriteriaName;
      }
      set
      {
        // The event fires only when the name actually changes.
        if (currentXmlVehicleCriteriaName != value)
        {
          currentXmlVehicleCriteriaName = value;
          FireOnVehiclesCriteriaPositionChanged(this, EventArgs.Empty);
        }
      }
    }

    public int SelectedFrameConfigurationIndex
    {
      get
      {
        return selectedFrameNameIndex;
      }
      set
      {
        if (selectedFrameNameIndex != value)
        {
          selectedFrameNameIndex = value;
        }
      }
    }

    public string SelectedFrameConfigurationName
    {
      get
      {
        return selectedFrameConfigurationName;
      }
      set
      {
        if (selectedFrameConfigurationName == value)
          return;

        selectedFrameConfigurationName = value;

        // A null or empty name is stored but raises no event.
        if (!string.IsNullOrEmpty(selectedFrameConfigurationName))
        {
          FireFrameConfigurationPositionChanged(this, EventArgs.Empty);
        }
      }
    }

    #endregion

    #region VehicleCriteria - Positioning

    public void UpdateVehicleCriteriaNavigatorviewNode()
    {
      FireOnVehiclesCriteriaDataChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// Returns the currentDataView
    /// </summary>
    public DataView CurrentVehiclesCriteriaView
    {
      get { return _VehiclesCriteriaView; }
    }

    /// <summary>
    /// Returns the currentItem
    /// </summary>
    public DataRowView CurrentVehiclesCriteriaItem
    {
      get
      {
        return _currentVehiclesCriteriaItem;
      }
      set
      {
        _currentVehiclesCriteriaItem = value;
        FireOnVehiclesCriteriaPositionChanged(this, EventArgs.Empty);
      }
    }

    public int CurrentTireXmlIndex
    {
      get
      {
        return currentTireXmlIndex;
      }
      set
      {
        if (currentTireXmlIndex != value)
        {
          currentTireXmlIndex = value;
        }
      }
    }

    public int CurrentAxleIndex
    {
      get
      {
        return currentAxleIndex;
      }
      set
      {
        // The old index is recorded on every assignment, even when the value does not change.
        // After setting 3 twice, both PreviousAxleIndex and CurrentAxleIndex are 3.
        PreviousAxleIndex = currentAxleIndex;
        currentAxleIndex = value;
      }
    }

    public int PreviousAxleIndex { get; set; }

    #endregion

    #region Exposed Data Methods

    /// <summary>
    /// Is used to fire all the DataChange Events in OrderData.  This is for manually updating
    /// the Events up the street, and then down the street
    /// </summary>
    public void FireAllDataChangedEvents()
    {      
      // Current Items auf NULL setzen
      _currentOrderItem = null;
      _currentOrderDetailItem = null;
      _currentCustomerItem = null;
      _currentEmployeeItem = null;
      _currentVehicleItem = null;
      _currentVehiclesCriteriaItem = null;
      _currentManufacturerItem = null;
      _currentModelsItem = null;

      // fire all data Changinge Events
      FireOnOrderDataChanged(this, EventArgs.Empty);
      FireOnOrderDetailsDataChanged(this, EventArgs.Empty);
      FireOnVehiclesCriteriaDataChanged(this, EventArgs.Empty);
      FireFramesCriteriaDataChanged(this, EventArgs.Empty);
      FireAxlesCriteriaDataChanged(this, EventArgs.Empty);
      FireWheelsCriteriaDataChanged(this, EventArgs.Empty);
      FireOnFrameDataChanged(this, EventArgs.Empty);
      FireOnAxleDataChanged(this, EventArgs.Empty);
      FireOnWheelsDataChange(this, EventArgs.Empty);
      FireOnTiresDataChange(this, EventArgs.Empty);
      FireOnCalibrationDataChanged(this, EventArgs.Empty);
      FireOnVehiclesDataChanged(this, EventArgs.Empty);
      FireFrameConfigurationDataChanged(this, EventArgs.Empty);
      FireOnEmployeesDataChanged(this, EventArgs.Empty);
      FireOnCustomersDataChanged(this, EventArgs.Empty);
      FireOnManufacturersDataChanged(this, EventArgs.Empty);
      FireOnModelsDataChange(this, EventArgs.Empty);
    }
    #endregion
    #endregion

    #region Private

    private void InitializeDataLayer()
    {
    }

    #endregion
    #endregion Methods

    #region All Interfaces
    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IAxles Axles => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IAxlesCriteria AxlesCriteria => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public ICountries Countries => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public ICustomers Customers => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IEmployees Employees => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IFramePoints FramePoints => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IFrames Frames => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IFramesCriteria FramesCriteria => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IManufacturers Manufacturers => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IModels Models => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IOrderDetails OrderDetails => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IOrders Orders => this;
    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public ITires Tires => this;
    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IVehicles Vehicles => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IVehiclesCriteria VehiclesCriteria => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IWheels Wheels => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IWheelsCriteria WheelsCriteria => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IWorkTypes WorkTypes => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public ISystemTypes SystemTypes => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IRegions Regions => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IUpdates Updates => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public ISynchronizations Synchronizations => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IFrameMembers FrameMembers => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IAdasMeasurements AdasMeasurements => this;

    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IAdasMeasurementTypes AdasMeasurementTypes => this;
    
    /// <summary>
    /// Methods which are used to make calls from the code to the database
    /// </summary>
    public IAdasMeasurementValues AdasMeasurementValues => this;

    #endregion

    /// <summary>
    /// Die CurrentOrderItem in die View schreiben
    /// </summary>
    private void PrepareCurrentOrderView()
    {
      // Falls Einträge vorhanden sind die letzte Order nehmen, ansonsten nahm die
      // CurrentOrderItem auf NULL
      _currentOrderItem = _currentOrderView.Count == 0 ? null : _currentOrderView[_currentOrderView.Count - 1];
    }

  } // end of Class OrderSubject

} // end of namespace
