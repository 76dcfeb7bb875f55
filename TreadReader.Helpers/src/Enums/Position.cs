/*
 * Position flags that combine by bit; Center is zero, meaning none set.
 */
using System;

namespace TreadReader.Helpers.Enums
{
    /// <summary>
    /// For example, Left | Top gives 5.
    /// </summary>
    [Flags]
    public enum Position { Center = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, Inner = 16, Mid = 32, Outer = 64 }
}
