/*
 * Turns target measurements or given segments into vertical line segments in a raw coordinate
 * space, then maps them to image or grid space. Both constructors fill
 * RawImageIndicationCoordinates once. ScaleImageCoordinates divides X by 1024 and Y by 31000 to
 * fit a requested size. CreateArrayRepresentation rasterizes the scaled lines into a 2D array
 * through a function the caller supplies. A null segment array or null target gives an empty list,
 * and then the later methods return an empty list or an array of default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Models.Structs;
using CallaRio.CameraController.Math.Core.Structs;

using MathCore = System.Math;

namespace CallaRio.CameraController.Adapter.Factories
{
    public class SegmentImageCoordinatesFactory
    {
        public IReadOnlyList<SegmentImageCoordinates> RawImageIndicationCoordinates
        {
            get;
        }

        public SegmentImageCoordinatesFactory(SegmentInt[] segments)
        {
            RawImageIndicationCoordinates = CreateRawImageIndicationPositions(segments);
        }

        public SegmentImageCoordinatesFactory(Target target)
        {
            RawImageIndicationCoordinates = CreateRawImageIndicationPositions(GenerateSegmentsFromTarget(target) );
        }

        /// <summary>
        /// Builds 35 segments from the target. h is the row step, w the width unit and g a per-row
        /// horizontal shear, while x and y shift the whole block. A null target returns null, which
        /// CreateRawImageIndicationPositions turns into an empty list.
        /// </summary>
        private SegmentInt[] GenerateSegmentsFromTarget(Target target)
        {
            if (target == null)
                return null;


            var segments = new SegmentInt[35];

            // Angles are scaled and truncated to integers, so Alpha 0.5 gives x 500.
            int x = (int) (target.Alpha * 1000);
            int y = (int) (target.Beta * 200);
            double z = target.Zeta * 1000;
            // Example: Zeta 10 gives z 10000 and t = (10000 / 5000)^3 = 8, so h is 8 and w is 4. A
            // Zeta of 20 makes t zero, and a larger one makes it negative.
            double t = (MathCore.Pow((20000 - z) / 5000, 3)* 1);
            int h = (int) t;
            // The cast happens before the division, so t of 9.7 gives h 9 and w 4.
            int w = (int) t / 2;
            int g = (int) (target.Gamma * 400);
            // Centres the 35 rows of height h around 500 and then adds x; with h 8 and x 0 this
            // gives 500 - 140 = 360.
            int x0 = 500 - h * 35 / 2 + x;
            // With w 4 and y 0 this gives 19500 - 1000 = 18500, so the first segment's xh is 18500
            // + 1200 = 19700.
            int y0 = 19500 - (w * 500) / 2 + y * 500;
            // Starting at -17g and adding g per row makes the offsets run from -17g to +17g over
            // the 35 rows, symmetric around zero.
            int xi = -(g * 17);

            for (int i = 0; i < 35; i++)
            {
                segments[i].xl = y0 + xi;
                segments[i].xh = y0 + w * 300 + xi;
                segments[i].y = x0 + i * h;

                xi += g;
            }

            return segments;
        }

        /// <summary>
        /// Each segment becomes a vertical line: y becomes image X, and xh and xl minus 13000
        /// become the top and bottom Y. For example, xl 18500 and xh 19700 give a bottom of 5500
        /// and a top of 6700.
        /// </summary>
        private IReadOnlyList<SegmentImageCoordinates> CreateRawImageIndicationPositions(SegmentInt[] segments)
        {

            var imageIndicationSegmentCoordinates = new List<SegmentImageCoordinates>();
            if (segments == null)
                return imageIndicationSegmentCoordinates;

            foreach (var seg in segments)
            {
                int xTop = seg.y;

                int yTop = seg.xh - 13000;
                int yBottom = seg.xl - 13000;

                var topPosition = new Vector2D(xTop, yTop);
                var bottomPosition = new Vector2D(xTop, yBottom);
                var imageCoordinates = new SegmentImageCoordinates(topPosition, bottomPosition);

                imageIndicationSegmentCoordinates.Add(imageCoordinates);
            }

            return imageIndicationSegmentCoordinates;
        }

        /// <summary>
        /// Treats the raw space as 1024 wide and 31000 tall, and takes absolute values so negative
        /// raw coordinates fold back to positive before scaling.
        /// </summary>
        public List<SegmentImageCoordinates> ScaleImageCoordinates(double width, double height)
        {

            if (RawImageIndicationCoordinates.Count == 0)
                return new List<SegmentImageCoordinates>();

            // Example: a width of 512 gives an X scale of 0.5, so a raw X of 360 maps to 180.
            var scaleVector = new Vector2D((double) width / 1024,
                (double) height / 31000);
            return RawImageIndicationCoordinates.Select(x =>
            {
                var top = new Vector2D(MathCore.Abs(x.TopPosition.X) * scaleVector.X,
                    MathCore.Abs(x.TopPosition.Y) * scaleVector.Y);
                var bottom = new Vector2D(MathCore.Abs(x.BottomPosition.X) * scaleVector.X,
                    MathCore.Abs(x.BottomPosition.Y) * scaleVector.Y);
                return new SegmentImageCoordinates(top, bottom);
            }).ToList();
        }

        /// <summary>
        /// Calls the function for every cell: true if the cell lies on a scaled segment's column
        /// between its bottom and top Y, false otherwise. The result is stored at that cell.
        /// </summary>
        public T[,] CreateArrayRepresentation<T>(int width, int height, Func<bool, int, int, T> representationMatchFunction)
        {
            var bitmap = new T[width, height];
            // With no raw coordinates the array keeps default(T) everywhere and the function is
            // never called.
            if (RawImageIndicationCoordinates.Count == 0)
                return bitmap;
            var imageCords = ScaleImageCoordinates(width, height);

            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                {
                    // The row index is flipped, so y 0 lands in the last row; the function
                    // receives the flipped index.
                    var inverY = height - y - 1;

                    // Scaled coordinates are truncated to int before matching. Every cell scans
                    // all segments, so the work grows with width times height times segment count.
                    if (imageCords.Any(coordinates =>
                        x == (int) coordinates.TopPosition.X &&
                        y <= (int) coordinates.TopPosition.Y &&
                        y >= (int) coordinates.BottomPosition.Y))
                    {
                        bitmap[x, inverY] = representationMatchFunction(true, x, inverY);
                    }
                    else
                    {
                        bitmap[x, inverY] = representationMatchFunction(false, x, inverY);
                    }
                }

            return bitmap;
        }

    }
}
