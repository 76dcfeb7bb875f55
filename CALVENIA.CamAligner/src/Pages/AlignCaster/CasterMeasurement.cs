/*
 * Holds camber, caster and cross-caster readings for a view to bind to, copying them between its
 * own fields and the current axle of the current order's "after" frame. LoadAsync refreshes the
 * axle and copies its values in through the property setters, which raise PropertyChanged so bound
 * text updates. SaveAsync copies the five values back onto the axle's wheels and the axle, then
 * persists the axle. Until LoadAsync runs or values are assigned, every reading is NaN, and NaN is
 * what SaveAsync would write.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.Math;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.AlignCaster
{
    public class CasterMeasurement : INotifyPropertyChanged
    {
        private readonly IMeasureAxle _axle;

        private double _leftCamber = double.NaN;
        private double _rightCamber = double.NaN;
        private double _leftCaster = double.NaN;
        private double _rightCaster = double.NaN;
        private double _crossCaster = double.NaN;

        private CasterMeasurement()
        {
            // The axle reference is read once here, so later changes to the current order or axle
            // aren't seen by this instance.
            _axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            if (_axle == null) throw new NullReferenceException("Could not obtain the after primary steering axle from the current order.");
        }

        /// <summary>
        /// The constructor is private, so this method is the only way to create an instance.
        /// </summary>
        public static CasterMeasurement NewAfterMeasurement()
        {
            return new CasterMeasurement();
        }

        #region Actions

        /// <summary>
        /// All five values are written before the axle's own SaveAsync is awaited, so the saved
        /// state includes every reading at once.
        /// </summary>
        public async Task SaveAsync()
        {
            _axle.LeftWheel.Camber = LeftCamber;
            _axle.LeftWheel.Caster = LeftCaster;
            _axle.RightWheel.Camber = RightCamber;
            _axle.RightWheel.Caster = RightCaster;
            _axle.CrossCaster = CrossCaster;
            await _axle.SaveAsync(true);
        }

        /// <summary>
        /// The axle is loaded first, so the values copied in come from the freshly loaded axle
        /// rather than the cached one.
        /// </summary>
        public async Task LoadAsync()
        {
            await _axle.LoadAsync();
            LeftCamber = _axle.LeftWheel.Camber;
            LeftCaster = _axle.LeftWheel.Caster;
            RightCamber = _axle.RightWheel.Camber;
            RightCaster = _axle.RightWheel.Caster;
            CrossCaster = _axle.CrossCaster;
        }

        #endregion

        #region Properties

        #region Caster

        /// <summary>
        /// The text is recomputed on each read using the caster unit from the configuration at that
        /// moment.
        /// </summary>
        public string LeftCasterString => Angle.Format(LeftCaster, Global.HomeBaseConfiguration.UnitCaster, false);

        /// <summary>
        /// Computed on each read with the ToDegreesFromMmm extension; no PropertyChanged is raised
        /// under this name.
        /// </summary>
        public double LeftCasterValue => LeftCaster.ToDegreesFromMmm();

        public double LeftCaster
        {
            get => _leftCaster;
            set
            {
                // Two notifications are raised, one for LeftCaster itself through CallerMemberName
                // and one for its formatted text.
                _leftCaster = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(LeftCasterString));
            }
        }

        public string RightCasterString => Angle.Format(RightCaster, Global.HomeBaseConfiguration.UnitCaster, false);

        public double RightCasterValue => RightCaster.ToDegreesFromMmm();

        public double RightCaster
        {
            get => _rightCaster;
            set
            {
                _rightCaster = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(RightCasterString));
            }
        }

        #endregion

        #region Camber

        public string LeftCamberString => Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber, false);

        public double LeftCamber
        {
            get => _leftCamber;
            set
            {
                // Only the formatted text name is notified here, so bindings to LeftCamber
                // directly get no change notice.
                _leftCamber = value;
                OnPropertyChanged(nameof(LeftCamberString));
            }
        }

        public string RightCamberString => Angle.Format(RightCamber, Global.HomeBaseConfiguration.UnitCamber, false);

        public double RightCamber
        {
            get => _rightCamber;
            set
            {
                _rightCamber = value;
                OnPropertyChanged(nameof(RightCamberString));
            }
        }

        #endregion

        #region Cross Caster

        /// <summary>
        /// Cross caster is formatted with the caster unit, not the camber unit.
        /// </summary>
        public string CrossCasterString => Angle.Format(CrossCaster, Global.HomeBaseConfiguration.UnitCaster, false);

        public double CrossCaster
        {
            get => _crossCaster;
            set
            {
                _crossCaster = value;
                OnPropertyChanged(nameof(CrossCasterString));
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// This handles how to use the information from PropertyChanged. Normally used for updating GUI.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is used in setter properties to determine if something has changed. If it has, then it will update any controls/UI that uses it
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call means raising with no subscribers does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
