/*
 * Wraps a stored frame point record for data binding and converts values through the shared
 * DbHandler: the no-value sentinel reads as NaN, and NaN is written back as the sentinel. Each
 * setter marks the point as changed. Save writes the record through the command service's order
 * subject and then updates the order detail, but only when a change is pending, and clears the
 * flag afterwards. Angle orientation is derived from the stored point number, and a static method
 * gives the reverse mapping.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.HomeBase;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.MVVMBase;
using FramePoint = CALVENIA.HomeBase.cs.FramePoint;

namespace CALVENIA.CamAligner.Persistence.Measure;

public class MeasureFramePoint : IMeasureFramePoint, INotifyPropertyChanged
{
    private readonly FramePoint _framePoint;
    /// <summary>
    /// Set by every setter and cleared only after Save has written; while false, Save does nothing.
    /// </summary>
    private bool _changed;

    public MeasureFramePoint(FramePoint framePoint)
    {
        _framePoint = framePoint;
        SaveCommand = new AsyncCommand(OnSave);
        LoadCommand = new AsyncCommand(OnLoad);
    }
    private void OnSave()
    {
        Save();
    }
    public void Save()
    {
        // Skips the write and the order detail update when nothing has changed since the last
        // save.
        if (_changed == false) return;
        Global.CommandService.OrderSubject.SaveFramePoint(_framePoint);
        MeasureOrder.UpdateOrderDetail();
        // Cleared only after both calls return, so if one of them throws, the flag stays set and a
        // later Save writes again.
        _changed = false;
    }
    private void OnLoad()
    {
        Load();
    }
    public void Load()
    {
    }
    public ICommand SaveCommand { get; }
    public ICommand LoadCommand { get; }
    public int PointId => _framePoint.FramePointId;
    public double Distance { get => Global.DbHandler.SafeGetValue(_framePoint.Distance);
        set
        {
            _framePoint.Distance = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public double ScaleValue { get => Global.DbHandler.SafeGetValue(_framePoint.ScaleValue);
        set
        {
            _framePoint.ScaleValue = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public double Angle { get => Global.DbHandler.SafeGetValue(_framePoint.Angle);
        set
        {
            _framePoint.Angle = Global.DbHandler.SafeSetValue(value);
            _changed = true;
        }
    }

    public int PointGroup { get => (int) Global.DbHandler.SafeGetValue(_framePoint.PointGroup);

        set
        {
            // Stored as given, without sentinel conversion, unlike the double setters.
            _framePoint.PointGroup = value;
            _changed = true;
        }
    }
    public bool IsReference
    {
        get
        {
            _ = Global.DbHandler.SafeGetValue(_framePoint.PointGroup);
            // A point is a reference only when its point number is 5 and its stored scale value is
            // positive; a sentinel scale of -100000 therefore never counts.
            return AngleOrientation == AngleOrientation.Reference && _framePoint.ScaleValue > 0;
        }
    }

    public AngleOrientation AngleOrientation
    {
        // Point numbers 1 to 5, 10 and 11 map to named orientations; any other number, such as 7,
        // reads as Unknown.
        get => _framePoint.PointNumber switch
        {
            1 => AngleOrientation.LeftVertical,
            2 => AngleOrientation.RightVertical,
            3 => AngleOrientation.LeftHorizontal,
            4 => AngleOrientation.RightHorizontal,
            5 => AngleOrientation.Reference,
            10 => AngleOrientation.ExtraFrameData1,
            11 => AngleOrientation.ExtraFrameData2,
            _ => AngleOrientation.Unknown
        };
        set
        {
            _changed = true;
            _framePoint.PointNumber = GetPointNumberFromAngleOrientation(value);
        }
    }
    public static int GetPointNumberFromAngleOrientation(AngleOrientation angleOrientation)
    {
        // Unknown and any unlisted orientation give -1, which the getter then reads back as
        // Unknown.
        int retValue = angleOrientation switch
        {
            AngleOrientation.LeftVertical => 1,
            AngleOrientation.RightVertical => 2,
            AngleOrientation.LeftHorizontal => 3,
            AngleOrientation.RightHorizontal => 4,
            AngleOrientation.Reference => 5,
            AngleOrientation.ExtraFrameData1 => 10,
            AngleOrientation.ExtraFrameData2 => 11,
            _ => -1
        };
        return retValue;
    }
    public event PropertyChangedEventHandler? PropertyChanged;
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName]string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
