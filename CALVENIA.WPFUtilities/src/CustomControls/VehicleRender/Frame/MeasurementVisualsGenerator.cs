/*
 * Builds the Helix 3D overlay that draws frame measurements beside a rendered vehicle frame: guide
 * lines, measured-frame polylines, point markers and billboard text labels. The constructor picks
 * two reference groups and gets cross sections from PointsCalculator. It compensates every section
 * against the line through those two references. It then maps points numbered 1–2 (vertical) and
 * 3–4 (horizontal) into model coordinates using the frame bounds. AllVisuals and the public
 * Generate methods only read that constructor-built state: CrossSections and the two translated
 * point dictionaries.
 */
using HelixToolkit.Wpf;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities.CustomControls.VehicleRender.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using Point3D = System.Windows.Media.Media3D.Point3D;

namespace CALVENIA.WPFUtilities.CustomControls.VehicleRender.Frame
{
    /// <summary>
    /// One instance serves one frame model, because all measurement data is computed once in the
    /// constructor and not recomputed afterwards.
    /// </summary>
    internal class MeasurementVisualsGenerator
    {
        /// <summary>
        /// Vertical works on points 1 and 2 and moves them along Y; Horizontal works on points 3
        /// and 4 and moves them along X.
        /// </summary>
        public enum Axis { Vertical, Horizontal }

        public enum PlacementDataSource { CrossSection, FramePointAngle }

        /// <summary>
        /// Added to Y for vertical measurements and to X for horizontal ones, so the measurement
        /// drawing sits apart from the frame model.
        /// </summary>
        private readonly double _verticalLineOffset;
        private readonly double _horizontalLineOffset;
        /// <summary>
        /// X.Item1 and X.Item2 are the side X values used for odd and even point numbers, Y.Item1
        /// is the base height for offset pointer lines, and Z.Item3 divided by the measured frame
        /// length gives the drawing scale.
        /// </summary>
        private readonly ModelVisual3dBounds _frameBounds;
        private FrameRenderModel _frameRenderModel;
        /// <summary>
        /// Group numbers of the two reference sections; labels print "ref" for these groups instead
        /// of a number.
        /// </summary>
        private int _reference1;
        private int _reference2;
        /// <summary>
        /// Highest PointGroup in FramePoints; it is the fallback second reference and the group
        /// whose model and scale value feed the frame-length calculation.
        /// </summary>
        private int _maxGroupNumber;
        private int _fontSize;

        /// <summary>
        /// Positions of points 1 and 2 in model space, keyed by the source FramePoint.
        /// </summary>
        public Dictionary<FramePoint, Point3D> TranslatedVerticalMeasurementPoints { get; private set; }
        /// <summary>
        /// Positions of points 3 and 4 in model space; most consumers average them per group before
        /// use.
        /// </summary>
        public Dictionary<FramePoint, Point3D> TranslatedHorizontalMeasurementPoints { get; private set; }
        public IList<FramePoint> FramePoints { get; private set; }
        public Dictionary<int, FrameCrossSection> CrossSections { get; }
        /// <summary>
        /// Multiplies misalignment offsets before scaling so that small deviations become visible,
        /// e.g. 0.005 × 20 = 0.1 before scale; true vertical bend heights are not amplified.
        /// </summary>
        public double OffsetAmplification { get; set; } = 20;

