/*
 * Declares two static methods on jagged float arrays; both bodies are empty.
 */
namespace TreadReader.Geometry
{
    public class Sipe
    {
        public static void ReadSipes(float[][] data)
        {

        }
        public static void ReadSipe(float[][] data)
        {

        }
    }
}
