/*
 * Holds one after-measurement of caster, camber and cross caster for the current order's current
 * after-frame axle, which it binds to at creation. Values start as NaN and are filled in by the
 * view model's calculation; SaveAsync copies them onto the axle's wheels and persists the axle,
 * while LoadAsync copies stored values back. The string properties format each value in the
 * configured caster or camber unit and are notified when their value is set.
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
        /// <summary>
        /// Captured once in the constructor; later changes to the order's current axle do not
        /// change which axle this measurement saves to.
        /// </summary>
        private readonly IMeasureAxle _axle;

        private double _leftCamber = double.NaN;
        private double _rightCamber = double.NaN;
        private double _leftCaster = double.NaN;
        private double _rightCaster = double.NaN;
        private double _crossCaster = double.NaN;

        /// <summary>
        /// The property chain has no null checks, so a missing order, vehicle or frame also fails
        /// with NullReferenceException before the explicit check for a null axle.
        /// </summary>
        private CasterMeasurement()
        {
            _axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;

            if (_axle is not null) return;
            throw new NullReferenceException("Could not obtain the after primary steering axle from the current order.");
        }

        public static CasterMeasurement NewAfterMeasurement()
        {
            return new CasterMeasurement();
        }

        /// <summary>
        /// Copies every value, including ones still NaN because no calculation ran, then saves the
        /// axle, passing true.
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
        /// Reloads the axle first so the values copied back are the stored ones; each setter raises
        /// its change notifications.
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

        public string LeftCasterString => Angle.Format(LeftCaster, Global.HomeBaseConfiguration.UnitCaster, false);
        /// <summary>
        /// Converted from mmm to degrees on each read; no change notification is raised for it when
        /// LeftCaster changes.
        /// </summary>
        public double LeftCasterValue => LeftCaster.ToDegreesFromMmm();

        public double LeftCaster
        {
            get => _leftCaster;
            set
            {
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

        public string LeftCamberString => Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber, false);

        /// <summary>
        /// Unlike the caster setters, this raises a change only for LeftCamberString, not for
        /// LeftCamber itself; RightCamber and CrossCaster behave the same way.
        /// </summary>
        public double LeftCamber
        {
            get => _leftCamber;
            set
            {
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

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
