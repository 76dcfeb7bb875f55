/*
 * Holds one axle's result values, paired with the axle they belong to and a trailer flag, both
 * fixed at construction.
 */
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Persistence.Measure;

namespace CALVENIA.CamAligner.Controls;

public class ResultAxleControlData
{
    public ResultAxleControlData(IMeasureAxle baseAxle, bool isTrailer)
    {
        BaseAxle = baseAxle;
        IsTrailer = isTrailer;
    }

    /// <summary>
    /// Set only by the constructor, while each result value below can be assigned on its own.
    /// </summary>
    public IMeasureAxle BaseAxle { get; }
    public bool IsTrailer { get; }

    /// <summary>
    /// Every value starts as NaN, so a value that is never assigned stays distinct from a measured
    /// zero.
    /// </summary>
    public double SteeringBox { get; set; } = double.NaN;
    public double Offset { get; set; } = double.NaN;
    public double OutOfSquare { get; set; } = double.NaN;
    public double TotalToe { get; set; } = double.NaN;
    public double LeftToe { get; set; } = double.NaN;
    public double RightToe { get; set; } = double.NaN;
    public double LeftCamber { get; set; } = double.NaN;
    public double RightCamber { get; set; } = double.NaN;
    public double LeftMaxTurn { get; set; } = double.NaN;
    public double RightMaxTurn { get; set; } = double.NaN;
    public double LeftCaster { get; set; } = double.NaN;
    public double RightCaster { get; set; } = double.NaN;
    public double LeftKPI { get; set; } = double.NaN;
    public double RightKPI { get; set; } = double.NaN;
    public double LeftTOOT { get; set; } = double.NaN;
    public double RightTOOT { get; set; } = double.NaN;
    public double TwinSteer { get; set; } = double.NaN;
}
