/*
 * Holds the data behind one order-editing session: a typed DatasetOrderSubject with orders, their
 * details, frames, axles, wheels and tires, plus customers, employees, vehicles, the criteria
 * tables and the ADAS measurement tables. The constructor creates the dataset, links its tables
 * with 24 parent/child relations through RelationEnabled(true), and builds sorted DataViews over
 * the main tables, several of them filtered. The class declares one event for each kind of data or
 * selection change, each with a Fire method; most Fire methods pass the invocation to
 * WpfDispatcherUtils.Execute instead of calling handlers directly. Fields for the current
 * selection and cached entity objects are kept here for the other parts of the partial class.
 * Callers construct, then call Initialize, and finally Dispose(true), which releases the views
 * before the dataset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Interfaces.Events;
using CALVENIA.HomeBase.Views;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.Plugins;
using NORVEDEX.Logging.Core;

namespace CALVENIA.HomeBase.Data
{
    public partial class OrderSubject : IOrderSubject, IDataLayer, IOrders, IEntity, IDisposable, IOrderDetails, IVehiclesCriteria, IEmployees, IFrames, IAxles, IWheels, ITires, ICustomers, IAxlesCriteria, ICountries, IFramesCriteria, IManufacturers, IModels, IVehicles, IWheelsCriteria, IFramePoints, IWorkTypes, ISystemTypes, IRegions, IUpdates, ISynchronizations, IHomeBaseData, IFrameMembers, IAdasMeasurements, IAdasTypes, IAdasMeasurementTypes, IAdasMeasurementValues
    {
        /// <summary>
        /// Starts as null and nothing in this file assigns it.
        /// </summary>
        private ILogger _logger = null;

        /// <summary>
        /// Kommando Manager for this instance of the OrderSubject. Commands are encapulated in this.
        /// </summary>
        private CommandManager _commandManager;
        /// <summary>
        /// Datenbasis des Systems (Auftrag)
        /// </summary>
        private CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject _dsOrders;
        /// <summary>
        /// Each DataView below is created in the constructor over one table of _dsOrders and is
        /// disposed and set to null in Dispose(true). Several views hide the row whose id is 1.
        /// </summary>
        private DataView _currentOrderDetailView;
        private DataView _currentCustomersView;
        private DataView _currentOrderView;
        private DataView _currentVehiclesView;
        private DataView _currentManufacturerView;
        private DataView _currentModelsView;
        private DataView _VehiclesCriteriaView;
        private DataView _currentEmployeeView;
        /// <summary>
        /// Current-row holders, one per view above. All start null, and nothing in this file
        /// assigns them.
        /// </summary>
        private DataRowView _currentVehicleItem;
        private DataRowView _currentCustomerItem;
        private DataRowView _currentEmployeeItem;
        private DataRowView _currentVehiclesCriteriaItem;
        private DataRowView _currentManufacturerItem;
        private DataRowView _currentModelsItem;
        private DataRowView _currentOrderItem;
        private DataRowView _currentOrderDetailItem;
        /// <summary>
        /// Starts at zero. This file neither reads nor changes it.
        /// </summary>
        private int _count = 0;
        /// <summary>
        /// The list is created with the property, so callers can add to it without a null check.
        /// The setter still lets a caller replace it, and a replacement could be null.
        /// </summary>
        public List<int> TempRefAxle { get; set; } = new List<int>();

        /// <summary>
        /// Both names start as null, not as an empty string, until something assigns them.
        /// </summary>
        string currentXmlVehicleCriteriaName;
        string selectedFrameConfigurationName;
        /// <summary>
        /// Spezifiziert den Wert des Tire-Xml-Indizes (nicht die Counter, sondern der entsprechende Source)
        /// </summary>
        int currentTireXmlIndex = 0;

        #region Code from "Auftragsbearbeiten" [Partial Class]
        #region Properties
        /// <summary>
        /// Starts at -1, outside any zero-based index, while currentAxleIndex beside it starts at
        /// 0.
        /// </summary>
        private int selectedFrameNameIndex = -1;
        private int currentAxleIndex = 0;
        #endregion
        #endregion

        #region Designer-Code
        /// <summary>
        /// Gets the CommandManger.
        /// CommandManager represents a FiFo-Stack of commands
        /// </summary>
        public ICommandManager CmdMgr
        {
            // Exposes the concrete CommandManager only through ICommandManager. The constructor
            // creates it, so it is never null after construction, and Dispose does not clear it.
            get { return _commandManager; }
        }
        /// <summary>
        /// Gets the Dataset Object
        /// </summary>
        public DatasetOrderSubject dsOrders
        {
            // Returns the same object as the _dsOrders field. After Dispose(true) it returns null,
            // so callers must not use it once the instance is disposed.
            get { return _dsOrders; }
        }

        /// <summary>
        /// Disposed and set to null in Dispose(true) when it is not null. Nothing in this file
        /// assigns it, and the two fields after it are neither assigned nor released here.
        /// </summary>
        private IContainer _components;
        private Process _externalHelpProc;
        private ViewManager _viewManagerCenterPanel;
        #endregion

        #region Fire-Methods

        /// <summary>
        /// Fires Event OnUserStatusChanged
        /// </summary>
        public event EventHandler OnUserStatusChanged;
        /// <summary>
        /// Like most Fire methods here, this one checks for subscribers first, so nothing is handed
        /// on when no handler is attached. Otherwise it passes the call to
        /// WpfDispatcherUtils.Execute as an Action, and sender and e go to the handlers unchanged.
        /// </summary>
        protected void FireOnUserStatusChanged(object sender, EventArgs e)
        {
            if (OnUserStatusChanged != null)
            {
                // The handlers run wherever and whenever WpfDispatcherUtils.Execute runs the
                // Action. This method does not wait for or rely on that beyond handing the Action
                // over.
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    // The event field is read again when the Action runs, so the handler list used
                    // is the one current at that moment, not at the moment of the check above.
                    OnUserStatusChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires Event OnFrameOrAxleChanged
        /// </summary>
        public event EventHandler OnFrameOrAxleChanged;
        /// <summary>
        /// Protected, so only this class and classes derived from it can raise it. The external
        /// variant below is public.
        /// </summary>
        protected void FireOnFrameOrAxleChanged(object sender, EventArgs e)
        {
            if (OnFrameOrAxleChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnFrameOrAxleChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Kept apart from OnFrameOrAxleChanged so subscribers can tell changes raised from outside
        /// the class from those raised inside it.
        /// </summary>
        public event EventHandler OnFrameOrAxleFromExternalChanged;
        /// <summary>
        /// Public, unlike the protected OnFrameOrAxleChanged raiser, so any holder of the object
        /// can raise this event. Delivery follows the same dispatcher path.
        /// </summary>
        public void FireOnFrameOrAxleFromExternalChanged(object sender, EventArgs e)
        {
            if (OnFrameOrAxleFromExternalChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnFrameOrAxleFromExternalChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires Event OnOrderPositionChanged
        /// </summary>
        public event EventHandler OnOrderPositionChanged;
        /// <summary>
        /// Raises the order position event through the dispatcher helper. Subscribers receive the
        /// caller's sender and e unchanged.
        /// </summary>
        protected void FireOnOrderPositionChanged(object sender, EventArgs e)
        {
            if (OnOrderPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnOrderPositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires Event OnOrderDataChanged
        /// </summary>
        public event EventHandler OnOrderDataChanged;
        /// <summary>
        /// Same dispatcher pattern, for changes to order data rather than to order position.
        /// </summary>
        protected void FireOnOrderDataChanged(object sender, EventArgs e)
        {
            if (OnOrderDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnOrderDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires Event OnNewOrderCreated
        /// </summary>
        public event EventHandler OnNewOrderCreated;
        /// <summary>
        /// Unlike most raisers here, this one calls the handlers directly and synchronously on the
        /// caller's thread, with no dispatcher hop. The NewOrderIdEvent argument reaches
        /// subscribers typed only as EventArgs, so they must cast it to read it.
        /// </summary>
        protected void FireOnNewOrderCreated(object sender, NewOrderIdEvent e)
        {
            if (OnNewOrderCreated != null)
            {
                // Because this runs synchronously, any exception a handler throws goes straight
                // back to whoever called FireOnNewOrderCreated.
                OnNewOrderCreated.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Fires Event OnOrderDetailsDataChanged
        /// </summary>
        public event EventHandler OnOrderDetailsDataChanged;
        /// <summary>
        /// Order-detail data and order-detail position have separate events, so a subscriber can
        /// react to one without the other.
        /// </summary>
        protected void FireOnOrderDetailsDataChanged(object sender, EventArgs e)
        {
            if (OnOrderDetailsDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnOrderDetailsDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnOrderDetailsPositionChanged
        /// </summary>
        public event EventHandler OnOrderDetailsPositionChanged;
        /// <summary>
        /// Raised through the same dispatcher helper as the data-changed event above.
        /// </summary>
        protected void FireOnOrderDetailsPositionChanged(object sender, EventArgs e)
        {
            if (OnOrderDetailsPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnOrderDetailsPositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnCustomersDataChanged
        /// </summary>
        public event EventHandler OnCustomersDataChanged;
        /// <summary>
        /// Customer data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnCustomersDataChanged(object sender, EventArgs e)
        {
            if (OnCustomersDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnCustomersDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnCustomersPositionChanged
        /// </summary>
        public event EventHandler OnCustomersPositionChanged;
        /// <summary>
        /// Customer position changes are a separate event from customer data changes.
        /// </summary>
        protected void FireOnCustomersPositionChanged(object sender, EventArgs e)
        {
            if (OnCustomersPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnCustomersPositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Is fired whenever the state of customer data changed
        /// </summary>
        public event EventHandler<DataRowState> OnCustomersDataInfoChanged;

        /// <summary>
        /// Fires OnEmployeesDataChanged
        /// </summary>
        public event EventHandler OnEmployeesDataChanged;
        /// <summary>
        /// Employee data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnEmployeesDataChanged(object sender, EventArgs e)
        {
            if (OnEmployeesDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnEmployeesDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnEmployeesPositionChanged
        /// </summary>
        public event EventHandler OnEmployeePositionChanged;
        /// <summary>
        /// The raiser's name matches the singular event name OnEmployeePositionChanged, not the
        /// plural used in the comment above.
        /// </summary>
        protected void FireOnEmployeePositionChanged(object sender, EventArgs e)
        {
            if (OnEmployeePositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnEmployeePositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Is fired whenever the state of employee data changed
        /// </summary>
        public event EventHandler<DataRowState> OnEmployeesDataInfoChanged;

        /// <summary>
        /// Fires OnManufacturersDataChanged
        /// </summary>
        public event EventHandler OnManufacturersDataChanged;
        /// <summary>
        /// Manufacturer data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnManufacturersDataChanged(object sender, EventArgs e)
        {
            if (OnManufacturersDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnManufacturersDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnManufacturersPositionChanged
        /// </summary>
        public event EventHandler OnManufacturersPositionChanged;
        /// <summary>
        /// Manufacturer position changes go out through the same helper.
        /// </summary>
        protected void FireOnManufacturersPositionChanged(object sender, EventArgs e)
        {
            if (OnManufacturersPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnManufacturersPositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnModelsDataChange
        /// </summary>
        public event EventHandler OnModelsDataChange;
        /// <summary>
        /// The event and raiser end in "DataChange", not "DataChanged", so subscribers must use
        /// this exact name.
        /// </summary>
        protected void FireOnModelsDataChange(object sender, EventArgs e)
        {
            if (OnModelsDataChange != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnModelsDataChange.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnModelsPositionChanged
        /// </summary>
        public event EventHandler OnModelsPositionChanged;
        /// <summary>
        /// Model position changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnModelsPositionChanged(object sender, EventArgs e)
        {
            if (OnModelsPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnModelsPositionChanged.Invoke(sender, e);
                }));
            }
        }

        public event EventHandler OnSynchronization_Started;
        /// <summary>
        /// Start of synchronization. Subscribers get it through the same dispatcher path as the
        /// finished event below, so each reaches them as a queued Action.
        /// </summary>
        protected void FireOnSynchronization_Started(object sender, EventArgs e)
        {
            if (OnSynchronization_Started != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnSynchronization_Started.Invoke(sender, e);
                }));
            }
        }

        public event EventHandler OnSynchronization_Finished;
        /// <summary>
        /// Counterpart of the started event. Nothing in this file ensures a started event is always
        /// followed by a finished one; that depends on the callers.
        /// </summary>
        protected void FireOnSynchronization_Finished(object sender, EventArgs e)
        {
            if (OnSynchronization_Finished != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnSynchronization_Finished.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnVehiclesDataChanged
        /// </summary>
        public event EventHandler OnVehiclesDataChanged;
        /// <summary>
        /// Vehicle data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnVehiclesDataChanged(object sender, EventArgs e)
        {
            if (OnVehiclesDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnVehiclesDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnVehiclesPositionChanged
        /// </summary>
        public event EventHandler OnVehiclesPositionChanged;
        /// <summary>
        /// Vehicle position changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnVehiclesPositionChanged(object sender, EventArgs e)
        {
            if (OnVehiclesPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnVehiclesPositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Is fired whenever the state of vehicle data changed
        /// </summary>
        public event EventHandler<DataRowState> OnVehiclesDataInfoChanged;

        /// <summary>
        /// Fires OnAxleDataChanged
        /// </summary>
        public event EventHandler OnAxleDataChanged;
        /// <summary>
        /// Public, so code outside the class can announce axle data changes. Delivery uses the
        /// dispatcher helper.
        /// </summary>
        public void FireOnAxleDataChanged(object sender, EventArgs e)
        {
            if (OnAxleDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnAxleDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnAxlePositionChanged
        /// </summary>
        public event EventHandler OnAxlePositionChanged;
        /// <summary>
        /// Raises OnAxlePositionChanged, even though the method name says DataPosition. It ignores
        /// both parameters and always passes this and EventArgs.Empty.
        /// </summary>
        public void FireOnAxleDataPositionChanged(object sender, EventArgs e)
        {
            if (OnAxlePositionChanged != null)
            {
                // Called directly with no dispatcher hop, so handlers run synchronously on the
                // caller's thread before this method returns.
                OnAxlePositionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires OnFrameDataChanged
        /// </summary>
        public event EventHandler OnFrameDataChanged;

        /// <summary>
        /// Event OnFramePointDataChanged
        /// </summary>
        public event EventHandler OnFramePointDataChanged;
        /// <summary>
        /// Raises only OnFrameDataChanged. The OnFramePointDataChanged event declared above is not
        /// raised by this method.
        /// </summary>
        protected void FireOnFrameDataChanged(object sender, EventArgs e)
        {
            if (OnFrameDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnFrameDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnWheelsDataChange
        /// </summary>
        public event EventHandler OnWheelsDataChange;
        /// <summary>
        /// Wheel data changes go out through the dispatcher helper. The name ends in "DataChange".
        /// </summary>
        protected void FireOnWheelsDataChange(object sender, EventArgs e)
        {
            if (OnWheelsDataChange != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnWheelsDataChange.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnTiresDataChange
        /// </summary>
        public event EventHandler OnTiresDataChange;
        /// <summary>
        /// Public, unlike the wheel raiser above, so tire changes can be announced from outside the
        /// class.
        /// </summary>
        public void FireOnTiresDataChange(object sender, EventArgs e)
        {
            if (OnTiresDataChange != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnTiresDataChange.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnCalibrationDataChanged
        /// </summary>
        public event EventHandler OnCalibrationDataChanged;
        /// <summary>
        /// Public raiser for calibration data changes. Delivery uses the dispatcher helper.
        /// </summary>
        public void FireOnCalibrationDataChanged(object sender, EventArgs e)
        {
            if (OnCalibrationDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnCalibrationDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnVehiclesCriteriaDataChanged
        /// </summary>
        public event EventHandler OnVehiclesCriteriaDataChanged;
        /// <summary>
        /// Vehicle-criteria data changes. These events cover the criteria tables, not the vehicles
        /// table.
        /// </summary>
        protected void FireOnVehiclesCriteriaDataChanged(object sender, EventArgs e)
        {
            if (OnVehiclesCriteriaDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnVehiclesCriteriaDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnVehiclesCriteriaPositionChanged
        /// </summary>
        public event EventHandler OnVehiclesCriteriaPositionChanged;
        /// <summary>
        /// Vehicle-criteria position changes go out through the dispatcher helper.
        /// </summary>
        protected void FireOnVehiclesCriteriaPositionChanged(object sender, EventArgs e)
        {
            if (OnVehiclesCriteriaPositionChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    OnVehiclesCriteriaPositionChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnFramesCriteriaDataChanged
        /// </summary>
        public event EventHandler FramesCriteriaDataChanged;
        /// <summary>
        /// From here the event names drop the "On" prefix, and the raisers are named Fire plus the
        /// event name.
        /// </summary>
        protected void FireFramesCriteriaDataChanged(object sender, EventArgs e)
        {
            if (FramesCriteriaDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    FramesCriteriaDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnAxlesCriteriaDataChanged
        /// </summary>
        public event EventHandler AxlesCriteriaDataChanged;
        /// <summary>
        /// Axle-criteria data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireAxlesCriteriaDataChanged(object sender, EventArgs e)
        {
            if (AxlesCriteriaDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    AxlesCriteriaDataChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnWheelsCriteriaDataChanged
        /// </summary>
        public event EventHandler WheelsCriteriaDataChanged;
        /// <summary>
        /// Wheel-criteria data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireWheelsCriteriaDataChanged(object sender, EventArgs e)
        {
            if (WheelsCriteriaDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    WheelsCriteriaDataChanged.Invoke(sender, e);
                }));
            }
        }

        #region Selected Values
        /// <summary>
        /// Fires OnSelectedSteeringChanged
        /// </summary>
        public event EventHandler SelectedSteeringChanged;
        /// <summary>
        /// Raised when the steering selection changes. The stored flag is
        /// _selectedRightHandSteering, which starts false.
        /// </summary>
        protected void FireSelectedSteeringChanged(object sender, EventArgs e)
        {
            if (SelectedSteeringChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedSteeringChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedVehicleTypeChanged
        /// </summary>
        public event EventHandler SelectedVehicleTypeChanged;
        /// <summary>
        /// Raised when the vehicle type selection changes. The stored value starts as
        /// VehicleTypes.Unknown.
        /// </summary>
        protected void FireSelectedVehicleTypeChanged(object sender, EventArgs e)
        {
            if (SelectedVehicleTypeChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedVehicleTypeChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedVehicleChanged
        /// </summary>
        public event EventHandler SelectedVehicleChanged;
        /// <summary>
        /// Raised when the selected vehicle changes. The selection field _selectedVehicle starts at
        /// 1.
        /// </summary>
        protected void FireSelectedVehicleChanged(object sender, EventArgs e)
        {
            if (SelectedVehicleChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedVehicleChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedVehicleCriteriaChanged
        /// </summary>
        public event EventHandler SelectedVehicleCriteriaChanged;
        /// <summary>
        /// Raised when the selected vehicle criteria changes. _selectedVehicleCriteria starts at 1.
        /// </summary>
        protected void FireSelectedVehicleCriteriaChanged(object sender, EventArgs e)
        {
            if (SelectedVehicleCriteriaChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedVehicleCriteriaChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedManufacturerChanged
        /// </summary>
        public event EventHandler SelectedManufacturerChanged;
        /// <summary>
        /// Raised when the selected manufacturer changes. The stored name starts as String.Empty.
        /// </summary>
        protected void FireSelectedManufacturerChanged(object sender, EventArgs e)
        {
            if (SelectedManufacturerChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedManufacturerChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedModelChanged
        /// </summary>
        public event EventHandler SelectedModelChanged;
        /// <summary>
        /// Raised when the selected model changes. The stored name starts as String.Empty.
        /// </summary>
        protected void FireSelectedModelChanged(object sender, EventArgs e)
        {
            if (SelectedModelChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedModelChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedEmployeeChanged
        /// </summary>
        public event EventHandler SelectedEmployeeChanged;
        /// <summary>
        /// Raised when the selected employee changes. _selectedEmployee starts at 1.
        /// </summary>
        protected void FireSelectedEmployeeChanged(object sender, EventArgs e)
        {
            if (SelectedEmployeeChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedEmployeeChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSelectedCustomerChanged
        /// </summary>
        public event EventHandler SelectedCustomerChanged;
        /// <summary>
        /// Raised when the selected customer changes. _selectedCustomer starts at 1.
        /// </summary>
        protected void FireSelectedCustomerChanged(object sender, EventArgs e)
        {
            if (SelectedCustomerChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SelectedCustomerChanged.Invoke(sender, e);
                }));
            }
        }

        /// <summary>
        /// Fires OnSynchronizationsDataChanged
        /// </summary>
        public event EventHandler SynchronizationsDataChanged;
        /// <summary>
        /// Synchronization data changes go out through the dispatcher helper.
        /// </summary>
        protected void FireSynchronizationsDataChanged(object sender, EventArgs e)
        {
            if (SynchronizationsDataChanged != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    SynchronizationsDataChanged.Invoke(sender, e);
                }));
            }
        }
        #endregion

        /// <summary>
        /// Fires OnRefreshAxleListView
        /// </summary>
        public event EventHandler RefreshAxleListView;
        /// <summary>
        /// The name does not start with Fire and the method is public, but it follows the same
        /// pattern: check for subscribers, then hand the invocation to WpfDispatcherUtils.Execute.
        /// </summary>
        public void RefreshAxleListViewNow(object sender, EventArgs e)
        {
            if (RefreshAxleListView != null)
            {
                WpfDispatcherUtils.Execute(new Action(() =>
                {
                    RefreshAxleListView.Invoke(sender, e);
                }));
            }
        }
        #endregion

        /// <summary>
        /// Fired the event 'NewAxleConfiguration'
        /// </summary>
        public event EventHandler<NewAxleConfigurationArgs> NewAxleConfiguration;

        /// <summary>
        /// Whether or not the user is active
        /// </summary>
        private bool _userIsActiv = false;

        /// <summary>
        /// This dictionary maps the original 'CustomerId' to the newly added 'CustomerId'.
        /// </summary>
        private Dictionary<int, int> _addedCustomerIdMap = new Dictionary<int, int>();
        /// <summary>
        /// This dictionary maps the original 'EmployeeId' to the newly added 'EmployeeId'.
        /// </summary>
        private Dictionary<int, int> _addedEmployeeIdMap = new Dictionary<int, int>();
        /// <summary>
        /// This dictionary maps the original 'VehicleId' to the newly added 'VehicleId'.
        /// </summary>
        private Dictionary<int, int> _addedVehicleIdMap = new Dictionary<int, int>();

        /// <summary>
        /// Whether or not we have a measurement for wheel alignment
        /// </summary>
        private bool _measurementWheelAlignementExist = false;

        /// <summary>
        /// Is fired whenever the frame configuration data changed
        /// </summary>
        public event EventHandler OnFrameConfigurationDataChanged;

        /// <summary>
        /// Fires the event that the data of the frame configurations were changed
        /// </summary>
        /// <param name="sender">Sender that requested an update</param>
        /// <param name="e">Event Arguments</param>
        public void FireFrameConfigurationDataChanged(object sender, EventArgs e)
        {
            // Ignores the passed e and always sends EventArgs.Empty, though it keeps sender. The
            // null-conditional call runs handlers synchronously on the caller's thread and does
            // nothing when there are none.
            OnFrameConfigurationDataChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Is fired whenever the frame configuration position change
        /// </summary>
        public event EventHandler OnFrameConfigurationPositionChanged;

        /// <summary>
        /// Fires the event that the position of the frame configuration data were changed
        /// </summary>
        /// <param name="sender">Sender that requested an update</param>
        /// <param name="e">Event Arguments</param>
        public void FireFrameConfigurationPositionChanged(object sender, EventArgs e)
        {
            // Same as the data variant above: sender is passed on, e is replaced by
            // EventArgs.Empty, and handlers run directly with no dispatcher hop.
            OnFrameConfigurationPositionChanged?.Invoke(sender, EventArgs.Empty);
        }

        #region Properties

        #region DAAS-Properties

        /// <summary>
        /// Gets or sets the current plugin pointer
        /// </summary>
        public PluginPointer ActivePlugin { get; set; } = new PluginPointer();

        /// <summary>
        /// Gets or sets the currently logged in employee id
        /// </summary>
        public int LogedInEmployeeId { get; set; } = -1;

        #endregion
        #region Selected Values

        /// <summary>
        /// Holds the last Order Position
        /// </summary>
        private int _currentOrderId = -1;
        /// <summary>
        /// Holds the last AxlePoint position
        /// </summary>
        private int _currentAxleNumber = -1;
        /// <summary>
        /// Holds the last FramePoint position
        /// </summary>
        private int _currentFrameNumber = -1;
        /// <summary>
        /// Holds the last Customer Position
        /// </summary>
        private int _selectedCustomer = 1;
        /// <summary>
        /// Holds the last Employee Position
        /// </summary>
        private int _selectedEmployee = 1;
        /// <summary>
        /// Holds the last Vehicle Position
        /// </summary>
        private int _selectedVehicle = 1;
        /// <summary>
        /// Holds the last VehicleCriteria Position
        /// </summary>
        private int _selectedVehicleCriteria = 1;
        /// <summary>
        /// Holds the last Model
        /// </summary>
        private string _selectedModel = String.Empty;
        /// <summary>
        /// Holds the last Manufacturer
        /// </summary>
        private string _selectedManufacturer = String.Empty;
        /// <summary>
        /// Holds the last Whether or not the last vehilce was a right-handed vehicle
        /// </summary>
        private bool _selectedRightHandSteering = false;
        /// <summary>
        /// Whether or not the automatic screen switch is enabled
        /// </summary>
        private bool _autoScreenSwitchEnable = false;
        /// <summary>
        /// Holds the last VehicleType
        /// </summary>
        private VehicleTypes _selectedVehicleType = VehicleTypes.Unknown;

        #endregion
        #region Data Oriented
        /// <summary>
        /// Holds the Data Oriented Part of Order
        /// </summary>
        private Order _order = null;
        /// <summary>
        /// Holds the Data Oriented Part of OrderDetail
        /// </summary>
        private OrderDetail _orderDetail = null;
        /// <summary>
        /// Holds the Data Oriented Part of Frame
        /// </summary>
        private Frame _frame = null;
        /// <summary>
        /// Holds the Data Oriented Part of Axle
        /// </summary>
        private Axle _axle = null;
        /// <summary>
        /// Holds the Data Oriented Part of Vehicle
        /// </summary>
        private Vehicle _vehicle = null;
        /// <summary>
        /// Holds the Data Oriented Part of Customer
        /// </summary>
        private Customer _customer = null;
        /// <summary>
        /// Holds the Data Oriented Part of Employee
        /// </summary>
        private Employee _employee = null;

        /// <summary>
        /// Holds all of the data oriented part of Frame
        /// </summary>
        private IEnumerable<Frame> _frames = null;
        /// <summary>
        /// Holds all of the data oriented part of Axle
        /// </summary>
        private IEnumerable<Axle> _axles = null;
        /// <summary>
        /// Holds all of the data oriented part of Wheel
        /// </summary>
        private IEnumerable<Wheel> _wheels = null;
        /// <summary>
        /// Holds all of the data oriented part of Tire
        /// </summary>
        private IEnumerable<Tire> _tires = null;
        /// <summary>
        /// Holds all of the data oriented part of FramePoint
        /// </summary>
        private IEnumerable<FramePoint> _framePoints = null;
        /// <summary>
        /// Holds all of the data oriented part of FrameMember
        /// </summary>
        private IEnumerable<FrameMember> _frameMembers = null;
        /// <summary>
        /// Holds all of the data oriented part of VehicleCriteria
        /// </summary>
        private VehicleCriteria _vehicleCriteria = null;
        /// <summary>
        /// Holds all of the data oriented part of FrameCriteria
        /// </summary>
        private FrameCriteria _frameCriteria = null;
        /// <summary>
        /// Holds all of the data oriented part of AxleCriteria
        /// </summary>
        private AxleCriteria _axleCriteria = null;
        /// <summary>
        /// Holds all of the data oriented part of WheelCriteria
        /// </summary>
        private WheelCriteria _wheelCriteria = null;

        /// <summary>
        /// Holds all of the data know about how a Frame should be handled
        /// </summary>
        private IEnumerable<FrameCriteria> _frameCriterias = null;
        /// <summary>
        /// Holds all of the data known about how a Axle should be handled
        /// </summary>
        private IEnumerable<AxleCriteria> _axleCriterias = null;
        /// <summary>
        /// Holds all of the data known about how a Wheel should be handled
        /// </summary>
        private IEnumerable<WheelCriteria> _wheelCriterias = null;
        /// <summary>
        /// Starts as an empty string. The constructor sets its own fixed RowFilter on
        /// _VehiclesCriteriaView and does not read this field.
        /// </summary>
        private string _VehiclesCriteriaFilter = String.Empty;
        #endregion
        #endregion
        #region Code
        /// <summary>
        /// Constructor
        /// </summary>
        public OrderSubject()
        {
            // Must come first, because RelationEnabled and every DataView below read the dataset's
            // tables. Running them earlier would dereference a null _dsOrders.
            _dsOrders = new DatasetOrderSubject();
            // Relations are added before the views are built, and the tables are still empty here,
            // so creating the constraints cannot fail on existing rows.
            RelationEnabled(true);
            // Created here, so CmdMgr is available straight after construction, even before
            // Initialize.
            _commandManager = new CommandManager();

            // The Orders view has no RowFilter, so it shows every row, in ascending OrderId order.
            _currentOrderView = new DataView(_dsOrders.Orders);
            _currentOrderView.Sort = "OrderId";

            // The OrderDetails view is also unfiltered and sorted by OrderDetailId.
            _currentOrderDetailView = new DataView(_dsOrders.OrderDetails);
            _currentOrderDetailView.Sort = "OrderDetailId";

            // Sorted by VehicleCriteriaId, which is the column this view's row filter reads.
            _VehiclesCriteriaView = new DataView(_dsOrders.VehiclesCriteria);
            _VehiclesCriteriaView.Sort = "VehicleCriteriaId";
            // A row is hidden when its id is 1 or its Status is 3 or 4. For example, id 5 with
            // Status 2 is shown, while id 5 with Status 3, or id 1 with any Status, is hidden.
            _VehiclesCriteriaView.RowFilter = "VehicleCriteriaId <> 1 AND Status <> 3 AND Status <> 4";

            // Sorted by EmployeeId. The filter below reads the same column.
            _currentEmployeeView = new DataView(_dsOrders.Employees);
            _currentEmployeeView.Sort = "EmployeeId";
            // Hides the row whose EmployeeId is 1. Every other employee row is shown.
            _currentEmployeeView.RowFilter = "EmployeeId <> 1";

            // The manufacturer view is sorted by ManufacturerId.
            _currentManufacturerView = new DataView(_dsOrders.Manufacturers);
            _currentManufacturerView.Sort = "ManufacturerId";
            // Hides the row whose ManufacturerId is 1. All other manufacturers are shown.
            _currentManufacturerView.RowFilter = "ManufacturerId <> 1";

            // The Models view sorts on the column named ModelsId and, unlike its neighbours, has
            // no row filter.
            _currentModelsView = new DataView(_dsOrders.Models);
            _currentModelsView.Sort = "ModelsId";

            // The customer view is sorted by CustomerId.
            _currentCustomersView = new DataView(_dsOrders.Customers);
            _currentCustomersView.Sort = "CustomerId";
            // Hides the row whose CustomerId is 1. Every other customer is shown.
            _currentCustomersView.RowFilter = "CustomerId <> 1";

            // The vehicle view is sorted by VehicleId.
            _currentVehiclesView = new DataView(_dsOrders.Vehicles);
            _currentVehiclesView.Sort = "VehicleId";
            // Hides the row whose VehicleId is 1. Every other vehicle row is shown.
            _currentVehiclesView.RowFilter = "VehicleId <> 1";
        }

        /// <summary>
        /// Disposer
        /// </summary>
        /// <param name="disposing"></param>
        public void Dispose(bool disposing)
        {
            // With disposing false the method does nothing. With true, each field is checked for
            // null, disposed and then nulled, so a second call finds nulls and is a no-op.
            if (disposing)
            {
                // All views are disposed before the dataset they read from. After this, dsOrders
                // returns null and RelationEnabled would throw.
                if (_currentOrderDetailView != null)
                {
                    _currentOrderDetailView.Dispose();
                    _currentOrderDetailView = null;
                }
                if (_currentCustomersView != null)
                {
                    _currentCustomersView.Dispose();
                    _currentCustomersView = null;
                }
                if (_currentVehiclesView != null)
                {
                    _currentVehiclesView.Dispose();
                    _currentVehiclesView = null;
                }
                if (_currentEmployeeView != null)
                {
                    _currentEmployeeView.Dispose();
                    _currentEmployeeView = null;
                }
                if (_currentManufacturerView != null)
                {
                    _currentManufacturerView.Dispose();
                    _currentManufacturerView = null;
                }
                if (_currentModelsView != null)
                {
                    _currentModelsView.Dispose();
                    _currentModelsView = null;
                }
                if (_currentOrderView != null)
                {
                    _currentOrderView.Dispose();
                    _currentOrderView = null;
                }
                if (_VehiclesCriteriaView != null)
                {
                    _VehiclesCriteriaView.Dispose();
                    _VehiclesCriteriaView = null;
                }
                // The dataset is released after every view over its tables. The command manager
                // and the logger are not touched here.
                if (_dsOrders != null)
                {
                    _dsOrders.Dispose();
                    _dsOrders = null;
                }
                // Released last. It is null unless another part of the class assigned it.
                if (_components != null)
                {
                    _components.Dispose();
                    _components = null;
                }
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // The constructor does not call this, so callers must call Initialize themselves after
            // construction. The data layer is set up before the command logic, which runs second.
            InitializeDataLayer();
            InitializeCommandLogic();
        }

        /// <summary>
        /// True discards all relations and rebuilds the same 24. False only clears them. Every
        /// relation is added with createConstraints true, so constraints go onto the parent and
        /// child columns, and adding one can throw if rows already in the tables break it.
        /// </summary>
        public void RelationEnabled(bool status)
        {
            if (status == true)
            {
                #region Context
                // Clearing first lets this run again with true: adding a relation whose name is
                // already in the collection would fail.
                _dsOrders.Relations.Clear();
                // The order data forms a chain: Orders to OrderDetails to Frames to Axles to
                // Wheels to Tires. In each call, the first column is the parent key and the second
                // is the child's foreign key.
                _dsOrders.Relations.Add("FK_Orders_OrderDetails", _dsOrders.Tables["Orders"].Columns["OrderId"], _dsOrders.Tables["OrderDetails"].Columns["OrderId"], true);
                _dsOrders.Relations.Add("FK_OrderDetails_Frames", _dsOrders.Tables["OrderDetails"].Columns["OrderDetailId"], _dsOrders.Tables["Frames"].Columns["OrderDetailId"], true);
                _dsOrders.Relations.Add("FK_Frames_Axles", _dsOrders.Tables["Frames"].Columns["FrameId"], _dsOrders.Tables["Axles"].Columns["FrameId"], true);
                _dsOrders.Relations.Add("FK_Axles_Wheels", _dsOrders.Tables["Axles"].Columns["AxleId"], _dsOrders.Tables["Wheels"].Columns["AxleId"], true);
                _dsOrders.Relations.Add("FK_Wheels_Tires", _dsOrders.Tables["Wheels"].Columns["WheelId"], _dsOrders.Tables["Tires"].Columns["WheelId"], true);
                // The names do not show the direction. Here Vehicles is the parent and Orders is
                // the child, even though the name begins with Order; go by the argument order, not
                // the name.
                _dsOrders.Relations.Add("FK_Order_Vehicles", _dsOrders.Tables["Vehicles"].Columns["VehicleId"], _dsOrders.Tables["Orders"].Columns["VehicleId"], true);
                // Customers and then Employees are parents of Orders, each through the id column
                // of the same name.
                _dsOrders.Relations.Add("FK_Orders_Customers", _dsOrders.Tables["Customers"].Columns["CustomerId"], _dsOrders.Tables["Orders"].Columns["CustomerId"], true);
                _dsOrders.Relations.Add("FK_Orders_Employees", _dsOrders.Tables["Employees"].Columns["EmployeeId"], _dsOrders.Tables["Orders"].Columns["EmployeeId"], true);
                // Countries is the parent of Regions. Both tables use the column name CountriesId.
                _dsOrders.Relations.Add("FK_Regions_Countries", _dsOrders.Tables["Countries"].Columns["CountriesId"], _dsOrders.Tables["Regions"].Columns["CountriesId"], true);
                // Manufacturers is the parent of Models, joined on ManufacturerId.
                _dsOrders.Relations.Add("FK_Manufacturers_Models", _dsOrders.Tables["Manufacturers"].Columns["ManufacturerId"], _dsOrders.Tables["Models"].Columns["ManufacturerId"], true);
                // VehiclesCriteria is the parent table for Vehicles, for FramesCriteria below, for
                // OrderDetails and for FrameMembers, always through VehicleCriteriaId.
                _dsOrders.Relations.Add("FK_Vehicles_VehiclesCriteria", _dsOrders.Tables["VehiclesCriteria"].Columns["VehicleCriteriaId"], _dsOrders.Tables["Vehicles"].Columns["VehicleCriteriaId"], true);
                _dsOrders.Relations.Add("FK_FramesCriteria_VehiclesCriteria", _dsOrders.Tables["VehiclesCriteria"].Columns["VehicleCriteriaId"], _dsOrders.Tables["FramesCriteria"].Columns["VehicleCriteriaId"], true);
                // The criteria tables mirror the order chain: VehiclesCriteria to FramesCriteria
                // to AxlesCriteria to WheelsCriteria.
                _dsOrders.Relations.Add("FK_AxlesCriteria_FramesCriteria", _dsOrders.Tables["FramesCriteria"].Columns["FrameCriteriaId"], _dsOrders.Tables["AxlesCriteria"].Columns["FrameCriteriaId"], true);
                _dsOrders.Relations.Add("FK_WheelsCriteria_AxlesCriteria", _dsOrders.Tables["AxlesCriteria"].Columns["AxleCriteriaId"], _dsOrders.Tables["WheelsCriteria"].Columns["AxleCriteriaId"], true);
                // Prioritys is the parent of OrderDetails, joined on PriorityId.
                _dsOrders.Relations.Add("FK_OrderDetails_Prioritys", _dsOrders.Tables["Prioritys"].Columns["PriorityId"], _dsOrders.Tables["OrderDetails"].Columns["PriorityId"], true);
                // SystemTypes is the parent of WorkTypes, joined on SystemTypeId.
                _dsOrders.Relations.Add("FK_WorkTypes_SystemTypes", _dsOrders.Tables["SystemTypes"].Columns["SystemTypeId"], _dsOrders.Tables["WorkTypes"].Columns["SystemTypeId"], true);
                // The child column in OrderDetails is named WorkType, not WorkTypeId, so it must
                // keep that name in the typed dataset.
                _dsOrders.Relations.Add("FK_OrderDetails_WorkTypes", _dsOrders.Tables["WorkTypes"].Columns["WorkTypeId"], _dsOrders.Tables["OrderDetails"].Columns["WorkType"], true);
                _dsOrders.Relations.Add("FK_OrderDetails_VehiclesCriteria", _dsOrders.Tables["VehiclesCriteria"].Columns["VehicleCriteriaId"], _dsOrders.Tables["OrderDetails"].Columns["VehicleCriteriaId"], true);
                // This uses the public dsOrders property for the child table. It returns the same
                // object as _dsOrders, so the relation stays within one dataset.
                _dsOrders.Relations.Add("FK_Frames_FramePoints", _dsOrders.Tables["Frames"].Columns["FrameId"], dsOrders.Tables["FramePoints"].Columns["FrameId"], true);
                _dsOrders.Relations.Add("FK_FrameMembers_VehiclesCriteria", _dsOrders.Tables["VehiclesCriteria"].Columns["VehicleCriteriaId"], dsOrders.Tables["FrameMembers"].Columns["VehicleCriteriaId"], true);

                // Each AdasMeasurements row belongs to an order through OrderId.
                _dsOrders.Relations.Add("FK_AdasMeasurements_Orders", _dsOrders.Tables["Orders"].Columns["OrderId"], _dsOrders.Tables["AdasMeasurements"].Columns["OrderId"], true);
                // AdasTypes is the parent of AdasMeasurementTypes, joined on AdasTypeId.
                _dsOrders.Relations.Add("FK_AdasMeasurementTypes_AdasTypes", _dsOrders.Tables["AdasTypes"].Columns["AdasTypeId"], _dsOrders.Tables["AdasMeasurementTypes"].Columns["AdasTypeId"], true);
                // Each AdasMeasurementValues row has two parents: its measurement, and its
                // measurement type in the next relation.
                _dsOrders.Relations.Add("FK_AdasMeasurementValues_AdasMeasurements", _dsOrders.Tables["AdasMeasurements"].Columns["AdasMeasurementId"], _dsOrders.Tables["AdasMeasurementValues"].Columns["AdasMeasurementId"], true);
                _dsOrders.Relations.Add("FK_AdasMeasurementValues_AdasMeasurementTypes", _dsOrders.Tables["AdasMeasurementTypes"].Columns["AdasMeasurementTypeId"], _dsOrders.Tables["AdasMeasurementValues"].Columns["AdasMeasurementTypeId"], true);
                #endregion
            }
            else
            {
                // Removes every relation and adds none back. Calling RelationEnabled(true) later
                // rebuilds the full set.
                _dsOrders.Relations.Clear();
            }
        }
        #endregion
    }
}
