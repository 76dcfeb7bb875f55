/*
 * Keeps the current measurement order, loads it for the plugin host's current order id, and
 * re-raises any change inside the order as a CurrentOrder change for bindings. Double values are
 * stored with the sentinel -100000 in place of NaN: SafeSetValue turns NaN into it and
 * SafeGetValue turns it back. CurrentOrder is null until LoadAsync has completed, so SetCurrent
 * and SaveAsync depend on it having run. The static CurrentOrderNumberId is shared by every
 * instance and lets LoadAsync skip reloading the same order unless forced.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.Annotations;

namespace CALVENIA.CamAligner.Persistence;
using Math = System.Math;
public class DbHandler : IDbHandler, INotifyPropertyChanged
{

    private const double NoValueValue = -100000;
    /// <summary>
    /// Any stored value within 0.001 of the sentinel, such as -100000.0005, counts as no value.
    /// </summary>
    private const double NoValueTolerance = 0.001;
    // Statics
    public static int CurrentOrderNumberId = -1;
    // Ctors and Dtor
    public DbHandler()
    {
        SaveCommand = new SimpleCommand(OnSave);
        
    }
    ~DbHandler()
    {
        // Detaches from the order so its events no longer hold a path back to this handler.
        if (CurrentOrder != null) CurrentOrder.PropertyChanged -= CurrentOrder_PropertyChanged;
    }
    public ICommand SaveCommand { get; }

    
    public double NoValue => NoValueValue;

    public bool HasNoValue(double value)
    {
        return Math.Abs(value - NoValueValue) < NoValueTolerance;
    }
    public double SafeSetValue(double value)
    {
        return double.IsNaN(value)
            ? NoValue
            : value;
    }
    public double SafeGetValue(double value)
    {
        return HasNoValue(value)
            ? double.NaN
            : value;
    }




    
    public IMeasureOrder CurrentOrder { get; private set; }
    /// <summary>
    /// Uses the same frame index in the before and after lists and the same axle index in each
    /// frame, so both indexes must be valid in both lists.
    /// </summary>
    public void SetCurrent(int frameIndex, int axleIndex)
    {
        CurrentOrder.Vehicle.CurrentFrameAfter = CurrentOrder.Vehicle.FramesAfter[frameIndex];
        CurrentOrder.Vehicle.CurrentFrameBefore = CurrentOrder.Vehicle.FramesBefore[frameIndex];
        CurrentOrder.Vehicle.CurrentFrameAfter!.CurrentAxle = CurrentOrder.Vehicle.FramesAfter[frameIndex].Axles[axleIndex];
        CurrentOrder.Vehicle.CurrentFrameBefore!.CurrentAxle = CurrentOrder.Vehicle.FramesBefore[frameIndex].Axles[axleIndex];

        OnPropertyChanged(nameof(CurrentOrder));
    }



    public async Task LoadAsync(bool force)
    {
        // Same order id and no force: the loaded order is kept as is.
        if (Global.PluginHost.CurrentOrderId == CurrentOrderNumberId && !force) return;

        CurrentOrderNumberId = Global.PluginHost.CurrentOrderId;
        // Unsubscribes from the old order before it is replaced so it stops relaying
        // notifications.
        if (CurrentOrder != null) CurrentOrder.PropertyChanged -= CurrentOrder_PropertyChanged;

        CurrentOrder = new MeasureOrder(new CriteriaOrder());
        await CurrentOrder.LoadAsync();
        // Subscribes only after loading, so changes raised while loading are not relayed.
        CurrentOrder.PropertyChanged += CurrentOrder_PropertyChanged;
        // Selects the first frame and first axle, which requires at least one of each.
        SetCurrent(0,0);
    }
    private void CurrentOrder_PropertyChanged(object sender,PropertyChangedEventArgs e)
    {
        OnPropertyChanged(nameof(CurrentOrder));
    }
    
    private async void OnSave()
    {
        await SaveAsync();
    }

    public async Task SaveAsync()
    {
        // Passes true to the order's own save.
        await CurrentOrder.SaveAsync(true);
    }





    public event PropertyChangedEventHandler? PropertyChanged;
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName]string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
