/*
 * Shows a 3D axle model in a Helix viewport with six SegmentGauge visuals for left, right and
 * total toe, left and right camber, and out-of-square (OOS). The constructor sets a first camera,
 * builds the gauges and adds their visuals to the viewport. Property callbacks push each new value
 * into its gauge, and toe changes also recompute OOS as half of RightToe minus LeftToe. Each time
 * the control becomes visible, it reloads the axle model for the current order's axle, resets zoom
 * and camera, and reads the gauge limits from that axle's criteria. The gauge fields must exist
 * before any callback or limit setter runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using CALVENIA.HomeBase.cs;
using CALVENIA.CamAligner.Persistence.Measure;
using HelixToolkit.Wpf;
using CALVENIA.WPFUtilities.Objects3D;
using CALVENIA.Math;

namespace CALVENIA.CamAligner.Pages.Align
{    
    public partial class Align3DHelix : System.Windows.Controls.UserControl
    {        
        #region Variables
        private const double AXLE_WIDTH = 220;
        private const double AXLE_DIAMETER = 27.5;
        private const double TIRE_WIDTH = 27.5;
        /// <summary>
        /// Used as the Z offset that raises the camber gauges.
        /// </summary>
        private const double TIRE_RADIUS = 55;
        /// <summary>
        /// True while the OOS visuals are in the viewport. It gates every OOS gauge update and
        /// keeps ShowOOS from adding or removing the visuals twice.
        /// </summary>
        private bool _isOOSVisible;
        /// <summary>
        /// Holds every gauge visual, including the OOS ones. The constructor adds them to the
        /// viewport once.
        /// </summary>
        private List<Visual3D> _collection;
        /// <summary>
        /// The OOS gauge's own visuals, kept apart so ShowOOS can add or remove just them.
        /// </summary>
        private List<Visual3D> _oosVisuals;
        /// <summary>
        /// Replaced on each visibility change. RotateAndScaleAxle composes its rotations onto this
        /// model's transform.
        /// </summary>
        private ModelVisual3D _axleModel;
        private SegmentGauge _gaugeLeftToe;
        private SegmentGauge _gaugeRightToe;
        private SegmentGauge _gaugeTotalToe;
        private SegmentGauge _gaugeLeftCamber;
        private SegmentGauge _gaugeRightCamber;
        private SegmentGauge _gaugeOOS;
        #endregion Variables

        #region Dependency Properties
        /// <summary>
        /// Defaults to NaN so that an unset toe counts as missing and keeps the OOS value NaN.
        /// </summary>
        public static readonly DependencyProperty LeftToeProperty = DependencyProperty.Register("LeftToe", typeof(double), typeof(Align3DHelix), new PropertyMetadata(double.NaN, LeftToePropertyChanged));

        public double LeftToe
        {
            get { return (double)GetValue(LeftToeProperty); }
            set { SetValue(LeftToeProperty, value); }
        }

        /// <summary>
        /// Pushes the new toe into its gauge, then recomputes OOS, because OOS depends on both toe
        /// values.
        /// </summary>
        static void LeftToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Align3DHelix _this = d as Align3DHelix;
            if (_this != null)
            {
                _this._gaugeLeftToe.UpdateValue((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE);
                _this.UpdateOSS();
            }
        }

        public static readonly DependencyProperty RightToeProperty = DependencyProperty.Register("RightToe", typeof(double), typeof(Align3DHelix), new PropertyMetadata(double.NaN, RightToePropertyChanged));

        public double RightToe
        {
            get { return (double)GetValue(RightToeProperty); }
            set { SetValue(RightToeProperty, value); }
        }

        static void RightToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Align3DHelix _this = d as Align3DHelix;
            if (_this != null)
            {
                _this._gaugeRightToe.UpdateValue((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE);
                _this.UpdateOSS();
            }
        }

        public static readonly DependencyProperty TotalToeProperty = DependencyProperty.Register("TotalToe", typeof(double), typeof(Align3DHelix), new PropertyMetadata(double.NaN, TotalToePropertyChanged));

        public double TotalToe
        {
            get { return (double)GetValue(TotalToeProperty); }
            set { SetValue(TotalToeProperty, value); }
        }

        /// <summary>
        /// Also triggers an OOS recompute, although the OOS formula only reads LeftToe and
        /// RightToe.
        /// </summary>
        static void TotalToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Align3DHelix _this = d as Align3DHelix;
            if (_this != null)
            {
                _this._gaugeTotalToe.UpdateValue((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE);
                _this.UpdateOSS();
            }
        }

        public static readonly DependencyProperty LeftCamberProperty = DependencyProperty.Register("LeftCamber", typeof(double), typeof(Align3DHelix), new PropertyMetadata(double.NaN, LeftCamberPropertyChanged));

        public double LeftCamber
        {
            get { return (double)GetValue(LeftCamberProperty); }
            set { SetValue(LeftCamberProperty, value); }
        }

        /// <summary>
        /// Camber changes only update their own gauge and leave OOS alone.
        /// </summary>
        static void LeftCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Align3DHelix _this = d as Align3DHelix;
            if (_this != null)
            {
                _this._gaugeLeftCamber.UpdateValue((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber);
            }
        }

        public static readonly DependencyProperty RightCamberProperty = DependencyProperty.Register("RightCamber", typeof(double), typeof(Align3DHelix), new PropertyMetadata(double.NaN, RightCamberPropertyChanged));

        public double RightCamber
        {
            get { return (double)GetValue(RightCamberProperty); }
            set { SetValue(RightCamberProperty, value); }
        }

        static void RightCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Align3DHelix _this = d as Align3DHelix;
            if (_this != null)
            {
                _this._gaugeRightCamber.UpdateValue((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber);
            }
        }

        /// <summary>
        /// Each limit setter forwards the tuple straight to its gauge, so it can only be used after
        /// GenerateGauges has created the gauges.
        /// </summary>
        private (double, double) _totalToeLimits;
        public (double, double) TotalToeLimits
        {
            get => _totalToeLimits;
            set
            {
                _totalToeLimits = value;
                _gaugeTotalToe.Limits = _totalToeLimits;
            }
        }

        private (double, double) _leftCamberLimits;
        public (double, double) LeftCamberLimits
        {
            get => _leftCamberLimits;
            set
            {
                _leftCamberLimits = value;
                _gaugeLeftCamber.Limits = _leftCamberLimits;
            }
        }

        private (double, double) _rightCamberLimits;
        public (double, double) RightCamberLimits
        {
            get => _rightCamberLimits;
            set
            {
                _rightCamberLimits = value;
                _gaugeRightCamber.Limits = _rightCamberLimits;
            }
        }

        private (double, double) _oosLimits;
        public (double, double) OOSLimits
        {
            get => _oosLimits;
            set
            {
                _oosLimits = value;
                _gaugeOOS.Limits = _oosLimits;
            }
        }
        #endregion

        #region Constructor
        public Align3DHelix()
        {
            this.InitializeComponent();
            this.SetupView();
            _collection = new List<Visual3D>();
            this.GenerateGauges();
            foreach (var visual in _collection)
            {
                this.Viewport.Children.Add(visual);
            }
        }

        /// <summary>
        /// Reads the criteria through the current order, vehicle, frame and axle chain, so all of
        /// them must be set. Called each time the control becomes visible, so the limits follow
        /// whichever axle is current.
        /// </summary>
        private void SetLimits()
        {
            var criteriaAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle.Criteria;
            this.TotalToeLimits = criteriaAxle.TotalToeLimit;
            this.OOSLimits = criteriaAxle.OutOfSquareLimit;
            this.LeftCamberLimits = criteriaAxle.LeftWheel.CamberLimit;
            this.RightCamberLimits = criteriaAxle.RightWheel.CamberLimit;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Refreshes every gauge from the current property values. OOS is computed first, then all
        /// gauge updates run synchronously on the UI thread through Dispatcher.Invoke. For example,
        /// LeftToe 1.2 and RightToe 2.0 give OSS (2.0 - 1.2) / 2 = 0.4.
        /// </summary>
        public void UpdateValues()
        {
            double OSS = double.NaN;                    
            // Either toe at or below the NoValue sentinel leaves OSS as NaN. A NaN toe also fails
            // this comparison.
            if ((LeftToe > Global.DbHandler.NoValue && RightToe > Global.DbHandler.NoValue))
            {
                if (!Double.IsNaN(LeftToe) && !Double.IsNaN(RightToe))
                {                            
                    OSS = ((RightToe - LeftToe) / 2);
                }
            }
            this.Dispatcher.Invoke(() =>
            {
                this._gaugeLeftToe.UpdateValue(LeftToe, Global.HomeBaseConfiguration.UnitTOE);
                this._gaugeRightToe.UpdateValue(RightToe, Global.HomeBaseConfiguration.UnitTOE);
                this._gaugeTotalToe.UpdateValue(TotalToe, Global.HomeBaseConfiguration.UnitTOE);
                this._gaugeLeftCamber.UpdateValue(LeftCamber, Global.HomeBaseConfiguration.UnitCamber);
                this._gaugeRightCamber.UpdateValue(RightCamber, Global.HomeBaseConfiguration.UnitCamber);

                // The OOS gauge is skipped while its visuals are hidden.
                if (this._isOOSVisible)
                {
                    this._gaugeOOS.UpdateValue(OSS, Global.HomeBaseConfiguration.UnitTOE);
                }
            });
        }

        /// <summary>
        /// Same OOS formula as UpdateValues, but it runs on the calling thread and returns at once
        /// while OOS is hidden.
        /// </summary>
        public void UpdateOSS()
        {
            if (this._isOOSVisible)
            {
                double OSS = double.NaN;
                if ((LeftToe > Global.DbHandler.NoValue && RightToe > Global.DbHandler.NoValue))
                {
                    if (!Double.IsNaN(LeftToe) && !Double.IsNaN(RightToe))
                    {
                        OSS = ((RightToe - LeftToe) / 2);
                    }
                }
                this._gaugeOOS.UpdateValue(OSS, Global.HomeBaseConfiguration.UnitTOE);
            }
        }

        /// <summary>
        /// Changes the viewport only when the requested state differs from _isOOSVisible. Repeated
        /// calls with the same value do nothing, so the same visuals are never added twice.
        /// </summary>
        public void ShowOOS(bool show)
        {
            if (show && !this._isOOSVisible)
            {                
                foreach (var visual in _oosVisuals)
                {
                    this.Viewport.Children.Add(visual);
                }
                this._isOOSVisible = true;
            }
            else if (!show && this._isOOSVisible)
            {                
                foreach (var visual in _oosVisuals)
                {
                    this.Viewport.Children.Remove(visual);
                }
                this._isOOSVisible = false;
            }            
        }

        /// <summary>
        /// Runs only when the control turns visible. SetCameraPosition runs after SetZoom, so the
        /// fixed camera position, up vector and look direction are what remain. SetLimits comes
        /// last and picks up the criteria of the axle just loaded.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool isVisible && isVisible)
            {
                this._gaugeTotalToe.CaptionText = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe;
                this.Generate3DAxle();
                this.SetZoom();
                this.SetCameraPosition();
                SetLimits();
            }
        }
        #endregion

        #region 3D Visual Functions
        /// <summary>
        /// Appends a rotation, in degrees, about the named axis to the axle model's current
        /// transform, so successive calls build on each other. An unknown axis name returns without
        /// any change, and the default scale of 0 means no scaling.
        /// </summary>
        private void RotateAndScaleAxle(string axle, int angle, double scale = 0)
        {
            Vector3D rotationAxle;
            if (axle == "x")
            {
                rotationAxle = new Vector3D(1, 0, 0);
            }
            else if (axle == "y")
            {
                rotationAxle = new Vector3D(0, 1, 0);
            }
            else if (axle == "z")
            {
                rotationAxle = new Vector3D(0, 0, 1);
            }
            else
            {
                return;
            }

            Matrix3D matrix = _axleModel.Transform.Value;
            matrix.Rotate(new Quaternion(rotationAxle, angle));
            // Exactly 0 is the "no scale" marker. Any other value scales all three axes evenly.
            if (!object.Equals(scale, 0d))
            {
                matrix.Scale(new Vector3D(scale, scale, scale));
            }
            _axleModel.Transform = new MatrixTransform3D(matrix);
        }

        /// <summary>
        /// Rotate a visual along the given axle
        /// </summary>
        /// <param name="rotationObject"><see cref="List{Visual3D}"/> with the <see cref="Visual3D"/> that must be rotated</param>
        /// <param name="axle"><see cref="string"/> containing the axle along which the <see cref="Visual3D"/> must rotate ('x', 'y' or 'z')</param>
        /// <param name="angle"><see cref="int"/> containing the angle in degrees that the <see cref="Visual3D"/> must rotate</param>
        /// <param name="offset"><see cref="Point3D"/> containing the offset</param>
        private void RotateObject(List<Visual3D> rotationObject, string axle, int angle, Point3D offset = new Point3D())
        {
            // With an unknown axis name no rotation is applied, but the offset below is still set.
            Vector3D rotationAxle = new Vector3D();
            bool validAxleSelected = false;
            if (axle == "x")
            {
                rotationAxle = new Vector3D(1, 0, 0);
                validAxleSelected = true;
            }
            else if (axle == "y")
            {
                rotationAxle = new Vector3D(0, 1, 0);
                validAxleSelected = true;
            }
            else if (axle == "z")
            {
                rotationAxle = new Vector3D(0, 0, 1);
                validAxleSelected = true;
            }

            foreach (var obj in rotationObject)
            {
                // The rotation is appended to each visual's existing transform.
                Matrix3D matrix = obj.Transform.Value;
                if (validAxleSelected)
                {
                    matrix.Rotate(new Quaternion(rotationAxle, angle));
                }
                // The translation parts are overwritten rather than added, so the offset sets an
                // absolute position whatever translation the visual had before.
                matrix.OffsetY = offset.Y;
                matrix.OffsetX = offset.X;
                matrix.OffsetZ = offset.Z;
                obj.Transform = new MatrixTransform3D(matrix);
            }
        }

        private void Generate3DAxle()
        {
            // Requires the current order, vehicle, frame and axle chain to be set.
            IMeasureAxle axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            // Removes the earlier model so that repeated visibility changes do not stack several
            // axle models in the viewport.
            if (_axleModel != null)
            {
                this.Viewport.Children.Remove(_axleModel);
            }
            _axleModel = new ModelVisual3D();
            // A fresh ModelVisual3D starts with an identity transform, so every axle type gets
            // this 90° Z turn first, and the type-specific turns below are appended after it.
            RotateAndScaleAxle("z", 90);

            switch (axle.AxleType)
            {
                case AxleTypes.LiftSteeerd:
                case AxleTypes.LiftLoadbearer:
                case AxleTypes.SteerLift:
                case AxleTypes.BearLift:
                case AxleTypes.Balanced:
                case AxleTypes.RearSteer:
                    // Flips the model 180° about X before loading it.
                    RotateAndScaleAxle("x", 180);
                    _axleModel.Content = LoadAxleModel("Models3D\\Framaxel_kpt_4.obj");
                    break;

                // SPM
                case AxleTypes.Pusher:
                case AxleTypes.Tagger:
                    // Gets the same X flip as the group above, then a further 180° about Z, which
                    // turns this model end for end.
                    RotateAndScaleAxle("x", 180);
                    RotateAndScaleAxle("z", 180);
                    _axleModel.Content = LoadAxleModel("Models3D\\Tag-axel_20220425_2.obj");
                    break;
                // Trailer
                case AxleTypes.TrailerDriven:
                case AxleTypes.TrailerNonDriven:
                case AxleTypes.TrailerTag:
                    _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt.obj");
                    break;
                case AxleTypes.TrailerTridem1:
                case AxleTypes.TrailerTridem2:
                    // Turns 180° about Y and scales by 10 on every axis.
                    RotateAndScaleAxle("y", 180, 10);
                    _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt_simple_3.obj");
                    break;
                case AxleTypes.Loadbearer:
                    // Loadbearer axles use the scaled simple model only when driven, and the plain
                    // model otherwise.
                    if(axle.Driven)
                    {
                        RotateAndScaleAxle("y", 180, 10);
                        _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt_simple_3.obj");
                    }
                    else
                    {
                        _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt.obj");
                    }
                    break;
                default:
                    // Any axle type not listed above uses the plain model with only the 90° Z
                    // turn.
                    _axleModel.Content = LoadAxleModel("Models3D\\Bakaxel_kpt.obj");
                    break;
            }

            this.Viewport.Children.Add(_axleModel);
        }
        #endregion 3D Visual

        #region Setup
        /// <summary>
        /// Sets the first camera without animation. Position plus look direction is about (77, 42,
        /// 52), so the camera faces a point near the origin.
        /// </summary>
        private void SetupView()
        {
            var lookAt = new Vector3D(791.876, -520.282, -650.357);
            var position = new Point3D(-715.091,  561.974,  702.774);
            var upDirection = new Vector3D(0.389, -0.309, 0.867);

            Viewport.ShowCoordinateSystem = true;
            Viewport.SetView(position, lookAt, upDirection, 0);
        }

        /// <summary>
        /// Creates each gauge, builds its visuals, places them with RotateObject and collects them.
        /// Left and right gauges mirror each other at Y = +123.75 and Y = -123.75. Camber gauges
        /// are turned -90° about Y and raised by TIRE_RADIUS, and the OOS gauge is turned -90°
        /// about Z. This must run before any property callback or limit setter, because those
        /// dereference the gauge fields.
        /// </summary>
        private void GenerateGauges()
        {
            _gaugeLeftToe = new SegmentGauge()
            {
                IsLeftNegative = true,
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE
            };
            List<Visual3D> visuals = _gaugeLeftToe.CreateVisuals();
            // An angle of 0 about Y only positions the visuals.
            this.RotateObject(visuals, "y", 0, new Point3D(40, 123.75, -55));
            _collection.AddRange(visuals);

            _gaugeRightToe = new SegmentGauge()
            {
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE
            };
            visuals = _gaugeRightToe.CreateVisuals();
            this.RotateObject(visuals, "y", 0, new Point3D(40, -123.75, -55));
            _collection.AddRange(visuals);

            _gaugeTotalToe = new SegmentGauge()
            {
                IsLeftNegative = true,
                IndicatorLength = 80,
                CaptionText = "Total Toe",
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE
            };
            visuals = _gaugeTotalToe.CreateVisuals();
            this.RotateObject(visuals, "y", 0, new Point3D(300, 0, -55));
            _collection.AddRange(visuals);

            _gaugeLeftCamber = new SegmentGauge()
            {
                FormatUnit = Global.HomeBaseConfiguration.UnitCamber,
                DefaultGaugeLimit = CALVENIA.Math.Angle.FromDegrees(1).MillimetersPerMeter
            };
            visuals = _gaugeLeftCamber.CreateVisuals();
            this.RotateObject(visuals, "y", -90, new Point3D(00, 123.75, TIRE_RADIUS));
            _collection.AddRange(visuals);

            _gaugeRightCamber = new SegmentGauge()
            {
                IsLeftNegative = true,
                FormatUnit = Global.HomeBaseConfiguration.UnitCamber,
                DefaultGaugeLimit = CALVENIA.Math.Angle.FromDegrees(1).MillimetersPerMeter
            };
            visuals = _gaugeRightCamber.CreateVisuals();
            this.RotateObject(visuals, "y", -90, new Point3D(00, -123.75, TIRE_RADIUS));
            _collection.AddRange(visuals);

            _gaugeOOS = new SegmentGauge()
            {
                FormatUnit = Global.HomeBaseConfiguration.UnitTOE,
                DefaultGaugeLimit = 5d
            };
            this._oosVisuals = _gaugeOOS.CreateVisuals();
            this.RotateObject(_oosVisuals, "z", -90, new Point3D(00, -123.75, 0));
            _collection.AddRange(_oosVisuals);

            // Allow OOS visibility by default
            this._isOOSVisible = true;
        }

        private Model3D LoadAxleModel(string path)
        {
            // Relative paths are resolved against the process's current directory. A missing file
            // throws, and the exception escapes the visibility handler.
            if (String.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                throw new System.ArgumentException("No such file");
            }

            ModelImporter importer = new ModelImporter();
            // Loads the OBJ without a dispatcher and freezes the resulting model.
            return importer.Load(path, null, true);
        }

        private void SetZoom()
        {
            // Fits the whole scene in view with no animation.
            Viewport.ZoomExtents(0);
        }

        /// <summary>
        /// Sets the camera directly without animation. Position plus look direction is (35, 19,
        /// 84), so it faces a point near the origin.
        /// </summary>
        private void SetCameraPosition()
        {
            var lookAt = new Vector3D(720, -607, -776);
            var position = new Point3D(-685,  626,  860);
            var upDirection = new Vector3D(0.343, -0.221, 0.912);

            Viewport.Camera.Position = position;
            Viewport.Camera.UpDirection = upDirection;
            Viewport.Camera.LookDirection = lookAt;
        }
        #endregion Setup
    }
}
