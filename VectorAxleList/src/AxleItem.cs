/*
 * Holds one axle's settings as mutable public fields; the frame defaults to 1.
 */
using System.Windows;
using System.Windows.Controls;

namespace VectorAxleList
{
    public class AxleItem
    {
        public int type;
        public bool driven;
        public bool rightSteer;
        public int frameNumber = 1;
    }
}
