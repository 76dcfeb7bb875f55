/*
 * Contract for the data layer: a single entry point with one accessor per entity collection, such
 * as orders, vehicles, axles, tires and ADAS measurements, plus change events for order and
 * order-detail data and position. It also tracks the selected frame and axle: SetFrameAndAxle
 * selects them by number, the current number and criteria properties read that selection, and
 * OnFrameOrAxleChanged notifies listeners.
 */
using CALVENIA.HomeBase.cs;
using System;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface IDataLayer
    {
        event EventHandler OnOrderPositionChanged;
        event EventHandler OnOrderDataChanged;
        event EventHandler OnOrderDetailsDataChanged;
        event EventHandler OnOrderDetailsPositionChanged;

        event EventHandler OnFrameOrAxleChanged;

        int CurrentFrameNumber { get; }
        int CurrentAxleNumber { get; }
        FrameCriteria CurrentFrameCriteria { get; }
        AxleCriteria CurrentAxleCriteria { get; }
        void SetFrameAndAxle(int frame, int axle);

        IAxles Axles { get; }

        IAxlesCriteria AxlesCriteria { get; }

        ICountries Countries { get; }

        ICustomers Customers { get; }

        IEmployees Employees { get; }

        IFramePoints FramePoints { get; }

        IFrames Frames { get; }

        IFramesCriteria FramesCriteria { get; }

        IManufacturers Manufacturers { get; }

        IModels Models { get; }

        IOrderDetails OrderDetails { get; }

        IOrders Orders { get; }

        ITires Tires { get; }

        IVehicles Vehicles { get; }

        IVehiclesCriteria VehiclesCriteria { get; }

        IWheels Wheels { get; }

        IWheelsCriteria WheelsCriteria { get; }

        ISynchronizations Synchronizations { get; }

        /// <summary>
        /// HomeBaseData gives direct access to the underlying order DataSet.
        /// </summary>
        IHomeBaseData HomeBaseData { get; }

        IFrameMembers FrameMembers { get; }

        IAdasMeasurements AdasMeasurements { get; }

        IAdasMeasurementTypes AdasMeasurementTypes { get; }

        IAdasMeasurementValues AdasMeasurementValues { get; }
    }
}
