/*
 * Contract for a data handler with change notification. It offers a save command, a nullable
 * current order, NoValue helpers for doubles, frame and axle selection, and async load and save,
 * where load takes an optional force flag.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Persistence
{
    public interface IDbHandler : INotifyPropertyChanged
    {
        ICommand SaveCommand { get; }
        IMeasureOrder? CurrentOrder { get; }
        bool HasNoValue(double value);
        double SafeSetValue(double value);
        double SafeGetValue(double value);
        public double NoValue { get; }
        void SetCurrent(int frameIndex, int axleIndex);
        Task LoadAsync(bool force = false);
        Task SaveAsync();
    }
}
