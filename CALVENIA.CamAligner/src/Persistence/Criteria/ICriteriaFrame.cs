/*
 * A frame's criteria: its axle list, a settable current axle that may be null, the drive side and
 * a parallelism limit.
 */
using System;
using System.Collections.Generic;

namespace CALVENIA.CamAligner.Persistence.Criteria
{
    public interface ICriteriaFrame
    {
        IList<CriteriaAxle> Axles { get; }
        ICriteriaAxle? CurrentAxle { get; set; }
        Boolean RightHandDrive { get; }
        (Double min, Double max) ParallelismLimit { get; }
    }
}
