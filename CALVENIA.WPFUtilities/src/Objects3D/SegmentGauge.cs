/*
 * Builds a 3D arc gauge from HelixToolkit visuals around _position: a spot light, six coloured
 * ring slices each over a slightly larger black border slice, a blue needle, a value label, an
 * optional caption and sign marks. CreateVisuals must run first, since it creates the slices,
 * needle and labels that the Limits setter and UpdateValue write to. Set DefaultGaugeLimit before
 * it, because the default factor is read only when the gauge is built or invalid limits are
 * applied. UpdateValue subtracts the limit midpoint from the value, scales it by _gaugeFactor and
 * clamps it to get the needle angle.
 */
using CALVENIA.Math;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace CALVENIA.WPFUtilities.Objects3D
{
    public class SegmentGauge
    {
        const double OUTER_RADIUS = 150;
        const double INNER_RADIUS = 120;
        const double TOTAL_ANGLE = 30;
        const double TOTAL_ANGLE_MM_M = 523.5987755982989;
        const double VALUE_TEXT_OFFSET = 165;
        const double CAPTION_TEXT_OFFSET = 187.5;

        /// <summary>
        /// Clamp for the scaled needle angle; a value at either limit lands at half of it (see
        /// UpdateLimits).
        /// </summary>
        const double MAX_INDICATOR_ANGLE = 523.5987755982989;
        const int NO_OF_SEGMENTS = 6;
        const int LINE_THICKNESS = 4;
        const int LINE_THICKNESS_SIGNS = 4;

        private readonly SolidColorBrush noLimitsColor = Brushes.Khaki;

        private Point3D _position = new Point3D(0, 0, 0);
        private Vector3D _normal = new Vector3D(0, 0, 1);
        private Point3D _indicatorStart;
        private double _gaugeFactor;
        private double _indicatorAngleOffset;
        /// <summary>
        /// Every created visual is appended here, and CreateVisuals returns this same list. It is
        /// never cleared, so a second call appends another full set.
        /// </summary>
        private List<Visual3D> _visual3Ds = new List<Visual3D>();

        /// <summary>
        /// Needle length measured inward from the rim; at OUTER_RADIUS or more the needle starts at
        /// the centre.
        /// </summary>
        public double IndicatorLength { get; set; } = OUTER_RADIUS;

        /// <summary>
        /// NaN means no limits. IsValidValue rejects NaN, so the slices stay neutral until both
        /// bounds are valid.
        /// </summary>
        private (double minValue, double maxValue) _limits = (double.NaN, double.NaN);
        public (double minValue, double maxValue) Limits
        {
            get
            {
                return _limits;
            }

            // Recolours _segments immediately, so CreateVisuals must have run before this is set.
            set
            {
                _limits = value;
                UpdateLimits(_limits.minValue, _limits.maxValue);
            }
        }

        private double _defaultGaugeLimit = -1; // -1 indicates no default set
        public double DefaultGaugeLimit
        {
            get
            {
                return _defaultGaugeLimit;
            }

            // The value is only stored here; the gauge factor picks it up in CreateGauge or when
            // invalid limits are applied.
            set
            {
                _defaultGaugeLimit = value;
            }
        }

        private void CreateLightning()
        {
            const double LIGHTNING_OFFSET = 135.0;

            var vis = new ModelVisual3D();
            // The light sits 135 along X from the gauge centre at a fixed z of 100 and points down
            // -Z onto the ring.
            Point3D lightPos = new Point3D(_position.X + LIGHTNING_OFFSET, _position.Y, 100);
            Vector3D lightDir = new Vector3D(0, 0, -1);
            vis.Content = new SpotLight
            {
                Position = lightPos,
                Direction = lightDir,
                Range = 200,
                InnerConeAngle = 60,
                OuterConeAngle = 60,
                Color = Colors.White,
            };
            _visual3Ds.Add(vis);
        }

        private void CreateGauge()
        {
            _segments = new HelixToolkit.Wpf.PieSliceVisual3D[NO_OF_SEGMENTS];
            _borderSegments = new HelixToolkit.Wpf.PieSliceVisual3D[NO_OF_SEGMENTS];
            // Six slices of 5 each across the span of 30. The literal 30 here, not TOTAL_ANGLE,
            // sets their size.
            const double SEGMENT_ANGLE = 30.0d / NO_OF_SEGMENTS;
            double startAngle = -TOTAL_ANGLE / 2.0;
            for (int i = 0; i < NO_OF_SEGMENTS; i++)
            {
                double angleOffset = 0.5;
                double offset = 0.0;
                // These trims leave a 0.5 gap after each slice and split the middle gap across 0.
                // The slices run -15..-10.5, -10..-5.5, -5..-0.25, 0.25..5, 5.5..10 and 10.5..15.
                if (i == 2)
                {
                    angleOffset /= 2.0;
                } else if (i == 3)
                {
                    offset = angleOffset / 2.0;
                    angleOffset = 0.0;
                } else if (i > 3)
                {
                    offset = 0.5;
                    angleOffset = 0.0;
                }

                _visual3Ds.Add(_segments[i] = CreateSegment(_position, startAngle + offset, startAngle + SEGMENT_ANGLE - angleOffset));
                _visual3Ds.Add(_borderSegments[i] = CreateSegmentBorder(_position, startAngle + offset, startAngle + SEGMENT_ANGLE - angleOffset));
                startAngle += SEGMENT_ANGLE;
            }
            _gaugeFactor = calculateGaugeFactor();
        }

        /// <summary>
        /// With DefaultGaugeLimit 10 the factor is 523.6/20 ≈ 26.18, so a value of 10 scales to
        /// half the clamp. Without a default, the fixed factor 27 is used.
        /// </summary>
        private double calculateGaugeFactor()
        {
            if (DefaultGaugeLimit > 0)
            {
                return TOTAL_ANGLE_MM_M / (2 * DefaultGaugeLimit);
            }
            else
            {
                return 27.0;
            }
        }

        private HelixToolkit.Wpf.PieSliceVisual3D CreateSegment(Point3D start, double startAngle, double endAngle)
        {
            // Offset 0.01 behind the plane along the normal, while the border slice sits at 0.02,
            // so the coloured slice is drawn in front of its border.
            Point3D segmentStart = start + (_normal * -0.01);
            Vector3D normal = _normal;
            HelixToolkit.Wpf.PieSliceVisual3D segment = new HelixToolkit.Wpf.PieSliceVisual3D
            {
                Center = segmentStart,
                Normal = normal,
                StartAngle = startAngle,
                EndAngle = endAngle,
                OuterRadius = OUTER_RADIUS,
                InnerRadius = INNER_RADIUS,
                Fill = noLimitsColor,
            };

            return segment;
        }

        private HelixToolkit.Wpf.PieSliceVisual3D CreateSegmentBorder(Point3D start, double startAngle, double endAngle)
        {
            Point3D segmentStart = start + (_normal * -0.02);
            Vector3D normal = _normal;
            HelixToolkit.Wpf.PieSliceVisual3D segment = new HelixToolkit.Wpf.PieSliceVisual3D
            {
                Center = segmentStart,
                Normal = normal,
                StartAngle = startAngle - 0.5,
                EndAngle = endAngle + 0.5,
                OuterRadius = OUTER_RADIUS + 1.5,
                InnerRadius = INNER_RADIUS - 1.2,
                Fill = Brushes.Black,
            };

            return segment;
        }

        private void UpdateLimits(double min, double max)
        {
            // Both bounds must pass IsValidValue. Otherwise every slice returns to the neutral
            // colour, the offset resets to 0 and the default factor is restored.
            if (IsValidValue(min) && IsValidValue(max))
            {
                // Extreme outside
                SetSegmentColor(0, Brushes.Yellow);
                SetSegmentColor(1, Brushes.Yellow);

                // Center Green
                SetSegmentColor(2, Brushes.Green);
                SetSegmentColor(3, Brushes.Green);

                // Away from center Yellow
                SetSegmentColor(4, Brushes.Yellow);
                SetSegmentColor(5, Brushes.Yellow);

                // Gauge calcs and indicator
                _indicatorAngleOffset = (min + max) / 2.0;
                _gaugeFactor = MAX_INDICATOR_ANGLE / (max - min);
            }
            else
            {
                // Default
                SetSegmentColor(0, noLimitsColor);
                SetSegmentColor(1, noLimitsColor);
                SetSegmentColor(2, noLimitsColor);
                SetSegmentColor(3, noLimitsColor);
                SetSegmentColor(4, noLimitsColor);
                SetSegmentColor(5, noLimitsColor);

                // Gauge calcs and indicator
                _indicatorAngleOffset = 0;
                _gaugeFactor = calculateGaugeFactor();
            }
        }

        /// <summary>
        /// Recolours only the inner slice; UpdateValue sets the border fills.
        /// </summary>
        private void SetSegmentColor(int segmentIndex, Brush color)
        {
            if (segmentIndex >= 0 || segmentIndex < _segments.Length)
            {
                _segments[segmentIndex].Fill = color;
            }
        }

        private HelixToolkit.Wpf.LinesVisual3D CreateAngleLine(Point3D start, double indicatorLength, double angleInMmm)
        {
            Point3DCollection p = UpdateAngleLine(start, indicatorLength, angleInMmm);
            return CreateLine(LINE_THICKNESS, Colors.Blue, p);
        }

        private Point3DCollection UpdateAngleLine(Point3D start, double indicatorLength, double angleInMmm)
        {
            // The scaled angle is clamped to ±MAX_INDICATOR_ANGLE before conversion with
            // Angle.FromMillimetersPerMeter, so values far past the limits pin the needle at the
            // arc's end.
            angleInMmm *= _gaugeFactor;
            if (System.Math.Abs(angleInMmm) > MAX_INDICATOR_ANGLE)
            {
                angleInMmm = angleInMmm < 0 ? -MAX_INDICATOR_ANGLE : MAX_INDICATOR_ANGLE;
            }
            double angleRad = Angle.FromMillimetersPerMeter(angleInMmm).Radians;

            double pointXDir = System.Math.Cos(angleRad) * (OUTER_RADIUS);
            // The sine is negated, so positive radians point toward -Y; the tip always lies on
            // OUTER_RADIUS.
            double pointYDir = -System.Math.Sin(angleRad) * (OUTER_RADIUS);
            Vector3D pointDir = new Vector3D(pointXDir, pointYDir, 0.0);
            Point3DCollection points = new Point3DCollection();
            // A shorter needle starts OUTER_RADIUS - indicatorLength from the centre. Length 0
            // puts the start on the tip, giving a zero-length line.
            if (indicatorLength < OUTER_RADIUS)
            {
                double pStartXDir = System.Math.Cos(angleRad) * (OUTER_RADIUS - indicatorLength);
                double pStartYDir = -System.Math.Sin(angleRad) * (OUTER_RADIUS - indicatorLength);
                Vector3D pStartDir = new Vector3D(pStartXDir, pStartYDir, 0.0);

                points.Add(start + pStartDir);
            }
            else
            {
                points.Add(start);
            }

            points.Add(start + pointDir);

            return points;
        }

        private HelixToolkit.Wpf.LinesVisual3D CreateSigns(Point3D start)
        {
            const double MULTIPLIER = 1.25;

            // The marks span from SIGN_START to 1.25 times it, with a stroke at their midpoint.
            const double SIGN_START = 287.9793265790644;
            const double SIGN_END = SIGN_START * MULTIPLIER;
            const double MIDDLE = SIGN_START + ((SIGN_END - SIGN_START) / 2.0);

            double signStartRad = Angle.FromMillimetersPerMeter(SIGN_START).Radians;
            double signEndRad = Angle.FromMillimetersPerMeter(SIGN_END).Radians;
            double signMiddleRad = Angle.FromMillimetersPerMeter(MIDDLE).Radians;

            double tempRad = INNER_RADIUS;
            double tempDiff = OUTER_RADIUS - tempRad;
            // Midway across the ring: 135 for radii 120 and 150.
            double tempMiddle = tempRad + (tempDiff / 2.0);

            // INNER
            double sSXDir = System.Math.Cos(signStartRad) * (tempMiddle);
            double sSYDir = -System.Math.Sin(signStartRad) * (tempMiddle);

            double sEXDir = System.Math.Cos(signEndRad) * (tempMiddle);
            double sEYDir = -System.Math.Sin(signEndRad) * (tempMiddle);

            // OUTER
            double mSXDir = System.Math.Cos(signMiddleRad) * tempRad * 1.07;
            double mSYDir = -System.Math.Sin(signMiddleRad) * tempRad * 1.07;

            double mEXDir = System.Math.Cos(signMiddleRad) * OUTER_RADIUS * 0.94;
            double mEYDir = -System.Math.Sin(signMiddleRad) * OUTER_RADIUS * 0.94;

            Vector3D sS = new Vector3D(sSXDir, sSYDir, 0.0);
            Vector3D sE = new Vector3D(sEXDir, sEYDir, 0.0);

            // The F vectors mirror Y, placing the same mark on the opposite half of the arc.
            Vector3D sSF = new Vector3D(sSXDir, -sSYDir, 0.0);
            Vector3D sEF = new Vector3D(sEXDir, -sEYDir, 0.0);

            Vector3D mS = new Vector3D(mSXDir, mSYDir, 0.0);
            Vector3D mE = new Vector3D(mEXDir, mEYDir, 0.0);

            Vector3D mSF = new Vector3D(mSXDir, -mSYDir, 0.0);
            Vector3D mEF = new Vector3D(mEXDir, -mEYDir, 0.0);

            // LinesVisual3D joins points in pairs, so this gives three segments. There is a dash
            // on each half at radius 135, plus a radial stroke from 128.4 to 141 at the middle
            // angle that crosses one dash into a plus.
            Point3DCollection points = new Point3DCollection();
            // Top
            points.Add(start + sS);
            points.Add(start + sE);

            // Bottom
            points.Add(start + sSF);
            points.Add(start + sEF);

            // With IsLeftNegative the crossing stroke goes on the unmirrored half; otherwise it
            // goes on the mirrored one.
            if (IsLeftNegative)
            {
                points.Add(start + mS);
                points.Add(start + mE);
            }
            else
            {
                points.Add(start + mSF);
                points.Add(start + mEF);
            }

            return CreateLine(LINE_THICKNESS_SIGNS, Colors.Black, points);
        }

        private HelixToolkit.Wpf.TextVisual3D GenerateText(Point3D position, string text)
        {
            // Text runs along +Y with its top toward +X. The value sits at X+165 and the caption
            // at X+187.5, both outside the rim at 150.
            return new HelixToolkit.Wpf.TextVisual3D
            {
                Text = text,
                Position = position,
                Height = 20.0,
                FontWeight = FontWeights.Bold,
                TextDirection = new Vector3D(0, 1, 0),
                UpDirection = new Vector3D(1, 0, 0),
            };
        }

        private HelixToolkit.Wpf.LinesVisual3D CreateLine(double thickness, Color color, Point3DCollection points)
        {
            HelixToolkit.Wpf.LinesVisual3D line = new HelixToolkit.Wpf.LinesVisual3D
            {
                Thickness = thickness,
                Color = color,
                Points = points
            };

            return line;
        }

        public string CaptionText
        {
            get
            {
                return _captionText;
            }

            set
            {
                _captionText = value;
                // Before CreateVisuals there is no caption visual, so the text is only stored and
                // used when the caption is built.
                if (_caption is not null)
                {
                    this._caption.Text = _captionText;
                }
            }
        }

        public bool IsLeftNegative { get; set; }

        HelixToolkit.Wpf.PieSliceVisual3D[] _segments;
        HelixToolkit.Wpf.PieSliceVisual3D[] _borderSegments;
        HelixToolkit.Wpf.LinesVisual3D _indicator;
        HelixToolkit.Wpf.TextVisual3D _value;
        public HelixToolkit.Wpf.TextVisual3D _caption;

        private string _captionText;

        public List<Visual3D> CreateVisuals()
        {
            CreateLightning();
            CreateGauge();

            // ANGULAR INDICATOR -----------------
            _indicatorStart = new Point3D(_position.X, _position.Y, _position.Z);
            // The needle is created pointing at angle 0.
            _visual3Ds.Add(_indicator = CreateAngleLine(_indicatorStart, IndicatorLength, 0.0));
            // Value Label
            _visual3Ds.Add(_value = GenerateText(new Point3D(_position.X + VALUE_TEXT_OFFSET, _position.Y, _position.Z), "+0.0"));
            // The caption is skipped only for exactly empty text; the default null still creates
            // one.
            if (CaptionText != "")
            {
                _visual3Ds.Add(_caption = GenerateText(new Point3D(_position.X + CAPTION_TEXT_OFFSET, _position.Y, _position.Z), CaptionText));
            }
            // Signs
            _visual3Ds.Add(CreateSigns(_position));

            return _visual3Ds;
        }

        public AngleUnit FormatUnit { get; set; }

        public void UpdateValue(double value, AngleUnit formatUnit)
        {
            // NaN or values at or below -10000 show "---" and collapse the needle to a zero-length
            // line at the rim.
            if (!IsValidValue(value))
            {
                _value.Text = "---";
                _indicator.Points = UpdateAngleLine(_indicatorStart, 0, 0);
                return;
            }

            _value.Text = Angle.Format(value, formatUnit, true);

            // Without valid limits, the text and border colours from the previous call stay as
            // they were.
            if (IsValidValue(Limits.minValue) && IsValidValue(Limits.maxValue))
            {
                // The boundaries count as out of range: a value equal to min or max turns the text
                // and every border red.
                if (value <= Limits.minValue || value >= Limits.maxValue)
                {
                    _value.Foreground = new SolidColorBrush(Colors.Red);

                    for (int i = 0; i < NO_OF_SEGMENTS; i++)
                    {
                        _borderSegments[i].Fill = new SolidColorBrush(Colors.Red);
                    }
                }
                else
                {
                    _value.Foreground = new SolidColorBrush(Colors.Black);

                    for (int i = 0; i < NO_OF_SEGMENTS; i++)
                    {
                        _borderSegments[i].Fill = new SolidColorBrush(Colors.Black);
                    }
                }
            }


            // Both branches give ±(value - offset). For value 3 and offset 1 the result is 2 with
            // IsLeftNegative and -2 without, which sets the side of the arc the needle swings to.
            double correctedValue = IsLeftNegative ? value : -value;
            double gaugeValue = 0.0;
            if (IsLeftNegative)
            {
                gaugeValue = correctedValue - _indicatorAngleOffset;
            }
            else
            {
                gaugeValue = correctedValue + _indicatorAngleOffset;
            }
            _indicator.Points = UpdateAngleLine(_indicatorStart, IndicatorLength, gaugeValue);
        }

        private bool IsValidValue(double value)
        {
            // -10000 itself is invalid, while -9999.9 passes.
            return !double.IsNaN(value) && value > -10000;
        }
    }
}
