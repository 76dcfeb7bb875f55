namespace TreadManager
{
    /// <summary>
    /// Settings of the workshop the scans are made for.
    /// </summary>
    public static class ApiSettings
    {
        public static WorkshopSettings Workshop { get; set; } = new WorkshopSettings();
    }

    /// <summary>
    /// Tread depth limits in mm: at or above Warning is a pass, below Fail is a fail; the wear
    /// thresholds are the depth differences across the tread that name a defect.
    /// </summary>
    public class WorkshopSettings
    {
        public double TreadDepthWarningThresholdSummer { get; set; } = 3;
        public double TreadDepthFailThresholdSummer { get; set; } = 1.6;
        public double TreadDepthWarningThresholdWinter { get; set; } = 4;
        public double TreadDepthFailThresholdWinter { get; set; } = 3;
        public double MisalignedThreshold { get; set; } = 1.5;
        public double MisinflatedThreshold { get; set; } = 1;
        public double UnevenWearThreshold { get; set; } = 2;
    }
}