        public MeasurementVisualsGenerator(ModelVisual3dBounds frameBounds, double verticalLineOffset, double horizontalLineOffset, FrameRenderModel frameRenderModel, PlacementDataSource placementDataSource, int fontSize)
        {
            _frameBounds = frameBounds;
            _verticalLineOffset = verticalLineOffset;
            _horizontalLineOffset = horizontalLineOffset;
            _frameRenderModel = frameRenderModel;
            _fontSize = fontSize;
            FramePoints = _frameRenderModel.FramePoints;

            // LINQ Max throws InvalidOperationException when FramePoints is empty, so at least one
            // point is required.
            _maxGroupNumber = FramePoints.Max(x => x.PointGroup);
            // Groups whose point 5 has a positive ScaleValue are the references; only exactly two
            // such points are accepted, taken in FramePoints order, otherwise groups 0 and the
            // highest group are used.
            var referenceSections = FramePoints.Where(x => x.PointNumber == 5 && x.ScaleValue > 0);
            if (referenceSections.Count() == 2)
            {
                _reference1 = referenceSections.ElementAt(0).PointGroup;
                _reference2 = referenceSections.ElementAt(1).PointGroup;
            }
            else
            {
                _reference1 = 0;
                _reference2 = _maxGroupNumber;
            }

            // Cross sections are keyed by group number; the indexing just below throws
            // KeyNotFoundException if a reference group has no section.
            CrossSections = GetFrameCrossSections(_frameRenderModel.FrameData);

            // Single-entry dictionaries carry each reference into UpdateReference, which writes
            // the compensated section back under the same key.
            var ref1 = new Dictionary<int, FrameCrossSection>()
            {
                {_reference1, CrossSections[_reference1]}
            };
            var ref2 = new Dictionary<int, FrameCrossSection>()
            {
                {_reference2, CrossSections[_reference2]}
            };
            Dictionary<int, FrameCrossSection> otherSections = new Dictionary<int, FrameCrossSection>();
            foreach (var crossSection in CrossSections)
            {
                if (crossSection.Key != _reference1 && crossSection.Key != _reference2)
                {
                    otherSections[crossSection.Key] = crossSection.Value;
                }
            }
            // Replaces the raw sections with compensated ones; this must happen before the
            // translation below, which reads CrossSections.
            CrossSections = UpdateReference(ref1, ref2, otherSections);

            var frameLength = _frameRenderModel.FrameLength;
            // A NaN FrameLength means none was supplied, so it is computed from the angle models
            // of the highest group.
            var measuredFrameLength = double.IsNaN(frameLength) ? CalculateFrameLength() : frameLength;
            // Only points numbered 1 and 2 go to the vertical set and 3 and 4 to the horizontal
            // set; other point numbers such as 5 are not drawn.
            TranslatedVerticalMeasurementPoints = SnapCoordinatesToFrameObject(FramePoints.Where(x => new[] { 1, 2 }.Contains(x.PointNumber)).ToList(), measuredFrameLength, Axis.Vertical);
            TranslatedHorizontalMeasurementPoints = SnapCoordinatesToFrameObject(FramePoints.Where(x => new[] { 3, 4 }.Contains(x.PointNumber)).ToList(), measuredFrameLength, Axis.Horizontal);
        }

        /// <summary>
        /// Builds a reference line from the two reference sections and compensates every section
        /// against it, returning a new dictionary keyed by group.
        /// </summary>
        private Dictionary<int, FrameCrossSection> UpdateReference(Dictionary<int, FrameCrossSection> firstReference, Dictionary<int, FrameCrossSection> secondReference, Dictionary<int, FrameCrossSection> otherSections)
        {
            var first = firstReference.FirstOrDefault().Key;
            var firstSection = firstReference[first];
            var second = secondReference.FirstOrDefault().Key;
            var secondSection = secondReference[second];
            // The first reference is given zero horizontal offset before the reference lines are
            // computed, so horizontal offsets are measured relative to it.
            firstSection.HorizontalMisalignmentOffset = 0;
            var referenceLines = PointsCalculator.CalculateReference(firstSection, secondSection);
            var firstSection2 = PointsCalculator.CompensateReference(firstSection, referenceLines, true);
            // With true vertical bend shown, height differences are removed only from the two
            // reference sections; other sections are only compensated.
            if (_frameRenderModel.ShowTrueVerticalBend)
            {
                firstSection2 = PointsCalculator.RemoveHeightDifferences(firstSection2);
            }
            firstReference[first] = firstSection2;
            var secondSection2 = PointsCalculator.CompensateReference(secondSection, referenceLines, true);
            if (_frameRenderModel.ShowTrueVerticalBend)
            {
                secondSection2 = PointsCalculator.RemoveHeightDifferences(secondSection2);
            }
            secondReference[second] = secondSection2;
            // The collection initializer calls Add, so it throws ArgumentException if both
            // references share one group number, e.g. when the highest group is 0 in the fallback
            // case.
            Dictionary<int, FrameCrossSection> copyCrossSections = new Dictionary<int, FrameCrossSection>()
            {
                {first, firstReference.FirstOrDefault().Value },
                {second, secondReference.FirstOrDefault().Value }
            };
            // Every remaining section uses the same reference lines, so all offsets share one
            // baseline.
            foreach (var section in otherSections)
            {
                var copy = PointsCalculator.CompensateReference(section.Value, referenceLines, true);
                copyCrossSections[section.Key] = copy;
            }
            return copyCrossSections;
        }

