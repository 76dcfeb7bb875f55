/*
 * Lists the current order's before-measurement frames and their axles as items, rebuilding the
 * list each time the control becomes visible.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Pages.MainPage;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.CamAligner.Controls;

public partial class CurrentAxleControl
{
    public ObservableCollection<AxleListItem> IndexAxleList { get; set; } = new ObservableCollection<AxleListItem>();

    public CurrentAxleControl()
    {
        InitializeComponent();

        // The inner list control binds to IndexAxleList through this control as its data context.
        IndexAxleListControl.DataContext = this;
    }

    private void UpdateAxleList()
    {
        IndexAxleList.Clear();

        foreach (MeasureFrame mf in Global.DbHandler.CurrentOrder.Vehicle.FramesBefore)
        {
            // Each frame is bracketed by a Frame item before its axles and a FrameBack item after
            // them.
            IndexAxleList.Add(new AxleListItem { Type = AxleTypes.Frame });
            foreach (IMeasureAxle axle in mf.Axles)
            {
                AxleTypes a = axle.AxleType;

                // Driven Stub and Tag axles are listed with the Drive type.
                if (a == AxleTypes.Stub && axle.Driven) a = AxleTypes.Drive;
                if (a == AxleTypes.Tag && axle.Driven) a = AxleTypes.Drive;

                var item = new AxleListItem
                {
                    Type = a,
                    RightSteered = Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive,
                    Selected =
                        axle == Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore?.CurrentAxle
                };

                IndexAxleList.Add(item);
            }

            IndexAxleList.Add(new AxleListItem { Type = AxleTypes.FrameBack });
        }
    }

    private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if ((bool)e.NewValue)
        {
            UpdateAxleList();
        }
    }
}
