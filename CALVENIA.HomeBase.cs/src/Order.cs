/*
 * Holds one Orders row as settable properties, with System supplying DateTime for OrderDate and
 * ChangeDate. The empty constructor leaves the dates at DateTime.MinValue. The other constructor
 * chains to it and sets all twelve columns.
 */
using System;
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Orders table.
    /// </summary>
    public class Order
    {
        public Order()
        {
        }

        /// <summary>
        /// Positional callers must note that Comments and EmployeeId sit between VehicleId and
        /// Milage, and that Milage2 comes before VehicleId2 at the end. Values are copied
        /// unchanged.
        /// </summary>
        public Order(int OrderId, int CustomerId, string OrderStr, DateTime OrderDate, DateTime ChangeDate, int OrderState, int VehicleId, string Comments, int EmployeeId, int Milage, int Milage2, int VehicleId2) : this()
        {
            this.OrderId = OrderId;
            this.CustomerId = CustomerId;
            this.OrderStr = OrderStr;
            this.OrderDate = OrderDate;
            this.ChangeDate = ChangeDate;
            this.OrderState = OrderState;
            this.VehicleId = VehicleId;
            this.Comments = Comments;
            this.EmployeeId = EmployeeId;
            this.Milage = Milage;
            this.Milage2 = Milage2;
            this.VehicleId2 = VehicleId2;
        }

        public int OrderId { get; set; }
        public int CustomerId { get; set; }
        public string OrderStr { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime ChangeDate { get; set; }
        public int OrderState { get; set; }
        public int VehicleId { get; set; }
        public string Comments { get; set; }
        public int EmployeeId { get; set; }
        public int Milage { get; set; }
        public int Milage2 { get; set; }
        public int VehicleId2 { get; set; }
    }
}