        /// <summary>
        /// Order of the list is the order visuals are added; labels show offsets multiplied by 1000
        /// and rounded, e.g. 0.0123 becomes "12", and Math.Round uses banker's rounding, so 12.5
        /// becomes "12".
        /// </summary>
        public List<Visual3D> AllVisuals()
        {
            var time = DateTime.Now;
            List<Visual3D> visuals = new List<Visual3D>();

            //Frame Lines
            visuals.Add(GenerateFrameLines(Colors.LawnGreen, 1.0, true, true));

            //Measurements
            visuals.Add(GenerateMeasurementsPointGroupLines(Colors.Black, 1.0));
            visuals.Add(GenerateMeasurementsOffsetPointerLines(Axis.Vertical, Colors.Black, 1.0));
            visuals.Add(GenerateMeasuredFrameLines(Axis.Vertical, Colors.Red, 1.0));
            visuals.Add(GeneratePointMarkers(TranslatedVerticalMeasurementPoints.Values, Colors.Red, 0.33));

            visuals.Add(GenerateMeasurementsOffsetPointerLines(Axis.Horizontal, Colors.Black, 1.0));
            visuals.Add(GenerateMeasuredFrameLines(Axis.Horizontal, Colors.Red, 1.0));
            visuals.Add(GeneratePointMarkers(WeldedByPointGroup(TranslatedHorizontalMeasurementPoints).Values.ToList(), Colors.Red, 0.33));

            // The horizontal set holds only points 3 and 4, so filtering on point 1 yields only
            // vertical positions; the offset places one distance label per group, e.g. 1.25 prints
            // "+1.3m".
            visuals.AddRange(GenerateGenericTextNodes(fp => fp.PointNumber == 1, fp => CrossSections[fp.PointGroup].Distance.ToString("+0.#m"), new Point3D(0, 2, -2)));

            // Horizontal positions are averaged per group, so filtering on point 3 gives one label
            // per group.
            visuals.AddRange(GenerateTextNodes(fp => fp.PointNumber == 3, fp => (fp.PointGroup != _reference1 && fp.PointGroup != _reference2) ?
            System.Math.Round(CrossSections[fp.PointGroup].HorizontalMisalignmentOffset * 1000).ToString() : "ref", Axis.Horizontal, 2));

            // True-bend mode labels left heights at point 1 and right heights at point 2;
            // references show "ref" on the left and an empty label on the right.
            if (_frameRenderModel.ShowTrueVerticalBend)
            {
                visuals.AddRange(GenerateTextNodes(fp => fp.PointNumber == 1, fp => (fp.PointGroup != _reference1 && fp.PointGroup != _reference2) ?
                    System.Math.Round(CrossSections[fp.PointGroup].LeftHeightDiff * 1000).ToString() : "ref", Axis.Vertical, 2));
                visuals.AddRange(GenerateTextNodes(fp => fp.PointNumber == 2, fp => (fp.PointGroup != _reference1 && fp.PointGroup != _reference2) ?
                    System.Math.Round(CrossSections[fp.PointGroup].RightHeightDiff * 1000).ToString() : "", Axis.Vertical, 2));
            }
            else
            {
                // Without true bend, one label per group at point 1 shows the whole vertical
                // misalignment, while the drawing splits it half to each side.
                visuals.AddRange(GenerateTextNodes(fp => fp.PointNumber == 1, fp => (fp.PointGroup != _reference1 && fp.PointGroup != _reference2) ?
                    System.Math.Round(CrossSections[fp.PointGroup].VerticalMisalignmentOffset * 1000).ToString() : "ref", Axis.Vertical, 2));
            }

            return visuals;
        }

