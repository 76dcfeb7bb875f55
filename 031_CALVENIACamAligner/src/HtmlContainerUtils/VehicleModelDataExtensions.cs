using CALVENIA.CamAligner.VehicleModelData;

namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    /// <summary>
    /// Names the ADAS page scripts get for the vehicle model data; as the Braritia page, only truck
    /// and bus have a drawing, any other type sends an empty string.
    /// </summary>
    public static class VehicleModelDataExtensions
    {
        public static string ToJsString(this VehicleType me) =>
            me == VehicleType.Truck ? "truck" : me == VehicleType.Bus ? "bus" : string.Empty;

        public static string ToJsString(this DistanceReferenceType me) =>
            me == DistanceReferenceType.VehicleFront ? "vehicleFront" : "wheelAdapter";
    }
}
