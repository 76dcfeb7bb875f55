/*
 * Backs one selectable ADAS mode entry for data binding, holding the mode fixed at construction, a
 * border thickness that also encodes selection, and a visibility flag. Visibility stays false
 * until UpdateVisibility copies the matching equipment flag from the global configuration, and
 * each setter raises PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CALVENIA.WPFUtilities.Annotations;

namespace CALVENIA.CamAligner.Pages.Adas;

public class AdasSelectModel : INotifyPropertyChanged
{
    private readonly AdasMode _mode;
    /// <summary>
    /// Starts at 1, so a new entry is unselected until the thickness is set to 5.
    /// </summary>
    private int _borderThickness = 1;
    private bool _isVisible;

    public AdasSelectModel(AdasMode mode)
    {
        _mode = mode;
    }

    public int BorderThickness
    {
        get => _borderThickness;
        set
        {
            _borderThickness = value;
            OnPropertyChanged();
            // IsSelected has no setter, so its change notice must be raised here or bindings to it
            // go stale.
            OnPropertyChanged(nameof(IsSelected));
        }
    }

    public bool IsVisible
    {
        get => _isVisible;
        set
        {
            _isVisible = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Selection is read off the border, and only a thickness of exactly 5 counts as selected.
    /// Every BorderThickness change also raises a change of IsSelected.
    /// </summary>
    public bool IsSelected => BorderThickness == 5;

    public void UpdateVisibility()
    {
        var equipment = Global.HomeBaseConfiguration.Equipment;

        // A mode matched by no case leaves IsVisible unchanged, keeping false or its last value.
        switch (_mode)
        {
            case AdasMode.AccBraritia:
                IsVisible = equipment.ACCBraritia;
                break;
            case AdasMode.AccRadar:
                IsVisible = equipment.ACCRadar;
                break;
            case AdasMode.Ldws:
                IsVisible = equipment.LDWSTorronix;
                break;
            case AdasMode.ManMfc:
                IsVisible = equipment.ManMFC;
                break;
            case AdasMode.FLRFLC:
                IsVisible = equipment.FLRFLC;
                break;
            case AdasMode.SideRadar:
                IsVisible = equipment.SideRadar;
                break;
            case AdasMode.MANRadar:
                IsVisible = equipment.MANRadar;
                break;
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // The null check skips raising when nothing is subscribed.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
