using System;

namespace TreadReader.Geometry
{
    /// <summary>
    /// Row-major matrix kept as jagged rows: data[row][col].
    /// </summary>
    public class Matrix<T>
    {
        public int rows;
        public int cols;
        public T[][] data;

        public Matrix(int rows, int cols)
        {
            this.rows = rows;
            this.cols = cols;
            data = new T[rows][];
            for (int i = 0; i < rows; i++)
                data[i] = new T[cols];
        }

        /// <summary>
        /// Height gives the row count and width the column count.
        /// </summary>
        public Matrix(Size size) : this(size.height, size.width)
        {
        }

        public Size size()
        {
            return new Size(rows, cols);
        }

        /// <summary>
        /// Keeps only the cells inside roi (X, Y, Width, Height), in place.
        /// </summary>
        public void Crop(Rectangle<int> roi)
        {
            // roi must lie inside the matrix: a row past the end throws IndexOutOfRangeException,
            // and X + Width past a row's end makes Array.Copy throw. For example, cropping a 10x10
            // matrix with (2, 3, 4, 5) keeps rows 3 to 7 and columns 2 to 5.
            var cropped = new T[roi.Height][];
            for (int i = 0; i < roi.Height; i++)
            {
                cropped[i] = new T[roi.Width];
                Array.Copy(data[roi.Y + i], roi.X, cropped[i], 0, roi.Width);
            }
            // The cropped rows are new arrays, so clones taken earlier keep their own cells.
            data = cropped;
            rows = roi.Height;
            cols = roi.Width;
        }

        /// <summary>
        /// Mirrors left to right in place; the row order is unchanged.
        /// </summary>
        public void FlipHorizontal()
        {
            foreach (var row in data)
                Array.Reverse(row);
        }

        public Matrix<T> Clone()
        {
            var ret = new Matrix<T>(rows, cols);
            CopyTo(ret);
            return ret;
        }

        /// <summary>
        /// dst needs at least rows x cols cells. Its rows and cols fields are not changed, and
        /// reference-type cells are shared, not copied.
        /// </summary>
        public void CopyTo(Matrix<T> dst)
        {
            for (int i = 0; i < rows; i++)
                Array.Copy(data[i], dst.data[i], cols);
        }
    }

    public class Rectangle<T>
    {
        public T X, Y, Width, Height;

        public Rectangle(T x, T y, T width, T height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }

    public class Vector2<T>
    {
        public T X;
        public T Y;

        public Vector2()
        {
        }

        public Vector2(T x, T y)
        {
            X = x;
            Y = y;
        }
    }

    public class Point<T> : Vector2<T>
    {
        public Point(T x, T y) : base(x, y)
        {
        }
    }

    /// <summary>
    /// One run [Start, End) of a line profile.
    /// </summary>
    public class LineROI
    {
        /// <summary>
        /// End is exclusive, so a run covers End - Start cells.
        /// </summary>
        public int Start;
        public int End;

        public LineROI(int start, int end)
        {
            Start = start;
            End = end;
        }
    }

    public struct Vertex
    {
    }
}
