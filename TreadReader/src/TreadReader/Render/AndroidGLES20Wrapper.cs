/*
 * Declares an empty class with no fields, members or behaviour.
 */
namespace TreadReader.Render
{
    public class AndroidGLES20Wrapper
    {
       
    }
}
