/*
 * Integer width and height, zero by default; the constructor takes height first.
 */
namespace TreadReader.Geometry
{
    public class Size
    {
        public int width = 0;
        public int height = 0;

        public Size()
        {

        }

        public Size(int h, int w)
        {
            height = h;
            width = w;
        }
    }
}
