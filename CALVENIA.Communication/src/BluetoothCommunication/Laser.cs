namespace CALVENIA.Communication.BluetoothCommunication
{
  public enum LASER_Statuscode : byte
  {
    SUCCESS = 0x01,
    CONVERSION_ERROR = 0x02,
    ERROR = 0x03,
    // Names DistanceLaser reports with.
    Succes = SUCCESS,
    Fail = CONVERSION_ERROR,
    Error = ERROR
  }

  public enum LASER_Command : byte
  {
    /// <summary>
    /// 0x00 is also the default value of an uninitialised field of this type.
    /// </summary>
    None = 0x00,
    Point = 0x50,
    Listen = 0x4C,
    Measure = 0x53,
    Continuous = 0x43,
    GetSerialNumber = 0x47,
    // Names the i-track screens send: the beam is the pointer, and the "battery" query is answered
    // with the serial-number string that CentreLineToolStatus stores.
    LASER_BEAM = Point,
    Battery = GetSerialNumber
  }
}
