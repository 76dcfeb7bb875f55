/*
 * Names fixed integer values, stepping by 5 from 100 to 380, for camera, inclinometer and gyro
 * entries in an EEPROM address space.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    /// <summary>
    /// Every member has an explicit value, so a new member written without one takes the previous
    /// value plus one, for example 106 if placed after Camera_Y0, which breaks the step of 5.
    /// </summary>
    internal enum EepromAdressType
    {
        Camera_X0 = 100,
        Camera_Y0 = 105,
        Camera_XScale = 110,
        Camera_YScale = 115,
        Camera_XOffset = 120,
        Camera_YOffset = 125,
        Camera_X2Grad = 130,
        Camera_Y2Grad = 135,
        Camera_X2Grad2 = 140,
        Camera_Y2Grad2 = 145,
        Camera_Rot = 150,
        Camera_XBoj = 155,
        Camera_Yboj = 160,
        Camera_X2Boj = 165,
        Camera_Y2Boj = 170,
        Camera_X2Boj2 = 175,
        Camera_Y2Boj2 = 180,
        Camera_XTrap = 185,
        Camera_YTrap = 190,
        Camera_AlfaDelta = 195,
        Camera_CamberDelta = 200,
        Camera_BetaDelta = 205,

        //X    Y   Z        Temp 
        Incl_ScaleXX = 210,
        Incl_ScaleXY = 215,
        Incl_ScaleXZ = 220,
        Incl_ScaleXTemperature = 225,

        Incl_ScaleYX = 230,
        Incl_ScaleYY = 235,
        Incl_ScaleYZ = 240,
        Incl_ScaleYTemperature = 245,

        Incl_ScaleZX = 250,
        Incl_ScaleZY = 255,
        Incl_ScaleZZ = 260,
        Incl_ScaleZTemperature = 265,

        /// <summary>
        /// The B, A0, Rot and zero groups each hold one entry per axis, following the twelve-entry
        /// scale grid.
        /// </summary>
        Incl_BX = 270,
        Incl_BY = 275,
        Incl_BZ = 280,

        Incl_AX0 = 285,
        Incl_AY0 = 290,
        Incl_AZ0 = 295,

        Incl_RotX = 300,
        Incl_RotY = 305,
        Incl_RotZ = 310,

        Incl_ZeroUpX = 315,
        Incl_ZeroDownX = 320,
        Incl_ZeroUpY = 325,
        Incl_ZeroDownY = 330,
        Incl_ZeroUpZ = 335,
        Incl_ZeroDownZ = 340,

        /// <summary>
        /// The spare entries hold their slots in the sequence, so the gyro entries stay at 355 and
        /// 360.
        /// </summary>
        Spare4 = 345,
        Spare5 = 350,

        Gyro_ScaleUp = 355,
        GyroScaleDown = 360,

        Spare6 = 365,
        Spare7 = 370,
        Spare8 = 375,
        Spare9 = 380,
    }
}
