namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Advanced Logistics Configuration Controller Tree Node Types
    /// </summary>
    public enum NodeTypes
    {
        /// <summary>
        /// Node is an order
        /// </summary>
        Order,
        /// <summary>
        /// Node is a vehicle
        /// </summary>
        Vehicle,
        /// <summary>
        /// Node is a deleted order
        /// </summary>
        DeletedOrder,
        /// <summary>
        /// Node is a customer
        /// </summary>
        Customer,
        /// <summary>
        /// Node is an employee
        /// </summary>
        Employee,
        /// <summary>
        /// Node is a Frame Configuration
        /// </summary>
        FrameConfiguration,
        /// <summary>
        /// Node is a Vehicle Configuration
        /// </summary>
        VehicleConfiguration,
        /// <summary>
        /// Node is a closed order
        /// </summary>
        ClosedOrder
    }
}
