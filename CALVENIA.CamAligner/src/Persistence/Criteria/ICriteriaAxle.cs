/*
 * Read-only criteria for one axle: its two wheels, axle type, driven and right-hand-drive flags,
 * and seven limits given as (min, max) pairs. The limits cover total toe, offset, out of square,
 * toot 20 on each side, twin-steer parallelism and steerbox.
 */
using System;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.CamAligner.Persistence.Criteria
{
    public interface ICriteriaAxle
    {
        ICriteriaWheel LeftWheel { get; }
        ICriteriaWheel RightWheel { get; }
        AxleTypes AxleType { get; }
        Boolean Driven { get; }
        Boolean RightHandDrive { get; }

        (Double min, Double max) TotalToeLimit { get; }
        (Double min, Double max) OffsetLimit { get; }
        (Double min, Double max) OutOfSquareLimit { get; }
        (Double min, Double max) Toot20LeftLimit { get; }
        (Double min, Double max) Toot20RightLimit { get; }
        (Double min, Double max) TwinSteerParallelismLimit { get; }
        (Double min, Double max) SteerboxLimit { get; }
    }
}
