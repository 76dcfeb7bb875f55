/*
 * Left and right camera positions (plain, front, rear) plus a NotDefault value.
 */
namespace CALVENIA.HomeBase.Interfaces
{
    public enum DefaultCameraProxy
    {
        LeftCamera,
        RightCamera,
        LeftFrontCamera,
        RightFrontCamera,
        LeftRearCamera,
        RightRearCamera,
        NotDefault,
    }
}
