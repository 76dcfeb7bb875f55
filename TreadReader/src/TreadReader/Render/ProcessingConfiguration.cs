/*
 * Groups on/off switches for processing steps; every property starts as true, so a fresh instance
 * enables all of them until callers switch individual ones off.
 */
namespace TreadReader.Render
{
    public class ProcessingConfiguration
    {
        public bool RemoveWings
        {
            get; set;
        } = true;
        public bool RemoveSpots
        {
            get; set;
        } = true;
        public bool RemoveBottom
        {
            get; set;
        } = true;
        public bool TapperEdge
        {
            get; set;
        } = true;
        public bool FilterArea
        {
            get; set;
        } = true;
        public bool FilterUnderTreadAvg
        {
            get; set;
        } = true;
        public bool FilterMinWidth
        {
            get; set;
        } = true;
        public bool FilterMinHeight
        {
            get; set;
        } = true;
    }
}
