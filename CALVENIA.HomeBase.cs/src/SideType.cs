/*
 * Left or right side, numbered implicitly: LeftSide is 0 and RightSide is 1.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum SideType
    {
        LeftSide,
        RightSide
    }
}
