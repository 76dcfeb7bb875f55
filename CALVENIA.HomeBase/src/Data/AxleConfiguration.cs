/*
 * Describes a named vehicle axle configuration as a list of frames, each holding its axles, and
 * stores it as XML. Every property setter raises PropertyChanged only when the value actually
 * changes, so bound views are not refreshed needlessly. Save first copies parallelism limits from
 * each frame's parallel axle onto the frame. It then serializes the whole object, frames and axles
 * included, to a file named after the configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Data;

[Serializable]
[XmlRoot("AxleConfiguration")]
public class AxleConfiguration : INotifyPropertyChanged
{
    /// <summary>
    /// Public field rather than property; XmlSerializer writes public fields too, so the frames and
    /// their axles end up in the saved file.
    /// </summary>
    public List<FrameType>? Frames;

    public event PropertyChangedEventHandler? PropertyChanged;

    #region Properties

    /// <summary>
    /// Vehicle type is kept as an int and starts as the Truck member of cs.VehicleTypes.
    /// </summary>
    private int _vehicleType = (int)cs.VehicleTypes.Truck;

    public int VehicleType
    {
        get => _vehicleType;
        set
        {
            if (_vehicleType == value) return;
            _vehicleType = value;
            OnPropertyChanged("VehicleType");
        }
    }

    private string _name = string.Empty;

    public string Name
    {
        get => _name;
        set
        {
            if (_name == value) return;
            // Limit name length
            const int maxLength = 50;
            // Values longer than 50 characters are cut, so a 60-character name is stored as its
            // first 50.
            _name = value.Length <= maxLength ? value : value.Substring(0, maxLength);
            OnPropertyChanged("Name");
        }
    }

    private bool _rightSteered = false;

    public bool RightSteered
    {
        get => _rightSteered;
        set
        {
            if (_rightSteered == value) return;
            _rightSteered = value;
            OnPropertyChanged("RightSteered");
        }
    }

    private string _manufacturer = string.Empty;

    public string Manufacturer
    {
        get => _manufacturer;
        set
        {
            if (_manufacturer == value) return;
            _manufacturer = value;
            OnPropertyChanged("Manufacturer");
        }
    }

    private string _model = string.Empty;

    public string Model
    {
        get => _model;
        set
        {
            if (_model == value) return;
            _model = value;
            OnPropertyChanged("Model");
        }
    }

    private string _modelYear = string.Empty;

    public string ModelYear
    {
        get => _modelYear;
        set
        {
            if (_modelYear == value) return;
            _modelYear = value;
            OnPropertyChanged("ModelYear");
        }
    }

    #endregion

    /// <summary>
    /// Returns the name of the axle configuration
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        return Name;
    }

    public void Save()
    {
        // Set frame parallelism Min/Max
        foreach (var frame in Frames)
        {
            // A frame with no parallel axle keeps NoValue for both limits.
            var min = Global.Const.NoValue;
            var max = Global.Const.NoValue;

            foreach (var axle in frame.Axles)
            {
                // When several axles are parallel the loop keeps overwriting, so the last parallel
                // axle in the list sets the frame's limits.
                if (!axle.IsParallel) continue;

                min = axle.ParallelismMin;
                max = axle.ParallelismMax;
            }

            frame.ParallelismMin = min;
            frame.ParallelismMax = max;
        }

        // Serializable items list
        var types = new List<Type>();
        types.Add(typeof(FrameType));
        types.Add(typeof(AxleType));

        XmlSerializer serializer;

        // Save our configuration
        try
        {
            // The file goes into a Configurations folder relative to the working directory.
            // EscapeDataString turns characters such as spaces into percent codes, so "My Truck"
            // becomes "My%20Truck.xml". The using declaration disposes and flushes the writer when
            // the try block ends.
            using var file = XmlWriter.Create($"Configurations\\{Uri.EscapeDataString(Name)}.xml");
            // FrameType and AxleType are passed as extra types so the serializer can handle the
            // nested lists.
            serializer = new XmlSerializer(typeof(AxleConfiguration), types.ToArray());
            serializer.Serialize(file, this);
        }
        catch (Exception ex)
        {
            // The error is logged only when a main log exists, then shown in a modal box; the
            // exception is not rethrown, so Save returns normally after a failure.
            Global.MainLog?.Error(typeof(AxleConfiguration), nameof(Save), ex);

            var msg = new WPFUtilities.MessageBox("Error", "Unable to save configuration!\n\n" + ex.Message, "Ok",
                "Cancel");
            msg.ShowDialog();
        }
    }

    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
