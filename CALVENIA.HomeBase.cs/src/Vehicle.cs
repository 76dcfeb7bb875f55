/*
 * Holds one vehicle row, filled either property by property or through the all-fields constructor.
 * The empty constructor has to be written out because declaring the other one would otherwise
 * remove the implicit default.
 */
using System;
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Vehicles table.
    /// </summary>
    public class Vehicle
    {
        public Vehicle()
        {
        }

        /// <summary>
        /// Assigns all eleven properties in parameter order; ModelYear is a full DateTime, so a
        /// caller passes a date rather than a bare year number.
        /// </summary>
        public Vehicle(int VehicleId, int VehicleType, string RegNumber, int OwnerId, string ChassiNumber, bool RightHandDrive, string Manufacturer, string Model, DateTime ModelYear, int VehicleCriteriaId, string VIN) : this()
        {
            this.VehicleId = VehicleId;
            this.VehicleType = VehicleType;
            this.RegNumber = RegNumber;
            this.OwnerId = OwnerId;
            this.ChassiNumber = ChassiNumber;
            this.RightHandDrive = RightHandDrive;
            this.Manufacturer = Manufacturer;
            this.Model = Model;
            this.ModelYear = ModelYear;
            this.VehicleCriteriaId = VehicleCriteriaId;
            this.VIN = VIN;
        }

        public int VehicleId { get; set; }
        public int VehicleType { get; set; }
        public string RegNumber { get; set; }
        public int OwnerId { get; set; }
        public string ChassiNumber { get; set; }
        public bool RightHandDrive { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public DateTime ModelYear { get; set; }
        public int VehicleCriteriaId { get; set; }
        public string VIN { get; set; }
    }
}
