/*
 * Contract for view models that expose minimum and maximum out-of-square and parallelism angles
 * plus a flag marking the axle parallel.
 */
using CALVENIA.HomeBase.Controls.ControlViewModels;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    internal interface IParallellAxle
    {
        AngleViewModel OutOfSquareMin { get; set; }
        AngleViewModel OutOfSquareMax { get; set; }

        AngleViewModel ParallellismMin { get; set; }
        AngleViewModel ParallellismMax { get; set; }

        bool IsParallell { get; set; }
    }
}
