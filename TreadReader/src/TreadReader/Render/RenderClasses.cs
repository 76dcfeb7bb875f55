/*
 * Holds fixed-layout blocks of Vector4 values for lighting terms and a colour palette.
 */
using System.Numerics;
using System.Runtime.InteropServices;

namespace TreadReader.Render
{
    /// <summary>
    /// Size equals the field count times a Vector4's 16 bytes (4×16=64, 5×16=80), so adding a field
    /// means raising Size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    struct FragLightUniformsInfo
    {
        public Vector4 Lightdirection;
        public Vector4 Lightambient;
        public Vector4 Lightdiffuse;
        public Vector4 Lightspecular;
    }

    [StructLayout(LayoutKind.Sequential, Size = 80)]
    struct ColorsUniformsInfo
    {
        public Vector4 Rubber;
        public Vector4 Pass;
        public Vector4 Amber;
        public Vector4 Fail;
        public Vector4 Yellow;
    }
}