        /// <summary>
        /// LinesVisual3D draws each consecutive pair of points as a separate segment, so points are
        /// added in pairs.
        /// </summary>
        public LinesVisual3D GenerateFrameLines(Color color, double thickness, bool vertical, bool horizontal)
        {
            var verticalOffset = new Vector3D(0, _verticalLineOffset, 0);
            // Adding this vector to a corner whose X equals X.Item2 moves it to X =
            // _horizontalLineOffset.
            var horizontalOffset = new Vector3D(_horizontalLineOffset - _frameBounds.X.Item2, 0, 0);

            Point3DCollection collection = new Point3DCollection();
            if (vertical)
            {
                // Four posts rise from the corners by the vertical offset, then four segments join
                // the raised corners into a rectangle.
                collection.Add(_frameBounds.BackLeftCorners.Item2);
                collection.Add(_frameBounds.BackLeftCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.BackRightCorners.Item2);
                collection.Add(_frameBounds.BackRightCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.FrontLeftCorners.Item2);
                collection.Add(_frameBounds.FrontLeftCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.FrontRightCorners.Item2);
                collection.Add(_frameBounds.FrontRightCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.BackLeftCorners.Item2 + verticalOffset);
                collection.Add(_frameBounds.BackRightCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.FrontLeftCorners.Item2 + verticalOffset);
                collection.Add(_frameBounds.FrontRightCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.BackLeftCorners.Item2 + verticalOffset);
                collection.Add(_frameBounds.FrontLeftCorners.Item2 + verticalOffset);

                collection.Add(_frameBounds.BackRightCorners.Item2 + verticalOffset);
                collection.Add(_frameBounds.FrontRightCorners.Item2 + verticalOffset);
            }
            if (horizontal)
            {
                // Two connectors lead out from the right corners, and a third segment joins their
                // outer ends.
                collection.Add(_frameBounds.BackRightCorners.Item2 + horizontalOffset);
                collection.Add(_frameBounds.BackRightCorners.Item2);

                collection.Add(_frameBounds.FrontRightCorners.Item2);
                collection.Add(_frameBounds.FrontRightCorners.Item2 + horizontalOffset);

                collection.Add(_frameBounds.BackRightCorners.Item2 + horizontalOffset);
                collection.Add(_frameBounds.FrontRightCorners.Item2 + horizontalOffset);
            }

            return CreateLine(thickness, color, collection);
        }

        /// <summary>
        /// All cubes go into one Model3DGroup sharing one material; BoxVisual3D is used only to
        /// build each cube's geometry.
        /// </summary>
        public ModelVisual3D GeneratePointMarkers(IEnumerable<Point3D> points, Color color, double size)
        {
            DiffuseMaterial material = new DiffuseMaterial(new SolidColorBrush(color));
            Model3DGroup models = new Model3DGroup();
            foreach (var framePoint in points)
            {
                BoxVisual3D point = new BoxVisual3D()
                {
                    Length = size,
                    Height = size,
                    Width = size,
                    Center = framePoint,
                    Material = material
                };

                models.Children.Add(point.Content);
            }
            return new ModelVisual3D() { Content = models };
        }

        private double CalculateFrameLength()
        {
            var models = GetPointCaluculatorModels();
            // Indexing by the highest group throws if that group lacks any of points 1–4, because
            // only complete groups get a model.
            return PointsCalculator.CalculateFrameLength(models.Item1[_maxGroupNumber], models.Item2, _frameRenderModel.FrameData);
        }

