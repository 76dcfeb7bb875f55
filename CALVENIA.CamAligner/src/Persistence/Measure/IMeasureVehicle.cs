/*
 * Defines a bindable vehicle record with two frame lists, before and after, each paired with a
 * current frame, plus vehicle criteria, read-only identity fields and temporary session data.
 */
using CALVENIA.CamAligner.Persistence.Criteria;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    public interface IMeasureVehicle : INotifyPropertyChanged
    {
        #region Commands
        ICommand SaveCommand { get; }
        ICommand LoadCommand { get; }
        #endregion
        /// <summary>
        /// The lists hold the concrete MeasureFrame type, while the current-frame properties take
        /// the IMeasureFrame interface.
        /// </summary>
        IList<MeasureFrame> FramesBefore { get; }
        IList<MeasureFrame> FramesAfter { get; }

        IMeasureFrame CurrentFrameBefore { get; set; }
        IMeasureFrame CurrentFrameAfter { get; set; }

        ICriteriaVehicle Criteria { get; set; }

        Task LoadAsync();
        Task SaveAsync(bool propagate);

        string VIN { get; }
        bool RightHandDrive { get; }
        bool IsTrailer { get; }
        bool IsVan { get; }
        string Manufacturer { get; }
        string Model { get; }
        string RegNumber { get; }

        IVehicleSessionData TempSessionData { get; set; }
    }
}
