/*
 * Builds a fixed list of five vehicle categories. Each pairs a 48x48 icon resource with a numeric
 * id taken from CALVENIA.HomeBase.cs.VehicleTypes and a name string from Resources.Strings.
 * Callers read the array through VehicleTypesArray, and Dispose releases every entry's icon.
 */
using System;

namespace CALVENIA.TAsync
{
    public class VehicleTypeList
    {
        private VehicleType[] _vehicleTypes;
        private bool disposed;


        public VehicleTypeList()
        {
            string[] resources = this.GetType().Assembly.GetManifestResourceNames();

            // The array order here is the order VehicleTypesArray returns. Each id comes from
            // Convert.ToInt32 on the enum value, which gives its underlying number.
            _vehicleTypes = new VehicleType[] {
                new VehicleType("CALVENIA.TAsync.Icons._48x48.vehicle_bus.png", Convert.ToInt32(CALVENIA.HomeBase.cs.VehicleTypes.Bus), Resources.Strings.TAsyncVehicleTypeBus),
                new VehicleType("CALVENIA.TAsync.Icons._48x48.vehicle_truck.png", Convert.ToInt32(CALVENIA.HomeBase.cs.VehicleTypes.Truck), Resources.Strings.TAsyncVehicleTypeTruck),
                new VehicleType("CALVENIA.TAsync.Icons._48x48.vehicle_trailer.png", Convert.ToInt32(CALVENIA.HomeBase.cs.VehicleTypes.Trailer), Resources.Strings.TAsyncVehicleTypeTrailer),
                new VehicleType("CALVENIA.TAsync.Icons._48x48.vehicle_semitrailer.png", Convert.ToInt32(CALVENIA.HomeBase.cs.VehicleTypes.SemiTrailer), Resources.Strings.TAsyncVehicleTypeSemiTrailer),
                new VehicleType("CALVENIA.TAsync.Icons._48x48.vehicle_articulated.png", Convert.ToInt32(CALVENIA.HomeBase.cs.VehicleTypes.Articulated), Resources.Strings.TAsyncVehicleTypeArticulated)
                                                };
        }
        ~VehicleTypeList()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Entries are disposed only on an explicit Dispose. The finalizer path leaves them to
        /// their own finalizers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    for (int i = 0; i < _vehicleTypes.Length; i++)
                    {
                        if (_vehicleTypes[i] != null)
                        {
                            _vehicleTypes[i].Dispose();
                        }
                    }
                }
            }
            disposed = true;
        }

        /// <summary>
        /// Returns the internal array itself, so changes made by callers affect this list, and its
        /// Dispose disposes whatever entries the array then holds.
        /// </summary>
        public VehicleType[] VehicleTypesArray
        {
            get
            {
                return _vehicleTypes;
            }
        }
    }
}