        /// <summary>
        /// For each group that has all of points 1–4, it pairs point 3 with point 1 and point 4
        /// with point 2 as angle models, each with the distance of the point numbered 3 or 4.
        /// </summary>
        private (Dictionary<int, (PointModel, PointModel)>, PointsMeasurementFrameInformation) GetPointCaluculatorModels()
        {
            var degreePoints = new Dictionary<int, (PointModel, PointModel)>();
            foreach (var group in FramePoints.Select(x => x.PointGroup).Distinct())
            {
                var groupPoints = FramePoints.Where(p => p.PointGroup == group).ToList();
                var RF = groupPoints.FirstOrDefault(x => x.PointNumber == 2);
                var LF = groupPoints.FirstOrDefault(x => x.PointNumber == 1);
                var RR = groupPoints.FirstOrDefault(x => x.PointNumber == 4);
                var LR = groupPoints.FirstOrDefault(x => x.PointNumber == 3);
                if (RF != null && LF != null && RR != null && LR != null)
                {
                    var sideFrontPointModel = new PointModel(LR.Angle, LF.Angle, LR.Distance);
                    var sideBackPointModel = new PointModel(RR.Angle, RF.Angle, RR.Distance);
                    degreePoints.Add(group, (sideFrontPointModel, sideBackPointModel));
                }
            }
            // First throws if group 0 or the highest group has no point, so both are required.
            var measurementFrameInformation = new PointsMeasurementFrameInformation(FramePoints.First(p => p.PointGroup == _maxGroupNumber).ScaleValue, FramePoints.First(p => p.PointGroup == 0).ScaleValue, _frameRenderModel.ScalesDistance);
            return (degreePoints, measurementFrameInformation);
        }

        private Dictionary<int, FrameCrossSection> GetFrameCrossSections(FrameDataModel frameData)
        {
            var models = GetPointCaluculatorModels();
            // All complete-group models go to the calculator, together with the highest group
            // number and the frame data.
            return PointsCalculator.GetCrossSections(models.Item1, models.Item2, _maxGroupNumber, frameData);
        }

        /// <summary>
        /// Unlike GenerateTextNodes, the offset here is measured from the base bounds rather than
        /// from the measurement line.
        /// </summary>
        public IList<Visual3D> GenerateGenericTextNodes(Predicate<FramePoint> filter, Func<FramePoint, string> textGenerator, Point3D offset)
        {
            return new List<Visual3D>(GenericTextNodePoints(offset, filter).Select(x => TextNode(x.Item2, textGenerator(x.Item1))));
        }

        /// <summary>
        /// The offset is applied along X for horizontal labels and along Y for vertical ones;
        /// AllVisuals passes 2.
        /// </summary>
        public IList<Visual3D> GenerateTextNodes(Predicate<FramePoint> filter, Func<FramePoint, string> textGenerator, Axis axis, double offset = 1)
        {
            var textPoints = axis == Axis.Horizontal ? HorizontalTextNodePoints(new Point3D(offset, 0, 0), filter) : VerticalTextNodePoints(new Point3D(0, offset, 0), filter);
            return new List<Visual3D>(textPoints.Select(x => TextNode(x.Item2, textGenerator(x.Item1))));
        }

        private IEnumerable<(FramePoint, Point3D)> GenericTextNodePoints(Point3D offset, Predicate<FramePoint> filter)
        {
            // Subtracting the line offsets cancels the ones added during translation: for a
            // vertical point, Y.Item1 + y + _verticalLineOffset plus (offset.Y −
            // _verticalLineOffset) becomes Y.Item1 + y + offset.Y.
            var vertical = new Point3D(offset.X, offset.Y - _verticalLineOffset, offset.Z);
            var horizontal = new Point3D(offset.X - _horizontalLineOffset, offset.Y, offset.Z);
            var placedVertical = VerticalTextNodePoints(vertical, filter);
            var placedHorizontal = HorizontalTextNodePoints(horizontal, filter);
            return placedVertical.Concat(placedHorizontal);
        }

