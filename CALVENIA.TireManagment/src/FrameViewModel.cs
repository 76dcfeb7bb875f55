using System;
using System.Collections.Generic;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// One frame of the vehicle with its axles' tyre overviews, in axle order.
    /// </summary>
    public class FrameViewModel : ViewModelBase
    {
        public event EventHandler<AxleAndFrameNumberEventArg> selectedTireAndFrame;

        public int FrameNumber { get; set; }

        /// <summary>
        /// 0 until the frame row is stored.
        /// </summary>
        public int FrameId { get; set; }

        public List<TireOverview> TireOverviewList { get; } = new List<TireOverview>();

        public void AddTireOverviewModel(TireOverview tireOverview)
        {
            TireOverviewList.Add(tireOverview);
            OnPropertyChanged(nameof(TireOverviewList));
        }

        public void ReplaceTireOverviewModel(int index, TireOverview tireOverview)
        {
            TireOverviewList[index] = tireOverview;
            OnPropertyChanged(nameof(TireOverviewList));
        }
    }
}
