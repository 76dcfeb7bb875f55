/*
 * Shows a Helix 3D viewport with an axle model and six segment gauges: left, right and total toe,
 * left and right camber, and an OOS value. The constructor builds and positions every gauge and
 * adds it to the viewport once. Each time the control becomes visible it reloads the axle model if
 * the current axle's type or driven flag changed, re-frames the camera and subscribes to
 * configuration changes; hiding it unsubscribes. Callers set the value properties and then call
 * UpdateValues, which pushes them to the gauges on the UI thread. ShowOOS adds or removes the OOS
 * gauge's visuals from the scene.
 */
using HelixToolkit.Wpf;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities.Objects3D;
using CALVENIA.itrack2.Persistance;
using CALVENIA.Math;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Threading;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for Adjust3DHelix.xaml
    /// </summary>
    public partial class Adjust3DHelix : UserControl
    {
        #region Defaults

        private const double AXLE_WIDTH = 220.0;
        private const double AXLE_DIAMETER = 27.5;
        private const double TIRE_WIDTH = 27.5;
        /// <summary>
        /// Z offset at which both camber gauges are placed.
        /// </summary>
        private const double TIRE_RADIUS = 55.0;

        #endregion

        #region Fields

        /// <summary>
        /// Every gauge visual, built once in the constructor and added to the viewport there.
        /// </summary>
        private List<Visual3D> _collection = null;
        /// <summary>
        /// The OOS gauge's visuals, also part of _collection, kept apart so ShowOOS can take them
        /// in and out of the viewport.
        /// </summary>
        private List<Visual3D> _oosVisuals = null;
        /// <summary>
        /// Type and driven flag of the model now loaded. Generate3DAxle compares against these to
        /// skip reloading; -1 makes the first call load unless the axle type is also -1 and not
        /// driven.
        /// </summary>
        private int _currentAxleType = -1;
        private bool _currentAxleIsDriven = false;
        /// <summary>
        /// Starts true because GenerateGauges puts the OOS visuals in _collection, so they are
        /// shown from construction.
        /// </summary>
        private bool _isOOSVisible = false;

        private double _leftToe = 0.0;
        private double _rightToe = 0.0;
        private double _totalToe = 0.0;
        private double _leftCamber = 0.0;
        private double _rightCamber = 0.0;

        private (double Min, double Max) _totalToeLimits;
        private (double Min, double Max) _leftCamberLimits;
        private (double Min, double Max) _rightCamberLimits;
        private (double Min, double Max) _oosLimits;

        private ModelVisual3D _axleModel = null;
        private SegmentGauge _gaugeLeftToe = null;
        private SegmentGauge _gaugeRightToe = null;
        private SegmentGauge _gaugeTotalToe = null;
        private SegmentGauge _gaugeLeftCamber = null;
        private SegmentGauge _gaugeRightCamber = null;
        private SegmentGauge _gaugeOOS = null;

        #endregion

        #region Properties

        /// <summary>
        /// The five value properties only store numbers; nothing on screen changes until
        /// UpdateValues is called.
        /// </summary>
        public double LeftToe
        {
            get { return _leftToe; }
            set { _leftToe = value; }
        }

        public double RightToe
        {
            get { return _rightToe; }
            set { _rightToe = value; }
        }

        public double TotalToe
        {
            get { return _totalToe; }
            set { _totalToe = value; }
        }

        public double LeftCamber
        {
            get { return _leftCamber; }
            set { _leftCamber = value; }
        }

        public double RightCamber
        {
            get { return _rightCamber; }
            set { _rightCamber = value; }
        }

        /// <summary>
        /// Represents the limits for toe given in as a minimum and maximum.
        /// </summary>
        public (double Min, double Max) TotalToeLimits
        {
            get => _totalToeLimits;
            // Also forwards the limits to the matching gauge; the gauges exist from the
            // constructor on, so limits can be set right after construction.
            set
            {
                _totalToeLimits = value;
                _gaugeTotalToe.Limits = _totalToeLimits;
            }
        }

        /// <summary>
        /// Represents the limits for left camber as a minimum and maximum.
        /// </summary>
        public (double Min, double Max) LeftCamberLimits
        {
            get => _leftCamberLimits;
            set
            {
                _leftCamberLimits = value;
                _gaugeLeftCamber.Limits = _leftCamberLimits;
            }
        }

        /// <summary>
        /// Represents the limits for right camber as a minimum and maximum.
        /// </summary>
        public (double Min, double Max) RightCamberLimits
        {
            get => _rightCamberLimits;
            set
            {
                _rightCamberLimits = value;
                _gaugeRightCamber.Limits = _rightCamberLimits;
            }
        }

        /// <summary>
        /// Represents the limits for left to right toe of an axle as a minimum and maximum.
        /// </summary>
        public (double Min, double Max) OOSLimits
        {
            get => _oosLimits;
            set
            {
                _oosLimits = value;
                _gaugeOOS.Limits = _oosLimits;
            }
        }

        #endregion

        /// <summary>
        /// Gauges must be generated before their visuals are added, and SetupView runs after
        /// InitializeComponent because it needs the Viewport element.
        /// </summary>
        public Adjust3DHelix()
        {
            InitializeComponent();
            SetupView();

            _collection = new List<Visual3D>();
            GenerateGauges();
            foreach (var visual in _collection)
            {
                this.Viewport.Children.Add(visual);
            }

            this.DataContext = this;
        }

        /// <summary>
        /// OOS is half the right-minus-left toe, e.g. right 1.2 and left 0.4 give 0.4. If either
        /// side is NaN or not above DbHandler.NoValue, NaN is passed to the OOS gauge instead.
        /// </summary>
        public void UpdateValues()
        {
            double tempOOS = double.NaN;
            if (this.LeftToe > DbHandler.NoValue && this.RightToe > DbHandler.NoValue && !double.IsNaN(LeftToe) && !double.IsNaN(RightToe))
                tempOOS = (RightToe - LeftToe) / 2.0;

            // Invoke runs synchronously on the control's dispatcher, so this method can be called
            // from a worker thread and returns after the gauges have been updated.
            Dispatcher.Invoke(() =>
            {
                _gaugeLeftToe.UpdateValue(LeftToe, Global.HomeBaseConfiguration.UnitTOE);
                _gaugeRightToe.UpdateValue(RightToe, Global.HomeBaseConfiguration.UnitTOE);
                _gaugeTotalToe.UpdateValue(TotalToe, Global.HomeBaseConfiguration.UnitTOE);
                _gaugeLeftCamber.UpdateValue(LeftCamber, Global.HomeBaseConfiguration.UnitCamber);
                _gaugeRightCamber.UpdateValue(RightCamber, Global.HomeBaseConfiguration.UnitCamber);

                // A hidden OOS gauge is not updated, so it shows its previous value when
                // ShowOOS(true) brings it back.
                if (_isOOSVisible)
                    _gaugeOOS.UpdateValue(tempOOS, Global.HomeBaseConfiguration.UnitTOE);
            });
        }

        /// <summary>
        /// The _isOOSVisible checks make repeated calls with the same flag do nothing, so visuals
        /// are never added twice or removed when absent.
        /// </summary>
        public void ShowOOS(bool show)
        {
            if (show)
            {
                if (!_isOOSVisible)
                {
                    foreach (var visual in _oosVisuals)
                    {
                        this.Viewport.Children.Add(visual);
                    }
                    _isOOSVisible = true;
                }
            }
            else
            {
                if (_isOOSVisible)
                {
                    foreach (var visual in _oosVisuals)
                    {
                        this.Viewport.Children.Remove(visual);
                    }
                    _isOOSVisible = false;
                }
            }
        }

        #region Events

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // On becoming visible the caption is re-translated, the axle model refreshed and the
            // camera reset; the config handler is attached only while visible and detached on hide
            // so it is never attached twice.
            if ((bool)e.NewValue)
            {
                // Replaces the fixed "Total Toe" caption set in GenerateGauges with the translated
                // text.
                _gaugeTotalToe.CaptionText = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe;

                Generate3DAxle();
                SetZoom();
                SetCameraPosition();
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
            }
            else
            {
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }

        /// <summary>
        /// Re-reads the translated caption whenever the configuration raises a change, so the
        /// caption follows a changed language setting.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            _gaugeTotalToe.CaptionText = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Composes a rotation of angle degrees about the named axis onto the model's current
        /// transform, then a uniform scale unless scale is 0. Any axis name other than "x", "y" or
        /// "z" returns without change. Calls accumulate, so their order decides the final pose.
        /// </summary>
        private void RotateAndScaleAxle(string axle, int angle, double scale = 0)
        {
            Vector3D axleV = new Vector3D();
            if (axle == "x")
            {
                axleV = new Vector3D(1, 0, 0);
            }
            else if (axle == "y")
            {
                axleV = new Vector3D(0, 1, 0);
            }
            else if (axle == "z")
            {
                axleV = new Vector3D(0, 0, 1);
            }
            else { return; }

            // Matrix3D is a struct, so this is a copy; the new transform must be assigned back at
            // the end for the change to take effect.
            var matrix = _axleModel.Transform.Value;
            matrix.Rotate(new Quaternion(axleV, angle));
            if (!object.Equals(scale, 0.0))
                matrix.Scale(new Vector3D(scale, scale, scale));

            _axleModel.Transform = new MatrixTransform3D(matrix);
        }

        /// <summary>
        /// Rotates each visual about the named axis, then sets its translation to offset, replacing
        /// any earlier translation. An unknown axis name skips the rotation but still moves the
        /// objects; angle 0 only positions them.
        /// </summary>
        private void RotateObject(List<Visual3D> rotationObject, string axle, int angle, Point3D offset = default)
        {

            Vector3D axleV = new Vector3D();
            bool rotateIt = false;
            if (axle == "x")
            {
                axleV = new Vector3D(1, 0, 0);
                rotateIt = true;
            }
            else if (axle == "y")
            {
                axleV = new Vector3D(0, 1, 0);
                rotateIt = true;

            }
            else if (axle == "z")
            {
                axleV = new Vector3D(0, 0, 1);
                rotateIt = true;

            }

            foreach (var obj in rotationObject)
            {

                var matrix = obj.Transform.Value;
                if (rotateIt)
                {
                    matrix.Rotate(new Quaternion(axleV, angle));
                }
                matrix.OffsetY = offset.Y;
                matrix.OffsetX = offset.X;
                matrix.OffsetZ = offset.Z;
                obj.Transform = new MatrixTransform3D(matrix);
            }
        }

        private void Generate3DAxle()
        {
            // Nothing is rebuilt when the axle type and driven flag match the loaded model, which
            // keeps the view and avoids re-reading the file on every show.
            Axle currentAxle = DbHandler.Instance.GetCurrentAxle(false);
            if (currentAxle.AxleType != _currentAxleType || currentAxle.Driven != _currentAxleIsDriven)
            {
                if (_axleModel != null)
                {
                    this.Viewport.Children.Remove(_axleModel);
                }
            }
            else { return; }

            // A fresh visual, so the rotations below start from its own transform and not from the
            // previous model's.
            _axleModel = new ModelVisual3D();

            // Every model first gets a 90 degree turn about Z; the per-type turns below are
            // composed after it.
            RotateAndScaleAxle("z", 90, 0);

            switch (currentAxle.AxleType)
            {
                //Tag axel
                case (int)AxleTypes.PrimarySteering:
                case (int)AxleTypes.SecondarySteering:
                case (int)AxleTypes.PrimarySteeringDriven:
                case (int)AxleTypes.SecondarySteeringDriven:
                    RotateAndScaleAxle("x", 180, 0);
                    _axleModel.Content = LoadAxleModel("Models3D\\Framaxel_kpt_4.obj");
                    break;
                case (int)AxleTypes.NonSteering:
                    if (currentAxle.Driven)
                    {
                        // Driven non-steering axles use the simplified model, turned about Y and
                        // scaled up ten times.
                        RotateAndScaleAxle("y", 180, 10);
                        _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt_simple_3.obj");
                    }
                    else
                    {
                        _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt.obj");
                    }
                    break;
                //Bakaxel
                case (int)AxleTypes.NonSteeringDriven:
                case (int)AxleTypes.NonSteeringSingleWheelDriven:
                    RotateAndScaleAxle("y", 180, 10);
                    _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt_simple_3.obj");
                    break;
                //Styraxel and default
                case (int)AxleTypes.NonSteeringSingle:
                case (int)AxleTypes.NonSteeringSingleWheel:
                case (int)AxleTypes.IndependentNonSteering:
                // The default label sitting mid-switch still only catches axle types without their
                // own case; TagAxle values go to the section below.
                default:
                    _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt.obj");
                    break;
                //Tågaxel (Railway)
                case (int)AxleTypes.TagAxle:
                case (int)AxleTypes.IndependentTagAxle:
                    // Turned about X and then Z by 180 degrees each; the order follows the
                    // composition rule of RotateAndScaleAxle.
                    RotateAndScaleAxle("x", 180, 0);
                    RotateAndScaleAxle("z", 180, 0);
                    _axleModel.Content = LoadAxleModel("Models3D\\Tag-axel_20220425_2.obj");
                    break;
            }

            // Recorded only after the model loaded, so a load that throws leaves the next call to
            // try again.
            _currentAxleType = currentAxle.AxleType;
            _currentAxleIsDriven = currentAxle.Driven;
            this.Viewport.Children.Add(_axleModel);
        }

        private void SetupView()
        {
            // Sets a fixed initial pose with the coordinate system shown; the last argument of 0
            // applies it without animation.
            Vector3D view = new Vector3D(791.876, -520.282, -650.357);
            Point3D position = new Point3D(-715.091, 561.974, 702.774);
            Vector3D upDirection = new Vector3D(0.472, -0.310, 0.824);
            Viewport.ShowCoordinateSystem = true;
            Viewport.SetView(position, view, new Vector3D(0.389, -0.309, 0.867), 0);
        }

        /// <summary>
        /// Each gauge creates its visuals, which are turned and moved into place and collected for
        /// the constructor to add. Left and right gauges sit at mirrored Y offsets; IsLeftNegative
        /// is set on left toe, total toe and right camber only.
        /// </summary>
        private void GenerateGauges()
        {
            _gaugeLeftToe = new SegmentGauge
            {
                IsLeftNegative = true,
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE,
            };
            List<Visual3D> temp = _gaugeLeftToe.CreateVisuals();
            RotateObject(temp, "y", 0, new Point3D(40, 123.75, -55));
            _collection.AddRange(temp);

            _gaugeRightToe = new SegmentGauge
            {
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE,
            };
            temp = _gaugeRightToe.CreateVisuals();
            RotateObject(temp, "y", 0, new Point3D(40, -123.75, -55));
            _collection.AddRange(temp);

            _gaugeTotalToe = new SegmentGauge
            {
                IsLeftNegative = true,
                IndicatorLength = 80,
                CaptionText = "Total Toe",
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE,
            };
            temp = _gaugeTotalToe.CreateVisuals();
            RotateObject(temp, "y", 0, new Point3D(300, 0.0, -55));
            _collection.AddRange(temp);

            // The camber gauges' default range is one degree expressed in millimetres per metre.
            _gaugeLeftCamber = new SegmentGauge
            {
                FormatUnit = Global.HomeBaseConfiguration.UnitCamber,
                DefaultGaugeLimit = Angle.FromDegrees(1.0).MillimetersPerMeter
            };
            temp = _gaugeLeftCamber.CreateVisuals();
            // Camber gauges are turned -90 degrees about Y to stand upright at the wheel height.
            RotateObject(temp, "y", -90, new Point3D(0, 123.75, TIRE_RADIUS));
            _collection.AddRange(temp);

            _gaugeRightCamber = new SegmentGauge
            {
                IsLeftNegative = true,
                FormatUnit = Global.HomeBaseConfiguration.UnitCamber,
                DefaultGaugeLimit = Angle.FromDegrees(1.0).MillimetersPerMeter
            };
            temp = _gaugeRightCamber.CreateVisuals();
            RotateObject(temp, "y", -90, new Point3D(0, -123.75, TIRE_RADIUS));
            _collection.AddRange(temp);

            _gaugeOOS = new SegmentGauge
            {
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE,
                DefaultGaugeLimit = 5 /*mm per meter*/
            };
            _oosVisuals = _gaugeOOS.CreateVisuals();
            // The OOS gauge is turned about Z instead of Y and placed on the right side at zero
            // height.
            RotateObject(_oosVisuals, "z", -90, new Point3D(0, -123.75, 0.0));
            _collection.AddRange(_oosVisuals);
            _isOOSVisible = true;
        }

        /// <summary>
        /// Throws ArgumentException when the path is blank or no file exists there; relative paths
        /// such as "Models3D\\..." resolve against the process's current directory. The importer
        /// gets no dispatcher and is asked for a frozen model.
        /// </summary>
        private Model3D LoadAxleModel(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                throw new ArgumentException("No such file");
            }

            ModelImporter importer = new ModelImporter();
            return importer.Load(path, null, true);
        }

        private void SetZoom()
        {
            // Fits the camera to the whole scene at once, with no animation.
            Viewport.ZoomExtents(0);
        }

        /// <summary>
        /// Runs after SetZoom on every show, so the camera ends at this fixed position, direction
        /// and up vector whatever model is loaded.
        /// </summary>
        private void SetCameraPosition()
        {
            Vector3D lookDirection = new Vector3D(733, -607, -776);
            Point3D position = new Point3D(-685, 626, 860);
            Vector3D upDirection = new Vector3D(0.343, -0.221, 0.912);

            var camera = this.Viewport.Camera;
            camera.Position = position;
            camera.UpDirection = upDirection;
            camera.LookDirection = lookDirection;
        }

        #endregion

    }
}
