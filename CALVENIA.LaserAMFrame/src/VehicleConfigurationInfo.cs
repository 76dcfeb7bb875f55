using System.Collections.Generic;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// Holds one vehicle's layout. Lengths are in cm, and -100000 marks a length that is not set.
    /// </summary>
    public class VehicleConfigurationInfo
    {
        /// <summary>
        /// Vehicle length in cm.
        /// </summary>
        private double vehicleLength = -100000;

        /// <summary>
        /// Axle distance collection.
        /// </summary>
        private List<double> axleDistancesCollection = new List<double>();

        /// <summary>
        /// List containing the axle types.
        /// </summary>
        private IEnumerable<AxleTypes> axleTypeCollection = new List<AxleTypes>();

        /// <summary>
        /// The vehicle type.
        /// </summary>
        private VehicleTypes vehicleType;

        /// <summary>
        /// Distance from cab/tower to throat/kingpin, in cm.
        /// </summary>
        private double throatLength;

        /// <summary>
        /// Distance from front scale to cap/tower, in cm.
        /// </summary>
        private double cabTowerLength;

        /// <summary>
        /// Vehicle length in cm.
        /// </summary>
        public double VehicleLength
        {
            set { this.vehicleLength = value; }
            get { return this.vehicleLength; }
        }


        /// <summary>
        /// Axle distance collection.
        /// </summary>
        public List<double> AxleDistancesCollection
        {
            set { this.axleDistancesCollection = value; }
            get { return this.axleDistancesCollection; }
        }

        /// <summary>
        /// List containing the axle types.
        /// </summary>
        public IEnumerable<AxleTypes> AxleTypeCollection
        {
            set { this.axleTypeCollection = value; }
            get { return this.axleTypeCollection; }
        }

        /// <summary>
        /// The vehicle type.
        /// </summary>
        public VehicleTypes VehicleType
        {
            set { this.vehicleType = value; }
            get { return this.vehicleType; }
        }

        /// <summary>
        /// Distance from cab/tower to throat/kingpin, in cm.
        /// </summary>
        public double ThroatLength
        {
            set { this.throatLength = value; }
            get { return this.throatLength; }
        }


        /// <summary>
        /// Distance from front scale to cap/tower, in cm.
        /// </summary>
        public double CabTowerLength
        {
            set { this.cabTowerLength = value; }
            get { return this.cabTowerLength; }
        }
    }
}
