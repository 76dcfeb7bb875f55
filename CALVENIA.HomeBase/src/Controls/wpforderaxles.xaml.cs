/*
 * Fills an axle list control with a vehicle's axle layout and toe readings for one order, driven
 * by the OrderId dependency property. Each change of OrderId calls UpdateAxles, which looks up the
 * order's first detail row and its vehicle row in the order DataSet. When frames exist for that
 * detail, their axles are added to the list. Values are then written in two passes: frames with
 * Adjustment 0 fill the entries flagged true, and frames with Adjustment 1 fill those flagged
 * false. Without frames, only the layout is built, from the vehicle's frame and axle criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.Comparers;
using Frame = CALVENIA.HomeBase.cs.Frame;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using VectorAxleList;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for wpforderaxles.xaml
    /// </summary>
    public partial class WpfOrderAxles : UserControl
    {
        private readonly IOrderSubject _orderSubject;
        private readonly IHomeBaseConfiguration _configuration;
        public WpfOrderAxles()
        {

            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            _configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            InitializeComponent();
        }

        #region Dependency Properties
        /// <summary>
        /// A default of -1 means a control that never receives an OrderId never runs UpdateAxles,
        /// since the callback fires only when the value changes.
        /// </summary>
        public static readonly DependencyProperty OrderIdProperty =
            DependencyProperty.Register(nameof(OrderId),
                typeof(int), typeof(WpfOrderAxles),
                new PropertyMetadata(-1, OrderSubjectPropertyChanged));

        public int OrderId
        {
            get => (int)GetValue(OrderIdProperty);
            set => SetValue(OrderIdProperty, value);
        }

        private static void OrderSubjectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is WpfOrderAxles axles && e.NewValue is int orderId)
            {
                axles.UpdateAxles(orderId);
            }
        }
        #endregion

        private void UpdateAxles(int orderId)
        {

            // The order must be present in CurrentOrderView, looked up by its id as text. An index
            // of -1 stops the update and leaves the list as it was.
            int index = _orderSubject.CurrentOrderView.Find(orderId.ToString());
            if (index == -1) { return; }
            // The filter is built from the id, for example OrderId=42, and only current rows
            // count. With no detail row, the update stops.
            DataRow[] detailRows = _orderSubject.dsOrders.OrderDetails.Select("OrderId=" + orderId.ToString(),
                "", DataViewRowState.CurrentRows);
            if (detailRows.Length == 0) { return; }

            // The vehicle id is read from the order's row in the view. vehicleRows[0] later
            // supplies the drive side in both branches.
            DataRow[] vehicleRows = _orderSubject.dsOrders.Vehicles.Select("VehicleId=" +
                                                                   _orderSubject.CurrentOrderView[index].Row["VehicleId"]
                                                                       ?.ToString(),
                "", DataViewRowState.CurrentRows);

            // A new empty Axles list is assigned before any Add call for this order.
            AxleList.Axles = new List<int>();

            // Only the first detail row is used, even if the filter returned several.
            int orderDetailId = Convert.ToInt32(
                detailRows[0]["OrderDetailId"].ToString());
            int vehicleCriteriaId = Convert.ToInt32(
                detailRows[0]["VehicleCriteriaId"].ToString());
            
            // A null result from FindFrames falls through to the criteria branch, just like an
            // empty one.
            List<Frame> frames = _orderSubject.Frames.FindFrames(orderDetailId, 0)?.ToList();
            if (frames != null && frames.Count > 0)
            {
                try
                {
                    // Frames and then their axles are sorted by number, so entries follow frame
                    // order and then axle order.
                    frames.Sort(new FrameFrameNumberComparer());

                    int axleCount = 0;
                    foreach (Frame frame in frames)
                    {
                        if (frame.Adjustment != 0) { continue; }

                        List<Axle> axles = _orderSubject.Axles.FindAxles(frame.FrameId).ToList();
                        axles.Sort(new AxleAxleNumberComparer());

                        // All axles of a frame are added before their values are set, because the
                        // Set calls address entries by their running position axleCount.
                        foreach (Axle axle in axles)
                        {
                            AxleList.Add(axle.AxleType, axle.Driven, System.Convert.ToBoolean(vehicleRows[0]["RightHandDrive"]));
                        }

                        foreach (Axle axle in axles)
                        {
                            // axleCount is 1-based and runs across all frames. With two frames of
                            // 2 and 3 axles, the second frame's axles get positions 3, 4 and 5.
                            axleCount++;
                            // false selects the left wheel and true the right, matching the Set
                            // call that follows each lookup.
                            Wheel leftWheel = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);

                            // Every value in both passes is shown with the configured toe unit and
                            // white colour, out-of-square included.
                            AxleList.SetLeftToe(true, axleCount, leftWheel.Toe, _configuration.UnitTOE, Colors.White);

                            Wheel rightWheel = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);

                            AxleList.SetRightToe(true, axleCount, rightWheel.Toe, _configuration.UnitTOE, Colors.White);

                            AxleList.SetTotalToe(true, axleCount, axle.TotalToe, _configuration.UnitTOE, Colors.White);

                            AxleList.SetOutOfSquare(true, axleCount, axle.OutOfSquare, _configuration.UnitTOE, Colors.White);
                        }
                    }

                    // This pass adds no axles. It writes values onto positions built in the first
                    // pass, so axleCount restarts at 0 and must line up with the axle order of the
                    // first pass.
                    List<Frame> machinedFrame = _orderSubject.Frames.FindFrames(orderDetailId, 1).ToList();
                    machinedFrame.Sort(new FrameFrameNumberComparer());
                    axleCount = 0;
                    foreach (Frame frame in machinedFrame)
                    {
                        if (frame.Adjustment != 1) { continue; }
                        List<Axle> axles = _orderSubject.Axles.FindAxles(frame.FrameId).ToList();
                        axles.Sort(new AxleAxleNumberComparer());

                        foreach (Axle axle in axles)
                        {
                            axleCount++;
                            Wheel leftWheel = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);

                            AxleList.SetLeftToe(false, axleCount, leftWheel.Toe, _configuration.UnitTOE, Colors.White);


                            Wheel rightWheel = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);

                            AxleList.SetRightToe(false, axleCount, rightWheel.Toe, _configuration.UnitTOE, Colors.White);

                            AxleList.SetTotalToe(false, axleCount, axle.TotalToe, _configuration.UnitTOE, Colors.White);

                            AxleList.SetOutOfSquare(false, axleCount, axle.OutOfSquare, _configuration.UnitTOE, Colors.White);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception while filling values is logged with the order id, and the
                    // method returns without the final UpdateLayout.
                    Global.MainLog?.Error($"Failed to load order with orderId:{orderId}");
                    return;
                }
            }
            else
            {
                // Criteria frames and axles are sorted by number as in the measured branch. They
                // give only axle type and drive, and no toe values are set.
                FrameCriteria[] framesCriteria = _orderSubject.FramesCriteria.FindByVehicle(vehicleCriteriaId);
                List<FrameCriteria> framesC = framesCriteria.ToList();
                framesC.Sort(new FrameCriteriaFrameNumberComparer());

                foreach (FrameCriteria frame in framesC)
                {
                    AxleCriteria[] axleCriteria = _orderSubject.AxlesCriteria.FindByFrame(frame.FrameCriteriaId);
                    List<AxleCriteria> axleC = axleCriteria.ToList();
                    axleC.Sort(new AxleCriteriaAxleNumberComparer());

                    foreach (AxleCriteria axle in axleC)
                    {
                        AxleList.Add(axle.AxleType, axle.Driven, System.Convert.ToBoolean(vehicleRows[0]["RightHandDrive"]));
                    }
                }
            }

            // Reached after either branch, unless an early return or the catch has already ended
            // the method.
            AxleList.UpdateLayout();
        }
    }
}
