/*
 * Plain holder for one vehicle criteria row, whose VehicleCriteriaId is the value that Vehicle and
 * OrderDetail carry in their own VehicleCriteriaId properties. It has no logic, and Status,
 * VehicleType, LoadType, RoadType and FrameType are bare integers whose meanings are not set here.
 */
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the VehiclesCriteria table.
    /// </summary>
    public class VehicleCriteria
    {
        public VehicleCriteria()
        {
        }

        public int VehicleCriteriaId { get; set; }
        public int Status { get; set; }
        public int VehicleType { get; set; }
        public bool RightHandDrive { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public double Length { get; set; }
        public bool UseCriteria { get; set; }
        public int LoadType { get; set; }
        public int RoadType { get; set; }
        public string CountriesIsoCode3 { get; set; }
        public int FrameType { get; set; }
        public double CabTowerLength { get; set; }
        public double ThroatLength { get; set; }
    }
}
