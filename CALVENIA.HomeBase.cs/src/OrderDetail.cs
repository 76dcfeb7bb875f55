/*
 * Represents one order detail row whose plain columns are ordinary auto-properties, while a set of
 * extra settings is kept in a private CommentsField object rather than in fields of this class.
 * The Comment property is the only place that object is turned to or from text: reading it calls
 * Serialize, and assigning it calls DeSerialize. The settings properties forward every get and set
 * to that same object, so they and Comment share one piece of state.
 */
using System;

namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the OrderDetails table. The settings beside the columns (plugin, version, reference
    /// type, scales and tools) live in a CommentsField that is stored as the Comment column.
    /// </summary>
    public class OrderDetail
    {
        /// <summary>
        /// Created with each instance and never replaced, so Comment and every forwarding property
        /// below always reach the same settings object.
        /// </summary>
        private readonly CommentsField _comments = new CommentsField();

        public OrderDetail()
        {
        }

        public int OrderDetailId { get; set; }
        public int OrderId { get; set; }
        public decimal Price { get; set; }
        public int WorkType { get; set; }
        public int Status { get; set; }
        public int VehicleCriteriaId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Title { get; set; }
        public int PriorityId { get; set; }

        /// <summary>
        /// The stored text of the settings below; setting it reads them back.
        /// </summary>
        public string Comment
        {
            // Rebuilt from the settings object on every read and never cached, so two reads can
            // differ if a setting changed in between.
            get => _comments.Serialize();
            set => _comments.DeSerialize(value);
        }

        /// <summary>
        /// These have no backing fields: each one reads and writes a member of _comments directly.
        /// </summary>
        public string PluginTitle { get => _comments.Plugin; set => _comments.Plugin = value; }
        public string SoftwareVersion { get => _comments.Ver; set => _comments.Ver = value; }
        public ReferenceType ReferenceType { get => _comments.RefType; set => _comments.RefType = value; }
        public bool ScalesIsReverse { get => _comments.ScalesIsReverse; set => _comments.ScalesIsReverse = value; }
        public bool UseScalesOnVehicle { get => _comments.UseScalesOnVehicle; set => _comments.UseScalesOnVehicle = value; }
        public bool UseCentreLineTool { get => _comments.UseCentreLineTool; set => _comments.UseCentreLineTool = value; }
        public bool UseTrailerBar { get => _comments.UseTrailerBar; set => _comments.UseTrailerBar = value; }
        public bool UseTowbarToolFullTrailer { get => _comments.UseTowbarToolFullTrailer; set => _comments.UseTowbarToolFullTrailer = value; }
        public bool UseTowbarToolSemiTrailer { get => _comments.UseTowbarToolSemiTrailer; set => _comments.UseTowbarToolSemiTrailer = value; }
        public bool UseFixedScales { get => _comments.UseFixedScales; set => _comments.UseFixedScales = value; }
        public bool SinglesidedSteerbox { get => _comments.SinglesidedSteerbox; set => _comments.SinglesidedSteerbox = value; }
        public string TireDesignation { get => _comments.TireDesignation; set => _comments.TireDesignation = value; }
        public bool FrameTrueVerticalBend { get => _comments.FrameTrueVerticalBend; set => _comments.FrameTrueVerticalBend = value; }
    }
}
