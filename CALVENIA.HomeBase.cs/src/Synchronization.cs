/*
 * Plain holder for one synchronization row: the order and order detail it concerns, the PC and
 * device names, created and updated times, a session id, and integer status, action and result
 * codes whose meanings are not defined here. It has no logic.
 */
using System;
namespace CALVENIA.HomeBase.cs
{
    /// <summary>
    /// A row of the Synchronizations table.
    /// </summary>
    public class Synchronization
    {
        public Synchronization()
        {
        }

        public int SynchronizationId { get; set; }
        public int OrderId { get; set; }
        public int OrderDetailId { get; set; }
        public int Cockie { get; set; }
        public int Status { get; set; }
        public int Action { get; set; }
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }
        public string PCName { get; set; }
        public string DeviceName { get; set; }
        public int Result { get; set; }
        public int SessionId { get; set; }
    }
}