        private IEnumerable<(FramePoint, Point3D)> VerticalTextNodePoints(Point3D offset, Predicate<FramePoint> filter)
        {
            var verticalData = TranslatedVerticalMeasurementPoints.Where(x => filter(x.Key));
            return verticalData.Select(x => (x.Key, OffsetPointCopy(x.Value, offset)));
        }

        private IEnumerable<(FramePoint, Point3D)> HorizontalTextNodePoints(Point3D offset, Predicate<FramePoint> filter)
        {
            var data = WeldedByPointGroup(TranslatedHorizontalMeasurementPoints);
            // Every selected point is placed at its group's averaged position, so points 3 and 4
            // of one group would share one label location.
            return TranslatedHorizontalMeasurementPoints.Where(x => filter(x.Key)).Select(x => (x.Key, OffsetPointCopy(data[x.Key.PointGroup], offset)));
        }

        private Point3D OffsetPointCopy(Point3D original, Point3D offset)
        {
            // Component-wise addition that treats the offset point as a vector.
            return new Point3D(original.X + offset.X, original.Y + offset.Y, original.Z + offset.Z);
        }

        public ModelVisual3D TextNode(Point3D coordinate, string text, double horizontalPadding = 4, double verticalPadding = 0)
        {
            // The same padding is applied on both left and right, and on both top and bottom.
            return TextNode(coordinate, text, new System.Windows.Thickness(horizontalPadding, verticalPadding, horizontalPadding, verticalPadding));
        }

        public ModelVisual3D TextNode(Point3D coordinate, string text, System.Windows.Thickness padding)
        {
            // Font size comes from the constructor; every label gets new brushes.
            var visual = new BillboardTextVisual3D()
            {
                Position = coordinate,
                Text = text,
                FontSize = _fontSize,
                Foreground = new SolidColorBrush(Colors.Black),
                Background = new SolidColorBrush(Colors.White),
                BorderBrush = new SolidColorBrush(Colors.Black),
                BorderThickness = new System.Windows.Thickness(1),
                DepthOffset = 0.5,
                Padding = padding,
            };
            var visualModel = new ModelVisual3D()
            {
                Children = { visual }
            };
            return visualModel;
        }

        /// <summary>
        /// Vertical data yields left and right chains along the frame length; horizontal data
        /// yields one chain through the group averages.
        /// </summary>
        public LinesVisual3D GenerateMeasuredFrameLines(Axis axis, Color color, double thickness)
        {
            var data = (axis == Axis.Vertical) ? TranslatedVerticalMeasurementPoints : TranslatedHorizontalMeasurementPoints;
            Point3DCollection collection = new Point3DCollection(GeneratePointGroupConnectionLines(data, axis));
            return CreateLine(thickness, color, collection);
        }

        public LinesVisual3D GenerateMeasurementsPointGroupLines(Color color, double thickness)
        {
            // Only the vertical set is used, joining each group's points 1 and 2 across the frame.
            Point3DCollection collection = new Point3DCollection(GeneratePointGroupLines(TranslatedVerticalMeasurementPoints));
            return CreateLine(thickness, color, collection);
        }

        public LinesVisual3D GenerateMeasurementsOffsetPointerLines(Axis axis, Color color, double thickness)
        {
            var data = (axis == Axis.Vertical) ? TranslatedVerticalMeasurementPoints : TranslatedHorizontalMeasurementPoints;
            // Vertical groups get a pointer from each point down to the base height; horizontal
            // groups get a pointer from their averaged X out to the frame side.
            Point3DCollection collection = (axis == Axis.Vertical) ? new Point3DCollection(GenerateVerticalOffsetLines(data)) : new Point3DCollection(GenerateHorizontalOffsetLines(data));
            return CreateLine(thickness, color, collection);
        }

        private LinesVisual3D CreateLine(double thickness, Color color, Point3DCollection points)
        {
            LinesVisual3D measuredFrameLines = new LinesVisual3D
            {
                Thickness = thickness,
                Color = color,
                Points = points
            };

            return measuredFrameLines;
        }

