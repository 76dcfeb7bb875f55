/*
 * Contract for a calibration target that checks a span of float samples.
 */
using System;

namespace TreadReader.Calibration
{
    public interface ITarget
    {
        bool CheckResult(Span<float> data);
    }
}
