using System;

namespace TreadReader.Helpers.Enums
{
    [Flags]
    public enum Position { Center = 0, Left, Right, Top, Bottom, Inner, Mid, Outer }
}