        private Point3DCollection GeneratePointGroupLines(Dictionary<FramePoint, Point3D> data)
        {
            // Only groups with exactly two points are joined; the pair's order follows dictionary
            // enumeration.
            var groupNumbers = data.Keys.Select(x => x.PointGroup).Distinct().ToArray();
            var collection = new Point3DCollection();
            foreach (var group in groupNumbers)
            {
                if (data.Keys.Count(x => x.PointGroup == group) == 2)
                {
                    var conn = data.Where(x => x.Key.PointGroup == group).Select(x => x.Value).ToArray();
                    collection.Add(conn[0]);
                    collection.Add(conn[1]);
                }
            }
            return collection;
        }

        private Point3DCollection GenerateVerticalOffsetLines(Dictionary<FramePoint, Point3D> data)
        {
            var groupNumbers = data.Keys.Select(x => x.PointGroup).Distinct().ToArray();
            var collection = new Point3DCollection();
            foreach (var group in groupNumbers)
            {
                if (data.Keys.Count(x => x.PointGroup == group) == 2)
                {
                    var conn = data.Where(x => x.Key.PointGroup == group).Select(x => x.Value).ToArray();
                    collection.Add(conn[0]);
                    // The line drops straight to Y.Item1 at the same X and Z, so its length is
                    // _verticalLineOffset plus the scaled deviation.
                    collection.Add(new Point3D(conn[0].X, _frameBounds.Y.Item1, conn[0].Z));
                    collection.Add(conn[1]);
                    collection.Add(new Point3D(conn[1].X, _frameBounds.Y.Item1, conn[1].Z));
                }
            }
            return collection;
        }

        private Point3DCollection GenerateHorizontalOffsetLines(Dictionary<FramePoint, Point3D> data)
        {
            var groupNumbers = data.Keys.Select(x => x.PointGroup).Distinct().ToArray();
            var collection = new Point3DCollection();
            foreach (var group in groupNumbers)
            {
                if (data.Keys.Count(x => x.PointGroup == group) == 2)
                {
                    var conn = data.Where(x => x.Key.PointGroup == group).Select(x => x.Value).ToArray();
                    // Points 3 and 4 start from opposite sides, so their average X marks the
                    // group's horizontal position; the pointer runs from it to X.Item2 at the
                    // first point's Z.
                    var averageX = (conn[0].X + conn[1].X) / 2;
                    collection.Add(new Point3D(averageX, _frameBounds.Y.Item1, conn[0].Z));
                    collection.Add(new Point3D(_frameBounds.X.Item2, _frameBounds.Y.Item1, conn[0].Z));
                }
            }

            return collection;
        }

        private Point3DCollection GeneratePointGroupConnectionLines(Dictionary<FramePoint, Point3D> data, Axis axis)
        {
            IEnumerable<Point3D> collection;
            if (axis == Axis.Vertical)
            {
                // Each side is ordered by FramePoint.Distance so the chain follows the frame; a
                // side with fewer than two points makes GeneratePointPairs throw.
                var left = data.Where(x => x.Key.PointNumber == 1).OrderBy(x => x.Key.Distance).Select(x => x.Value).ToList();
                var pairedLeft = GeneratePointPairs(left);
                var right = data.Where(x => x.Key.PointNumber == 2).OrderBy(x => x.Key.Distance).Select(x => x.Value).ToList();
                var pairedRight = GeneratePointPairs(right);
                collection = pairedLeft.Concat(pairedRight);
            }
            else
            {
                // Z is the negated scaled distance, so ascending Z runs from the greatest distance
                // to the smallest.
                var ordered = WeldedByPointGroup(data).Values.OrderBy(x => x.Z).ToList();
                collection = GeneratePointPairs(ordered);
            }
            return new Point3DCollection(collection);
        }

        private Dictionary<int, Point3D> WeldedByPointGroup(Dictionary<FramePoint, Point3D> data)
        {
            var groups = data.Keys.Select(x => x.PointGroup).Distinct();

            Dictionary<int, Point3D> crossSectionPoints = new Dictionary<int, Point3D>();
            foreach (var pointGroup in groups)
            {
                // Every entry of the group is averaged, whatever its count.
                var pointsByGroup = data.Where(a => a.Key.PointGroup == pointGroup).Select(x => x.Value).ToArray();
                crossSectionPoints.Add(pointGroup, WeldPointGroup(pointsByGroup));
            }
            return crossSectionPoints;
        }

