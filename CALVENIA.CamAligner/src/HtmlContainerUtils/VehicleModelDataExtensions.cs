using CALVENIA.CamAligner.VehicleModelData;

namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    /// <summary>
    /// Names the ADAS page scripts get for the vehicle model data, as the i-track ADAS pages send
    /// them: the bus has its own drawing, any other type shows the truck; the reference in lower case.
    /// </summary>
    public static class VehicleModelDataExtensions
    {
        public static string ToJsString(this VehicleType me) =>
            me == VehicleType.Bus ? "bus" : "truck";

        public static string ToJsString(this DistanceReferenceType me) =>
            me == DistanceReferenceType.VehicleFront ? "vehiclefront" : "wheeladapter";
    }
}
