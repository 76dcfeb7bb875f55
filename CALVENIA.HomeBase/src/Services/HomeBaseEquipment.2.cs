/*
 * Exposes on/off equipment flags as boolean properties that read and write same-named values on
 * Settings.Default, so the flags live in that shared settings object, not in fields here. Each
 * setter stores the value and then raises EquipmentChanged with the property's name. Setters raise
 * the event even when the value is unchanged. No member here saves the settings.
 */
using CALVENIA.HomeBase.Properties;
using System;
using System.Runtime.CompilerServices;

namespace CALVENIA.HomeBase.Services
{
    /// <summary>
    /// Holds no state of its own, so separate instances share the same flag values, but each
    /// instance raises events only to its own subscribers.
    /// </summary>
    public class HomeBaseEquipment : Interfaces.IEquipment
    {
        /// <summary>
        /// The string is the changed property's name, such as "ADAS"; handlers get no old or new
        /// value and must read the property to learn it.
        /// </summary>
        public event EventHandler<string> EquipmentChanged;
        /// <summary>
        /// CallerMemberName makes the compiler pass the calling member's name, so a setter that
        /// calls this with no argument reports itself; for example, setting TrailerBar sends
        /// "TrailerBar".
        /// </summary>
        private void OnEquipmentChanged([CallerMemberName] string property = "")
        {
            // The null-conditional call skips raising the event when no handler is subscribed.
            EquipmentChanged?.Invoke(this, property);
        }
        #region Account Data
        #region Scales
        public bool FixedScales
        {
            get => Settings.Default.FixedScales;
            // Storing before notifying lets a handler that reads FixedScales during the event see
            // the new value.
            set { Settings.Default.FixedScales = value; OnEquipmentChanged(); }
        }
        public bool ADAS
        {
            get => Settings.Default.ADAS;
            set { Settings.Default.ADAS = value; OnEquipmentChanged(); }
        }
        public bool MobileScales
        {
            get => Settings.Default.MobileScales;
            set { Settings.Default.MobileScales = value; OnEquipmentChanged(); }
        }
        public bool CentreLineTool
        {
            get => Settings.Default.CentreLineTool;
            set { Settings.Default.CentreLineTool = value; OnEquipmentChanged(); }
        }
        public bool FrameScales
        {
            get => Settings.Default.FrameScales;
            set { Settings.Default.FrameScales = value; OnEquipmentChanged(); }
        }
        public bool TrailerMarkers
        {
            get => Settings.Default.TrailerMarkers;
            set { Settings.Default.TrailerMarkers = value; OnEquipmentChanged(); }
        }
        public bool Turntables
        {
            get => Settings.Default.Turntables;
            set { Settings.Default.Turntables = value; OnEquipmentChanged(); }
        }
        #endregion
        #region HomeBase
        public bool BusTool
        {
            get => Settings.Default.BusTool;
            set { Settings.Default.BusTool = value; OnEquipmentChanged(); }
        }
        public bool TrailerBar
        {
            get => Settings.Default.TrailerBar;
            set { Settings.Default.TrailerBar = value; OnEquipmentChanged(); }
        }
        public bool Inclinometer
        {
            get => Settings.Default.Inclinometer;
            set { Settings.Default.Inclinometer = value; OnEquipmentChanged(); }
        }
        public bool LDWSTorronix
        {
            get => Settings.Default.LDWSTorronix;
            set { Settings.Default.LDWSTorronix = value; OnEquipmentChanged(); }
        }
        public bool ACCRadar
        {
            get => Settings.Default.ACCRadar;
            set { Settings.Default.ACCRadar = value; OnEquipmentChanged(); }
        }
        public bool ManMFC
        {
            get => Settings.Default.ManMFC; set { Settings.Default.ManMFC = value; OnEquipmentChanged(); }
        }
        public bool FLRFLC
        {
            get => Settings.Default.FLRFLC; set { Settings.Default.FLRFLC = value; OnEquipmentChanged(); }
        }
        public bool ACCBraritia
        {
            get => Settings.Default.ACCBraritia; set { Settings.Default.ACCBraritia = value; OnEquipmentChanged(); }
        }
        public bool AdjustableWheelAdapter
        {
            get => Settings.Default.AdjustableWheelAdapter;
            set { Settings.Default.AdjustableWheelAdapter = value; OnEquipmentChanged(); }
        }
        public bool TowbarToolFullTrailer
        {
            get => Settings.Default.TowbarToolFullTrailer;
            set { Settings.Default.TowbarToolFullTrailer = value; OnEquipmentChanged(); }
        }
        public bool TowbarToolSemiTrailer
        {
            get => Settings.Default.TowbarToolSemiTrailer;
            set { Settings.Default.TowbarToolSemiTrailer = value; OnEquipmentChanged(); }
        }
        /// <summary>
        /// A new flag needs a matching setting on Settings.Default, because each accessor names
        /// that setting directly.
        /// </summary>
        public bool SideRadar
        {
            get => Settings.Default.SideRadar; set { Settings.Default.SideRadar = value; OnEquipmentChanged(); }
        }
        #endregion
        #endregion
    }
}
