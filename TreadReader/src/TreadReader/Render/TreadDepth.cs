/*
 * Stores one tread measurement as a grid position with width and depth, and moves such records
 * between binary streams and text files, each writer creating or overwriting its file. The two
 * binary readers expect the same fields in different orders.
 */
using System.Collections.Generic;
using System.IO;
using TreadReader.Geometry;

namespace TreadReader.Render
{
    public class TreadDepth
    {
        public double depth;
        public double width;
        public int x;
        public int y;

        public TreadDepth()
        {

        }
        public TreadDepth(double depth, double width = 0, int x = 0, int y = 0)
        {
            this.depth = depth;
            this.width = width;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Same fields as the constructor above, but with position first and depth last, so the
        /// argument order picks which overload is meant.
        /// </summary>
        public TreadDepth(int x, int y, double width, double depth)
        {
            this.depth = depth;
            this.width = width;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Reads 24 bytes: depth and width as 8-byte doubles, then x and y as 4-byte integers.
        /// </summary>
        public TreadDepth(BinaryReader reader)
        {
            depth = reader.ReadDouble();
            width = reader.ReadDouble();
            x = reader.ReadInt32();
            y = reader.ReadInt32();
        }

        /// <summary>
        /// Object initializers run in written order, so this reads x and y first and then depth and
        /// width, unlike the constructor above.
        /// </summary>
        public static TreadDepth LoadFromHH(BinaryReader reader)
        {
            return new TreadDepth()
            {
                x = reader.ReadInt32(),
                y = reader.ReadInt32(),
                depth = reader.ReadDouble(),
                width = reader.ReadDouble()
            };
        }

        public static void SaveToCsv(List<TreadDepth> treadDepths, string filename, string separator = ",", string newline = "\n")
        {
            using (StreamWriter writer = new StreamWriter(filename))
            {
                for (int i = 0; i < treadDepths.Count; i++)
                {
                    // For index 0 with x 5, y 7, width 1.2 and depth 3.45678 this writes "1: 5, 7,
                    // 1.200, 3.457" and a newline.
                    writer.Write((i + 1).ToString() + ": " + treadDepths[i].x.ToString() + separator + " " + treadDepths[i].y.ToString() + separator + " " + treadDepths[i].width.ToString("0.000") + separator + " " + treadDepths[i].depth.ToString("0.000") + newline);
                }
            }
        }

        public static void SaveToCsv(List<List<TreadDepth>> pointAndDepth, string filename, string separator = ",", string newline = "\n")
        {
            using (StreamWriter writer = new StreamWriter(filename))
            {
                for (int i = 0; i < pointAndDepth.Count; i++)
                {
                    for (int j = 0; j < pointAndDepth[i].Count; j++)
                    {
                        // Lines carry no index and no space after the separator; inner lists are
                        // flattened in order, one point per line.
                        writer.Write(pointAndDepth[i][j].x.ToString() + separator + pointAndDepth[i][j].y.ToString() + separator + pointAndDepth[i][j].width.ToString("0.000") + separator + pointAndDepth[i][j].depth.ToString("0.000") + newline);
                    }
                }
            }
        }

        public static void SaveImageToCsv(List<List<TreadDepth>> treadDepths, int rows, int cols, string filename, string separator = ",", string newline = "\n")
        {

            Matrix<byte> matrix = new Matrix<byte>(rows, cols);

            for (int i = 0; i < treadDepths.Count; i++)
            {
                for (int j = 0; j < treadDepths[i].Count; j++)
                {
                    int x = treadDepths[i][j].x;
                    int y = treadDepths[i][j].y;

                    // y selects the row and x the column; points sharing a position just set the
                    // same cell again.
                    matrix.data[y][x] = 1;
                }
            }


            using (StreamWriter writer = new StreamWriter(filename))
            {
                for (int i = 0; i < matrix.rows; i++)
                {
                    for (int j = 0; j < matrix.cols; j++)
                    {
                        // The separator follows every cell, the last included, so a three-column
                        // row reads like "0,1,0," before the newline.
                        writer.Write(matrix.data[i][j].ToString() + separator);
                    }

                    writer.Write(newline);
                }
            }
        }
    }
}
