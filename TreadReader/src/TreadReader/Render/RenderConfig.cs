namespace TreadReader.Render
{
    /// <summary>
    /// Settings handed to an IRenderBase; the renderers define what they read from it.
    /// </summary>
    public class RenderConfig
    {
    }
}
