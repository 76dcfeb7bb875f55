/*
 * Pairs a measure vehicle, null by default, with a selected axle index.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using System;

namespace CALVENIA.CamAligner
{
    public class AxleListWithValuesCAData
    {
        public IMeasureVehicle Vehicle { get; set; } = null;
        public Int32 SelectedAxleIndex { get; set; }
    }
}
