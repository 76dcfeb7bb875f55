using System.Windows;

namespace CALVENIA.LaserAMFrame
{
    /// <summary>
    /// A page of the frame screen that LaserAMFrame keeps on its navigation stack.
    /// </summary>
    public interface INavigation
    {
        void SetSize(Size size);
        bool CanGoNext { get; }
        bool CanGoPrevious { get; }
        void MoveForward();
        void MoveBackward();
        void SwitchSaveTarget(bool againstMeasure);
        void DisplayScaleValueDifference(bool showValue);
    }

    /// <summary>
    /// A page that saves its points; LaserAMFrame saves it and tells it when the main window is
    /// activated or deactivated.
    /// </summary>
    public interface ISaveOption
    {
        bool CanSave { get; }
        void Save();
        void Activated();
        void Deactivate();
    }
}
