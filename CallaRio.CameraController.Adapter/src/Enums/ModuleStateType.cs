/*
 * Head start-up state: waiting for the EEPROM read, then running.
 */
namespace CallaRio.CameraController.Adapter.Enums
{
    public enum ModuleStateType
    {
        INIT_WAIT_EE,
        RUNNING
    }
}
