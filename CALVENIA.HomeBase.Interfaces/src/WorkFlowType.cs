namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Enumeration WorkFlowType<br/>
    /// Represents the types of workflow, either Front or Back, in a vehicle aligner system.
    /// </summary>
    public enum WorkFlowType
    {
        /// <summary>
        /// Enum value Front<br/>
        /// Indicates the workflow for the front of the vehicle.
        /// </summary>
        Front,

        /// <summary>
        /// Enum value Back<br/>
        /// Indicates the workflow for the back of the vehicle.
        /// </summary>
        Back,
    }
}
