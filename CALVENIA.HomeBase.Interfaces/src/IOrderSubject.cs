using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CALVENIA.Plugins;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IOrderSubject<br/>
    /// Defines the contract for an order subject in the CALVENIA HomeBase system.<br/>
    /// It declares properties for managing the current order, employee, datasets,<br/>
    /// various collections, data change events, and command manager.
    /// </summary>
    public interface IOrderSubject
    {
        #region	IOrderSubject Properties
        /// <summary>
        /// Property CurrentLoggedInEmployee<br/>
        /// Gets or sets the currently logged-in employee.<br/>
        /// The <see cref="Employee"/> object representing the currently logged-in employee, or <c>null</c> if no employee is logged in.
        /// </summary>
        Employee CurrentLoggedInEmployee { get; set; }

        /// <summary>
        /// Property CurrentOrderItem<br/>
        /// Gets or sets the currently selected order item.<br/>
        /// A <see cref="DataRowView"/> representing the currently selected order, or <c>null</c> if no order is selected.
        /// </summary>
        DataRowView CurrentOrderItem { get; set; }

        /// <summary>
        /// Property CurrentOrderDetailItem<br/>
        /// Gets or sets the currently selected order detail item.<br/>
        /// A <see cref="DataRowView"/> representing the currently selected order detail, or <c>null</c> if no detail is selected.
        /// </summary>
        DataRowView CurrentOrderDetailItem { get; set; }

        /// <summary>
        /// Property CurrentOrderId<br/>
        /// Gets or sets the ID of the currently selected order. 
        /// </summary>
        int CurrentOrderId { get; set; }

        /// <summary>
        /// Property dsOrders<br/>
        /// Gets the <see cref="DatasetOrderSubject"/> instance containing all order-related datasets.
        /// </summary>
        DatasetOrderSubject dsOrders { get; }

        #endregion

        #region Collections
        /// <summary>
        /// Property Frames<br/>
        /// Gets the collection of <see cref="Frame"/> objects associated with the current order.
        /// </summary>
        IFrames Frames { get; }

        /// <summary>
        /// Property Axles<br/>
        /// Gets the collection of <see cref="Axle"/> objects associated with the current order.
        /// </summary>
        IAxles Axles { get; }

        /// <summary>
        /// Property Wheels<br/>
        /// Gets the collection of <see cref="Wheel"/> objects associated with the current order.
        /// </summary>
        IWheels Wheels { get; }

        /// <summary>
        /// Property Tires<br/>
        /// Gets the collection of <see cref="Tire"/> objects associated with the current order.
        /// </summary>
        ITires Tires { get; }

        /// <summary>
        /// Property FramePoints<br/>
        /// Gets the collection of <see cref="FramePoint"/> objects associated with the current order,<br/>
        /// used for keeping track of manual frame references defined by the user.
        /// </summary>
        IFramePoints FramePoints { get; }

        /// <summary>
        /// Property FramesCriteria<br/>
        /// Gets the <see cref="FramesCriteria"/> instance used for filtering frames.
        /// </summary>
        IFramesCriteria FramesCriteria { get; }

        /// <summary>
        /// Property AxlesCriteria<br/>
        /// Gets the <see cref="AxlesCriteria"/> instance used for filtering axles.
        /// </summary>
        IAxlesCriteria AxlesCriteria { get; }

        /// <summary>
        /// Property WheelsCriteria<br/>
        /// Gets the <see cref="WheelsCriteria"/> instance used for filtering wheels.
        /// </summary>
        IWheelsCriteria WheelsCriteria { get; }

        /// <summary>
        /// Property Customers<br/>
        /// Gets the collection of <see cref="Customer"/> objects.
        /// </summary>        
        ICustomers Customers { get; }

        /// <summary>
        /// Property Employees<br/>
        /// Gets the collection of <see cref="Employee"/> objects.
        /// </summary>
        IEmployees Employees { get; }

        /// <summary>
        /// Property Orders<br/>
        /// Gets the collection of <see cref="Order"/> objects.
        /// </summary>
        IOrders Orders { get; }

        /// <summary>
        /// Property OrderDetails<br/>
        /// Gets the collection of <see cref="OrderDetail"/> objects associated with the current order.
        /// </summary>
        IOrderDetails OrderDetails { get; }

        /// <summary>
        /// Property Vehicles<br/>
        /// Gets the collection of <see cref="Vehicle"/> objects.
        /// </summary>
        IVehicles Vehicles { get; }

        /// <summary>
        /// Property VehiclesCriteria<br/>
        /// Gets the <see cref="VehiclesCriteria"/> instance used for filtering vehicles.
        /// </summary>
        IVehiclesCriteria VehiclesCriteria { get; }

        /// <summary>
        /// Property AdasMeasurements<br/>
        /// Gets the collection of <see cref="AdasMeasurement"/> objects
        /// </summary>
        IAdasMeasurements AdasMeasurements { get; }

        /// <summary>
        /// Property AdasMeasurementTypes<br/>
        /// Gets the collection of <see cref="AdasMeasurementType"/> objects
        /// </summary>
        IAdasMeasurementTypes AdasMeasurementTypes { get; }

        /// <summary>
        /// Property AdasMeasurementValues<br/>
        /// Gets the collection of <see cref="AdasMeasurementValue"/> objects
        /// </summary>
        IAdasMeasurementValues AdasMeasurementValues { get; }

        #endregion

        #region DataChange Events
        /// <summary>
        /// Event OnOrderPositionChanged<br/>
        /// Occurs when the vehicle position changes for the current order.
        /// </summary>
        event EventHandler OnOrderPositionChanged;

        /// <summary>
        /// Event OnAxleDataChanged<br/>
        /// Occurs when the axle data for the current order is changed.
        /// </summary>
        event EventHandler OnAxleDataChanged;

        /// <summary>
        /// Event OnFrameDataChanged<br/>
        /// Occurs when the frame data for the current order is changed.
        /// </summary>
        event EventHandler OnFrameDataChanged;

        /// <summary>
        /// Event OnFramePointDataChanged<br/>
        /// Occurs when the frame point data for the current order is changed.
        /// </summary>
        event EventHandler OnFramePointDataChanged;

        /// <summary>
        /// Event OnTiresDataChange<br/>
        /// Occurs when the tires data for the current order is changed.
        /// </summary>
        event EventHandler OnTiresDataChange;

        /// <summary>
        /// Event OnWheelsDataChange<br/>
        /// Occurs when the wheels data for the current order is changed.
        /// </summary> 
        event EventHandler OnWheelsDataChange;

        /// <summary>
        /// Event OnCalibrationDataChanged<br/>
        /// Occurs when the calibrations that target the current order, changes.
        /// </summary>
        event EventHandler OnCalibrationDataChanged;

        /// <summary>
        /// Event OnOrderDetailsDataChanged<br/>
        /// Occurs when the orders details data for the current order is changed.
        /// </summary>
        event EventHandler OnOrderDetailsDataChanged;
        #endregion

        /// <summary>
        /// Method FireOnCalibrationDataChanged
        /// </summary>
        void FireOnCalibrationDataChanged(object sender, EventArgs e);

        /// <summary>
        /// Property CmdMgr<br/>
        /// Gets the command manager responsible for managing commands related to order processing.
        /// </summary>
        ICommandManager CmdMgr { get; }

        /// <summary>
        /// CurrentOrderView
        /// </summary>
        DataView CurrentOrderView { get; }

        /// <summary>
        /// Parent
        /// </summary>
        Control Parent { get; }

        #region IOrderSubject Functions
        /// <summary>
        /// Void method SaveChanges<br/>
        /// Saves any changes made to the order subject and its data to the underlying data source.
        /// </summary>
        void SaveChanges();

        /// <summary>
        /// Void method SaveFrame<br/>
        /// Saves the specified frame to the data source. 
        /// </summary>
        /// <param name="frame">The <see cref="Frame"/> object to be saved.</param>
        void SaveFrame(Frame frame);

        /// <summary>
        /// Void method SaveAxle<br/>
        /// Saves the specified axle to the data source.
        /// </summary>
        /// <param name="axle">The <see cref="Axle"/> object to be saved.</param>
        void SaveAxle(Axle axle);

        /// <summary>
        /// Void method SaveWheel<br/>
        /// Saves the specified wheel to the data source.
        /// </summary>
        /// <param name="wheel">The <see cref="Wheel"/> object to be saved.</param>
        void SaveWheel(Wheel wheel);

        /// <summary>
        /// Void method SaveFramePoint<br/>
        /// Saves the specified frame point to the data source.
        /// </summary>
        /// <param name="framePoint">The <see cref="FramePoint"/> object to be saved.</param>
        void SaveFramePoint(FramePoint framePoint);
        #endregion
        /// <summary>
        /// Changing this list raises none of the data change events declared above, so code that
        /// listens only to OnAxleDataChanged will not see it. The setter can replace the whole
        /// list, null included, and a caller still holding the earlier list keeps reading the old
        /// contents.
        /// </summary>
        List<int> TempRefAxle { get; set; }
        /// <summary>
        /// Anyone holding the order subject can set this, and no event is declared for the change,
        /// so readers only see a new value when they read the property again.
        /// </summary>
        PluginPointer ActivePlugin { get; set; }
    }
}
