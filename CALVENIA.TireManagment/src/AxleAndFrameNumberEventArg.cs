using System;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// The axle and frame picked in the vehicle view; the constructor takes the axle first.
    /// </summary>
    public class AxleAndFrameNumberEventArg : EventArgs
    {
        public AxleAndFrameNumberEventArg(int axleNumber, int frameNumber)
        {
            AxleNumber = axleNumber;
            FrameNumber = frameNumber;
        }

        public int AxleNumber { get; }

        public int FrameNumber { get; }
    }
}
