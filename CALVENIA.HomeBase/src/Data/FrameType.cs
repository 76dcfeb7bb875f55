/*
 * Groups the axles of one frame with the parallelism limits that AxleConfiguration.Save copies
 * from its parallel axle; both limits start as NoValue.
 */
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Data;

public class FrameType
{
    public List<AxleType>? Axles;
    public double ParallelismMin { get; set; }
    public double ParallelismMax { get; set; }

    public FrameType()
    {
        ParallelismMin = Global.Const.NoValue;
        ParallelismMax = Global.Const.NoValue;
    }
}
