/*
 * Frame-angle orientations; the first five number 0 to 4, the rest 10 to 12.
 */
namespace CALVENIA.CamAligner.Persistence.Enums
 {
    public enum AngleOrientation
    {
        LeftVertical,
        RightVertical,
        LeftHorizontal,
        RightHorizontal,
        Reference,
        ExtraFrameData1 = 10,
        ExtraFrameData2 = 11,
        Unknown = 12
    }
}
