/*
 * Event data carrying a battery level as an int; ToString appends a percent sign, so 80 shows as
 * "80%".
 */
using System;

namespace TreadReader.Events
{
    public class BatteryReceivedEventArgs : EventArgs
    {
        public int Level;

        public BatteryReceivedEventArgs()
        {

        }

        public BatteryReceivedEventArgs(int level)
        {
            Level = level;
        }

        public override string ToString()
        {
            return Level.ToString() + "%";
        }
    }
}
