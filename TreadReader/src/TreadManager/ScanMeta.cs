/*
 * Holds the metadata sent with a scan: device identity, app and firmware versions, and threshold
 * values, written to and read from JSON under the key names set by the Newtonsoft attributes. The
 * four properties raise PropertyChanged only when the assigned value differs from the stored one.
 * The threshold members are plain fields filled from ApiSettings.Workshop when an instance is
 * built, and they raise no notifications.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using TreadManager.Helpers;
using TreadReader;

namespace TreadManager {
  public class ScanMeta : INotifyPropertyChanged {
    private string _deviceIdBack = "";
    [JsonProperty(PropertyName = "deviceId")]
    public string DeviceId {
      get { return this._deviceIdBack; }
      set {
        // Ordinal comparison makes a change of case alone count as a change and raise a
        // notification, while assigning an identical string does nothing.
        if (string.Equals(this._deviceIdBack, value, StringComparison.Ordinal)) return;
        this._deviceIdBack = value;
        this.OnPropertyChanged(nameof (DeviceId));
      }
    }

    private DeviceType _deviceTypeBack;
    [JsonProperty(PropertyName = "deviceType")]
    [JsonConverter(typeof (DeviceTypeConverter))]
    public DeviceType deviceType {
      get { return this._deviceTypeBack; }
      set {
        // Values equal under DeviceType's == skip both the store and the notification.
        if (this._deviceTypeBack == value) return;
        this._deviceTypeBack = value;
        this.OnPropertyChanged(nameof (deviceType));
      }
    }

    private string _appVersionBack = "";
    [JsonProperty(PropertyName = "appVersion")]
    public string appVersion {
      get { return this._appVersionBack; }
      set {
        if (string.Equals(this._appVersionBack, value, StringComparison.Ordinal)) return;
        this._appVersionBack = value;
        this.OnPropertyChanged(nameof (appVersion));
      }
    }

    private string _firmwareVersionBack = "";
    [JsonProperty(PropertyName = "firmwareVersion")]
    public string firmwareVersion {
      get { return this._firmwareVersionBack; }
      set {
        if (string.Equals(this._firmwareVersionBack, value, StringComparison.Ordinal)) return;
        this._firmwareVersionBack = value;
        this.OnPropertyChanged(nameof (firmwareVersion));
      }
    }

    /// <summary>
    /// Each string is taken once, at construction, so later changes to ApiSettings.Workshop leave
    /// existing instances unchanged.
    /// </summary>
    [JsonProperty(PropertyName = "summerhiTH")]
    public string summerhiTH = ApiSettings.Workshop.TreadDepthWarningThresholdSummer.ToString();
    [JsonProperty(PropertyName = "summerloTH")]
    public string summerloTH = ApiSettings.Workshop.TreadDepthFailThresholdSummer.ToString();
    [JsonProperty(PropertyName = "winterhiTH")]
    public string winterhiTH = ApiSettings.Workshop.TreadDepthWarningThresholdWinter.ToString();
    [JsonProperty(PropertyName = "winterloTH")]
    public string winterloTH = ApiSettings.Workshop.TreadDepthFailThresholdWinter.ToString();
    [JsonProperty(PropertyName = "misalignedTH")]
    public string misalignedTH = ApiSettings.Workshop.MisalignedThreshold.ToString();
    [JsonProperty(PropertyName = "misinflatedTH")]
    public string misinflatedTH = ApiSettings.Workshop.MisinflatedThreshold.ToString();
    [JsonProperty(PropertyName = "UnevenTH")]
    public string UnevenTH = ApiSettings.Workshop.UnevenWearThreshold.ToString();

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName) {
      // Copying the delegate to a local first means a handler removed after the null check cannot
      // cause a null invocation.
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
