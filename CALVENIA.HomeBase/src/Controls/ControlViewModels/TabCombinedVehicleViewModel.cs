/*
 * Keeps one Axles list for a combined vehicle, where the main vehicle's axles carry frame number 1
 * and the attached vehicle's axles carry frame number 2. Changing either configuration removes
 * only the axles of that frame. The main axles are rebuilt at the front of the list and the
 * attached axles at the end, so frame 1 always comes before frame 2. Only the first frame of each
 * configuration is read.
 */
using CALVENIA.HomeBase.Data;
using System.Linq;
using System.Collections.Generic;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class TabCombinedVehicleViewModel : TabVehicleViewModel
    {
        private AxleConfiguration _selectedAttachedAxleConfiguration;
        public AxleConfiguration SelectedAttachedAxleConfiguration
        {
            get { return _selectedAttachedAxleConfiguration; }
            set
            {
                // Null is ignored, so the attached configuration cannot be cleared through this
                // setter.
                if (value != null)
                {
                    if (_selectedAttachedAxleConfiguration != value)
                    {
                        // The query is lazy, so each ElementAt re-filters the current list.
                        // Removing from the highest match downward keeps the index valid: with
                        // three frame-2 axles, i runs 2, 1, 0 and each pass removes the last
                        // remaining match.
                        var _axles = Axles.Where(a => a.FrameNumber == 2);
                        for (int i = _axles.Count() - 1; i >= 0; i--)
                        {
                            Axles.Remove(_axles.ElementAt(i));
                        }

                        _selectedAttachedAxleConfiguration = value;
                        OnPropertyChanged(nameof(SelectedAttachedAxleConfiguration));

                        PopulateAttachedAxles();
                    }

                }
            }
        }

        /// <summary>
        /// Defaults to an empty list rather than null.
        /// </summary>
        public IEnumerable<AxleConfiguration> AttachedVehicles { get; set; } = new List<AxleConfiguration>();

        public override AxleConfiguration SelectedAxleConfiguration
        {
            get { return base.SelectedAxleConfiguration; }
            set
            {
                // Main axles are only removed when switching from one non-null configuration to
                // another. Setting the first value, or null, leaves Axles untouched.
                if (base.SelectedAxleConfiguration != null && value != null && base.SelectedAxleConfiguration != value)
                {
                    var _axles = Axles.Where(a => a.FrameNumber == 1);
                    for (int i = _axles.Count() - 1; i >= 0; --i)
                    {
                        Axles.Remove(_axles.ElementAt(i));
                    }
                }

                if (base.SelectedAxleConfiguration != value)
                {
                    base.SelectedAxleConfiguration = value;
                }
            }
        }

        protected override void PopulateAxleList()
        {
            // Walking backwards while inserting at index 0 keeps the frame's axle order. Because
            // each insert goes at the front, these axles end up ahead of any frame-2 axles.
            for (int i = base.SelectedAxleConfiguration.Frames[0].Axles.Count - 1; i >= 0; i--)
            {
                var tmpAxle = base.SelectedAxleConfiguration.Frames[0].Axles[i];
                Axles.Insert(0, new AxleType { Type = tmpAxle.Type, AxleNo = tmpAxle.AxleNo, FrameNumber = 1, Driven = tmpAxle.Driven, RightSteered = tmpAxle.RightSteered });
            }
        }

        private void PopulateAttachedAxles()
        {
            for (int i = 0; i <= SelectedAttachedAxleConfiguration.Frames[0].Axles.Count - 1; i++)
            {
                var tmpAxle = SelectedAttachedAxleConfiguration.Frames[0].Axles[i];
                // Appended at the end in frame order. Unlike the main axles, the Driven flag is
                // not copied.
                Axles.Insert(Axles.Count, new AxleType() { Type = tmpAxle.Type, AxleNo = tmpAxle.AxleNo, FrameNumber = 2, RightSteered = tmpAxle.RightSteered });
            }
        }
    }
}
