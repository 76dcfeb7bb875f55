namespace CALVENIA.itrack2.Controls.Objects3D
{
    using CALVENIA.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Windows.Media.Media3D;
    using System.Windows.Media;
    using System.Windows;
    using HelixToolkit.Wpf;
    using CALVENIA.HomeBase.cs;
    using CALVENIA.Math;
    using Math = System.Math;

    /// <summary>
    /// SegmentGauge can create the graphics of an analog-gauge and alter the value of its indicator-needle.
    /// The gauge consists of six 5 degree segments:
    ///   2 green segments +/- 5 degrees
    ///   4 yellow segments, two on each side, up to +/- 15 degrees
    /// </summary>
    internal class SegmentGauge
    {
        /// <summary>
        /// Datatype to store limits, where _limits.Item1==minimum limit and _limits.Item2==maximum limit
        /// </summary>
        private (double, double) _limits = (Double.NaN, Double.NaN);

        /// <summary>
        /// Default limit used when no valid limits are given
        /// </summary>
        private double _defaultGaugeLimit = -1.0;
        private const double OUTER_RADIUS = 150;
        private const double INNER_RADIUS = 120;
        private const double TOTAL_ANGLE = 30.0;

        /// <summary>
        /// Angle in mm/m that fits in the gauge
        /// </summary>
        private const double TOTAL_ANGLE_MM_M = 523.5987755982989;
        private const double VALUE_TEXT_OFFSET = 165;
        private const double CAPTION_TEXT_OFFSET = 187.5;

        /// <summary>
        /// Indicator-angle in mm/m that fits in the gauge
        /// </summary>
        private const double MAX_INDICATOR_ANGLE = 523.5987755982989;
        private const int NO_OF_SEGMENTS = 6;
        private const int LINE_THICKNESS = 4;
        private const int LINE_THICKNESS_SIGNS = 4;
        /// <summary>
        /// Used both as the first fill of every segment and as the fill when no valid limits are
        /// set.
        /// </summary>
        private readonly SolidColorBrush noLimitsColor = Brushes.Khaki;

        private Point3D _position = new Point3D(0.0, 0.0, 0.0);
        private Vector3D _normal = new Vector3D(0.0, 0.0, 1.0);
        private double _gaugeFactor = 0.0;
        /// <summary>
        /// Midpoint of the limits, removed from the reading so that a value centred between the
        /// limits puts the needle at zero.
        /// </summary>
        private double _indicatorAngleOffset = 0.0;

        private List<Visual3D> _visual3Ds = new List<Visual3D>();
        private Point3D _indicatorStart;
        private LinesVisual3D _indicator = null;
        private TextVisual3D _value = null;
        public TextVisual3D _caption = null;

        private PieSliceVisual3D[] _segments;
        private PieSliceVisual3D[] _borderSegments;
        private string _captionText;


        /// <summary>
        /// With the default, the needle runs from the centre to the rim. Smaller values draw only
        /// its outer part.
        /// </summary>
        public double IndicatorLength { get; set; } = OUTER_RADIUS;

        /// <summary>
        /// Minimum and maximum values Limits.Item1==minimum, Limits.Item2==maximum for both the gauge and the value-text
        /// </summary>
        public (double, double) Limits
        {
            set
            {
                // Needs CreateVisuals first: UpdateLimits recolours _segments, which is null until
                // CreateGauge has run.
                _limits = value;
                UpdateLimits(_limits.Item1, _limits.Item2);
            }
            get
            {
                return _limits;
            }
        }

        public string CaptionText
        {
            set
            {
                _captionText = value;
                if (_caption != null)
                    _caption.Text = _captionText;
            }
            get
            {
                return _captionText;
            }
        }

        /// <summary>
        /// Default limit used when no valid limits are given
        /// </summary>
        public double DefaultGaugeLimit { set { _defaultGaugeLimit = value; } get { return _defaultGaugeLimit; } }

        /// <summary>
        /// Generates all the graphics of an analog gauge
        /// </summary>
        /// <returns></returns>
        public List<Visual3D> CreateVisuals()
        {
            // CreateGauge must come before the needle because it sets the default gauge factor.
            // DefaultGaugeLimit and IsLeftNegative must already be set, since both are read here.
            CreateLightning();
            CreateGauge();
            this._indicatorStart = new Point3D(_position.X, _position.Y, _position.Z);
            this._visual3Ds.Add(_indicator = CreateAngleLine(_indicatorStart, IndicatorLength, 0));
            this._visual3Ds.Add(_value = GenerateText(new Point3D(_position.X + VALUE_TEXT_OFFSET, _position.Y, _position.Z), "+0.0"));
            // With no caption here, no caption visual exists, and setting CaptionText later only
            // stores the text.
            if (CaptionText != "")
                this._visual3Ds.Add(_caption = GenerateText(new Point3D(_position.X + CAPTION_TEXT_OFFSET, _position.Y, _position.Z), CaptionText));
            this._visual3Ds.Add(CreateSigns(_position));

            return this._visual3Ds;
        }

        /// <summary>
        /// Updates the value in the gauge, should be called multiple times to animate
        /// </summary>
        /// <param name="value"></param>
        public void UpdateValue(double value, AngleUnit formatUnit)
        {
            // Requires CreateVisuals first. An invalid reading shows dashes and a zero-length
            // needle, and the colours keep their last state.
            if (!IsValidValue(value))
            {
                _value.Text = "---";
                _indicator.Points = UpdateAngleLine(_indicatorStart, 0, 0);
                return;
            }

            _value.Text = Angle.Format(value, formatUnit, true);
            bool outOfBounds = true;

            // Colours change only when both limits are valid. A reading equal to a limit counts as
            // out of bounds.
            if (IsValidValue(Limits.Item1) && IsValidValue(Limits.Item2))
            {
                outOfBounds = (value <= Limits.Item1) || (value >= Limits.Item2);
                if (outOfBounds)
                {
                    // Change the text color if the value is not between the limits
                    _value.Foreground = new SolidColorBrush(Colors.Red);

                    // Change the gauge colors if the value is not between the limits
                    for (int i = 0; i < NO_OF_SEGMENTS; i++)
                        _borderSegments[i].Fill = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    // Change the text color if the value is between the limits
                    _value.Foreground = new SolidColorBrush(Colors.Black);

                    // Change the gauge colors if the value is between the limits
                    for (var i = 0; i < NO_OF_SEGMENTS; i++)
                        _borderSegments[i].Fill = new SolidColorBrush(Colors.Black);
                }
            }
            // The needle direction flips unless IsLeftNegative. With limits -2 and 4 the offset is
            // 1: a reading of 1 gives indicator 0 either way, and a reading of 4 swings half the
            // clamped range.
            value = IsLeftNegative ? value : -value;

            var indicatorValue = 0.0;
            if (IsLeftNegative)
            {
                indicatorValue = value - _indicatorAngleOffset;
            }
            else
            {
                indicatorValue = value + _indicatorAngleOffset;
            }
            _indicator.Points = UpdateAngleLine(_indicatorStart, IndicatorLength, indicatorValue);
        }

        /// <summary>
        /// Read when the sign marks are built and on every UpdateValue.
        /// </summary>
        public bool IsLeftNegative { get; set; } = false;
        public AngleUnit FormatUnit { get; set; } = Global.HomeBaseConfiguration.UnitTOE;

        private void CreateLightning()
        {
            var lightDistance = 135.0;
            ModelVisual3D rightLight = new ModelVisual3D();
            var lightPoint = new Point3D(_position.X + lightDistance, _position.Y, 100);
            Vector3D lightDirection = new Vector3D(0.0, 0.0, -1.0);
            rightLight.Content = new SpotLight()
            {
                Color = Colors.White,
                Position = lightPoint,
                Direction = lightDirection,
                InnerConeAngle = 60.0,
                OuterConeAngle = 60.0,
                Range = 200.0
            };
            this._visual3Ds.Add(rightLight);
        }

        private void CreateGauge()
        {
            _segments = new PieSliceVisual3D[NO_OF_SEGMENTS];
            _borderSegments = new PieSliceVisual3D[NO_OF_SEGMENTS];
            double step = 5.0;
            // Startposition, start of the first segment 15 deg from center
            double startAngle = -15.0;
            // Six 5-degree steps from -15 to +15. Trimming leaves 0.5-degree gaps: segment 0 spans
            // -15 to -10.5, segment 2 ends at -0.25, segment 3 starts at 0.25 and segment 4 starts
            // at 5.5.
            for (int i = 0; i < NO_OF_SEGMENTS; i++)
            {
                double strokeAdjust = 0.5;
                double strokeStartAdjust = 0.0;
                // Attach borders on left and right sides of both main gauge segments
                if (i == 2)
                {
                    // Adjust the stroke-size in order to make them adjoin
                    strokeAdjust = strokeAdjust / 2.0;
                }
                else if (i == 3)
                {
                    // Adjust the stroke-size in order to make them adjoin
                    strokeStartAdjust = strokeAdjust / 2.0;
                    strokeAdjust = 0.0;
                }
                else if (i > 3)
                {
                    // Adjust the stroke-size in order to make them adjoin
                    strokeStartAdjust = 0.5;
                    strokeAdjust = 0.0;
                }

                // Draw the main gauge bodies with color on which the needle points
                this._visual3Ds.Add(_segments[i] = CreateSegment(_position, startAngle + strokeStartAdjust, startAngle + step - strokeAdjust));
                // Draw the black borders, to be used to make indication of high/low on the main gauge
                this._visual3Ds.Add(_borderSegments[i] = CreateSegmentBorder(_position, startAngle + strokeStartAdjust, startAngle + step - strokeAdjust));

                startAngle += step;
            }
            _gaugeFactor = calculateGaugeFactor();
        }

        private void UpdateLimits(double min, double max)
        {
            // IsValidValue rejects NaN and values at or below -10000, so such a limit puts the
            // gauge in its no-limits colour.
            if (IsValidValue(min) && IsValidValue(max))
            {
                SetSegmentColor(0, Brushes.Yellow);
                SetSegmentColor(1, Brushes.Yellow);
                SetSegmentColor(2, Brushes.Green);
                SetSegmentColor(3, Brushes.Green);
                SetSegmentColor(4, Brushes.Yellow);
                SetSegmentColor(5, Brushes.Yellow);

                _indicatorAngleOffset = (min + max) / 2.0;
                // Min must be below max, since equal limits divide by zero. Limits -1 and 1 give
                // offset 0 and factor MAX_INDICATOR_ANGLE / 2, so each limit reaches half the
                // clamped deflection.
                _gaugeFactor = MAX_INDICATOR_ANGLE / (max - min);
            }
            else
            {
                SetSegmentColor(0, noLimitsColor);
                SetSegmentColor(1, noLimitsColor);
                SetSegmentColor(2, noLimitsColor);
                SetSegmentColor(3, noLimitsColor);
                SetSegmentColor(4, noLimitsColor);
                SetSegmentColor(5, noLimitsColor);
                _indicatorAngleOffset = 0;

                _gaugeFactor = calculateGaugeFactor();
            }
        }

        private double calculateGaugeFactor()
        {
            // Maps ±DefaultGaugeLimit to half the clamped deflection, the same as limits at
            // ±DefaultGaugeLimit; for example, 2 gives MAX_INDICATOR_ANGLE / 4.
            if (DefaultGaugeLimit > 0)
                return MAX_INDICATOR_ANGLE / (2.0 * DefaultGaugeLimit);
            else
                // Fixed gauge factor when no default gauge limit is set
                return 27.0;
        }

        private PieSliceVisual3D CreateSegment(Point3D start, double startAngle, double endAngle)
        {
            /* Start and endangles in degrees, 0 degrees = horizontal to the right*/
            var gaugeStart = start + (this._normal * -0.01);

            var segment = new PieSliceVisual3D
            {
                Center = gaugeStart,
                Normal = this._normal,
                StartAngle = startAngle,
                EndAngle = endAngle,
                OuterRadius = OUTER_RADIUS,
                InnerRadius = INNER_RADIUS,
                Fill = noLimitsColor
            };

            return segment;
        }

        /// <summary>
        /// Black frame behind a segment. Radii widen by 1.5 outward and 1.2 inward, and with the
        /// 0.5-degree extension, neighbouring borders meet across each gap.
        /// </summary>
        private PieSliceVisual3D CreateSegmentBorder(Point3D start, double startAngle, double endAngle)
        {
            /* Start and endangles in degrees, 0 degrees = horizontal to the right*/
            var gaugeStart = start + (this._normal * -0.02);

            // Extend 0.5 degrees both sides in order to create a neat border around the main gauge object
            var segment = new PieSliceVisual3D
            {
                Center = gaugeStart,
                Normal = this._normal,
                StartAngle = startAngle - 0.5,
                EndAngle = endAngle + 0.5,
                OuterRadius = OUTER_RADIUS + 1.5,
                InnerRadius = INNER_RADIUS - 1.2,
                Fill = Brushes.Black
            };

            return segment;
        }

        private void SetSegmentColor(int segmentIndex, Brush color)
        {
            if ((segmentIndex >= 0) || (segmentIndex < this._segments.Length))
            {
                this._segments[segmentIndex].Fill = color;
            }
        }

        private LinesVisual3D CreateAngleLine(Point3D start, double indicatorLength, double angleInMmm)
        {
            var pointCollection = UpdateAngleLine(start, indicatorLength, angleInMmm);

            return CreateLine(LINE_THICKNESS, Colors.Blue, pointCollection);
        }

        /// <summary>
        /// Scales by _gaugeFactor and clamps to ±MAX_INDICATOR_ANGLE before converting from mm/m,
        /// so readings far outside the limits pin the needle at the edge.
        /// </summary>
        private Point3DCollection UpdateAngleLine(Point3D start, double indicatorLength, double angleInMmm)
        {
            angleInMmm = angleInMmm * _gaugeFactor;

            if (Math.Abs(angleInMmm) > MAX_INDICATOR_ANGLE)
                angleInMmm = angleInMmm < 0 ? -MAX_INDICATOR_ANGLE : MAX_INDICATOR_ANGLE;
            double angle = Angle.FromMillimetersPerMeter(angleInMmm).Radians;
            double x = Math.Cos(angle) * OUTER_RADIUS;
            // The sine is negated, so positive angles point toward -Y.
            double y = -Math.Sin(angle) * OUTER_RADIUS;
            Vector3D offset = new Vector3D(x, y, 0);

            var pointCollection = new Point3DCollection();
            // Draws only the outer IndicatorLength of the radius. A length of 30 runs from radius
            // 120 to 150, and a length of 0 gives two equal points, which hides the needle.
            if (indicatorLength < OUTER_RADIUS)
            {
                double xx = Math.Cos(angle) * (OUTER_RADIUS - indicatorLength);
                double yy = -Math.Sin(angle) * (OUTER_RADIUS - indicatorLength);
                Vector3D offsetSmaller = new Vector3D(xx, yy, 0);
                pointCollection.Add(start + offsetSmaller);
            }
            else
            {
                pointCollection.Add(start);
            }
            pointCollection.Add(start + offset);
            return pointCollection;
        }

        /// <summary>
        /// LinesVisual3D joins points in pairs, so this draws three strokes: two dashes at radius
        /// 135, mirrored across the X axis, and a radial tick through the middle of one dash.
        /// </summary>
        private LinesVisual3D CreateSigns(Point3D start)
        {
            // first, the arrows...
            var longBorderAngle = 287.9793265790644;
            // 25% further out than the long border angle
            var shortBorderAngle = longBorderAngle * 1.25;
            var middleBorderAngle = longBorderAngle + (shortBorderAngle - longBorderAngle) / 2d;
            var longAngle = Angle.FromMillimetersPerMeter(longBorderAngle).Radians;
            var shortAngle = Angle.FromMillimetersPerMeter(shortBorderAngle).Radians;
            var middleAngle = Angle.FromMillimetersPerMeter(middleBorderAngle).Radians;

            // compute how much space we have for the interior border arrows
            var AVAILABLE_PLACE_THRESH = INNER_RADIUS;
            var AVAILABLE_PLACE_BASE = OUTER_RADIUS - AVAILABLE_PLACE_THRESH;
            // we put the border 50% into this
            var SIGN_BASE_RADIUS = AVAILABLE_PLACE_THRESH + (AVAILABLE_PLACE_BASE / 2.0);
            // sine and cosine for vertical and horizontal offsets
            var shortCos = Math.Cos(shortAngle) * SIGN_BASE_RADIUS;
            var shortSin = -Math.Sin(shortAngle) * SIGN_BASE_RADIUS;
            var longCos = Math.Cos(longAngle) * SIGN_BASE_RADIUS;
            var longSin = -Math.Sin(longAngle) * SIGN_BASE_RADIUS;

            // middle sign, running from just outside the inner border to just inside the outer border
            Vector3D offsetMvSSmallerA = new Vector3D(Math.Cos(middleAngle) * (INNER_RADIUS * 1.07), -Math.Sin(middleAngle) * (INNER_RADIUS * 1.07), 0);
            Vector3D offsetMvSSmallerB = new Vector3D(Math.Cos(middleAngle) * (OUTER_RADIUS * 0.94), -Math.Sin(middleAngle) * (OUTER_RADIUS * 0.94), 0);
            Vector3D offsetMvSSmallerC = new Vector3D(offsetMvSSmallerA.X, -offsetMvSSmallerA.Y, 0);
            Vector3D offsetMvSSmallerD = new Vector3D(offsetMvSSmallerB.X, -offsetMvSSmallerB.Y, 0);

            // interior border arrow offset vectors
            Vector3D offsetShortUp = new Vector3D(shortCos, shortSin, 0);
            Vector3D offsetLongUp = new Vector3D(longCos, longSin, 0);
            Vector3D offsetShortDown = new Vector3D(shortCos, -shortSin, 0);
            Vector3D offsetLongDown = new Vector3D(longCos, -longSin, 0);

            var signLines = new Point3DCollection();
            signLines.Add(start + offsetLongUp);
            signLines.Add(start + offsetShortUp);
            signLines.Add(start + offsetLongDown);
            signLines.Add(start + offsetShortDown);
            // negative?
            if (IsLeftNegative)
            {
                signLines.Add(start + offsetMvSSmallerA);
                signLines.Add(start + offsetMvSSmallerB);
            }
            else
            {
                signLines.Add(start + offsetMvSSmallerC);
                signLines.Add(start + offsetMvSSmallerD);
            }

            return CreateLine(LINE_THICKNESS_SIGNS, Colors.Black, signLines);
        }

        private TextVisual3D GenerateText(Point3D position, string text)
        {
            var value = new TextVisual3D();

            value.Text = text;
            value.Position = position;
            value.Height = 20;
            value.FontWeight = System.Windows.FontWeights.Bold;
            // Text runs along +Y with +X as up. The value at X+165 and the caption at X+187.5 both
            // sit outside the 150 rim.
            value.TextDirection = new Vector3D(0.0, 1.0, 0.0);
            value.UpDirection = new Vector3D(1.0, 0.0, 0.0);

            return value;
        }

        private LinesVisual3D CreateLine(double thickness, Color color, Point3DCollection points)
        {
            var line = new LinesVisual3D()
            {
                Thickness = thickness,
                Color = color,
                Points = points
            };

            return line;
        }

        private bool IsValidValue(double value)
        {
            // NaN and anything at or below -10000 count as no value; there is no upper bound.
            return (!double.IsNaN(value) && (value > -10000));
        }
    }
}
