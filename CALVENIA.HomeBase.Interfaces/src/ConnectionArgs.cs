/*
 * Event payload with JBC and DistanceLaser handlers and a unit number.
 */
using CALVENIA.Communication.BluetoothCommunication;

namespace CALVENIA.HomeBase.Interfaces
{
    public class ConnectionArgs
    {
        public JBC JBChandler;
        public DistanceLaser DistanceLaserHandler;
        public int Unit;
    }
}
