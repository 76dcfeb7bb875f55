/*
 * Serial word lengths; each value equals its number of data bits.
 */
namespace CallaRio.CameraController.Adapter.Connectors.Enums
{
    public enum SerialWordLength { BITS_7 = 7, BITS_8 = 8 }
}
