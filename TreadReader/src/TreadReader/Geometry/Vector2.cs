namespace TreadReader.Geometry
{
    //
    // Summary:
    //     Represents a vector with two single-precision floating-point values.
    public class Vector2 : Vector2<float>
    {
        /// <summary>
        /// Float form of the generic vector, giving the usual X/Y constructor.
        /// </summary>
        public Vector2()
        {

        }

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
}
