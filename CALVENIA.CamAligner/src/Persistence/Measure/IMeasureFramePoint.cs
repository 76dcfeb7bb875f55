/*
 * Defines one measured frame point as a bindable object: an angle, distance and scale value with
 * an orientation and point group, and synchronous Load and Save alongside matching commands.
 */
using CALVENIA.CamAligner.Persistence.Enums;
using System.ComponentModel;
using System.Windows.Input;

namespace CALVENIA.CamAligner.Persistence.Measure
{
    public interface IMeasureFramePoint : INotifyPropertyChanged
    {
        ICommand SaveCommand { get; }
        ICommand LoadCommand { get; }

        double Distance { get; set; }
        double ScaleValue { get; set; }
        AngleOrientation AngleOrientation { get; set; }
        int PointGroup { get; set; }
        bool IsReference { get; }
        int PointId { get; }
        double Angle { get; set; }

        void Load();
        void Save();
    }
}