        private Point3D WeldPointGroup(params Point3D[] points)
        {
            var x = points.Average(p => p.X);
            var y = points.Average(p => p.Y);
            var z = points.Average(p => p.Z);
            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Turns a polyline into a segment list, e.g. A,B,C,D becomes A,B,B,C,C,D.
        /// </summary>
        private IList<Point3D> GeneratePointPairs(IList<Point3D> points)
        {
            if (points.Count < 2)
            {
                // Fewer than two points cannot form a segment, so an ArgumentException is thrown
                // with "points" as its message.
                throw new ArgumentException(nameof(points));
            }
            else if (points.Count == 2)
            {
                // Exactly two points already form one segment, so the input list itself is
                // returned.
                return points;
            }
            else
            {
                var collection = new List<Point3D>() { points[0] };
                foreach (var point in points.Skip(1).Take(points.Count - 2))
                {
                    collection.Add(point);
                    collection.Add(point);
                }
                collection.Add(points.Last());
                return collection;
            }
        }

        private Dictionary<FramePoint, Point3D> SnapCoordinatesToFrameObject(IEnumerable<FramePoint> framePoints, double measuredFrameLength, Axis axis)
        {
            Dictionary<FramePoint, Point3D> dictionary = new Dictionary<FramePoint, Point3D>();
            foreach (var point in framePoints)
            {
                // Dictionary.Add throws if two FramePoints count as equal keys.
                dictionary.Add(point, TranslateToFrameSpaceCoordinate(point, measuredFrameLength, axis));
            }
            return dictionary;
        }

        /// <summary>
        /// Example: Z.Item3 = 10 and frame length 5 give scale 2, so distance 1.5 puts the point at
        /// Z = −3; with a vertical offset of 0.01, point 1 moves up 0.005 × 20 × 2 = 0.2 and point
        /// 2 moves down 0.2.
        /// </summary>
        private Point3D TranslateToFrameSpaceCoordinate(FramePoint point, double measureFrameLength, Axis axis)
        {
            // Even numbers (2 and 4) take X.Item2 as their side, and odd numbers (1 and 3) take
            // X.Item1.
            var evenPoint = (point.PointNumber % 2 == 0);
            double y = 0;
            double z = 0;
            var crossSection = CrossSections[point.PointGroup];
            var distance = crossSection.Distance;

            var scale = _frameBounds.Z.Item3 / measureFrameLength;
            if (axis == Axis.Horizontal)
            {
                z = crossSection.HorizontalMisalignmentOffset * OffsetAmplification * scale;
            }
            else
            {
                if (_frameRenderModel.ShowTrueVerticalBend)
                {
                    // True bend uses the section's per-side height differences, scaled but not
                    // amplified.
                    y = (evenPoint ? crossSection.RightHeightDiff : crossSection.LeftHeightDiff) * scale;
                }
                else
                {
                    // The misalignment is split in half, with opposite signs, between the two
                    // sides.
                    y = (evenPoint ? -crossSection.VerticalMisalignmentOffset / 2 : crossSection.VerticalMisalignmentOffset / 2) * OffsetAmplification * scale;
                }
            }
            var x = distance * scale;

            var xx = evenPoint ? _frameBounds.X.Item2 : _frameBounds.X.Item1;
            var yy = _frameBounds.Y.Item1;
            // Distance runs along negative Z.
            var zz = -x;

            if (axis == Axis.Vertical)
            {
                yy += y + _verticalLineOffset;
            }
            else
            {
                // The horizontal offset is subtracted from X and then shifted by the line offset;
                // Y stays at the base height.
                xx += -z + _horizontalLineOffset;
            }
            return new Point3D(xx, yy, zz);
        }
    }
}
