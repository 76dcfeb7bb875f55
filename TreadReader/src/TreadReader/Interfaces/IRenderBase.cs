/*
 * Describes a renderer that starts from an optional RenderConfig, can replace or return that
 * config, and turns a float vertex buffer plus a triangle count into PNG bytes.
 */
namespace TreadReader.Interfaces
{
    public interface IRenderBase
    {
        void Initialize(TreadReader.Render.RenderConfig config = null);
        void UpdateConfigs(TreadReader.Render.RenderConfig config);
        TreadReader.Render.RenderConfig GetConfigs();
        byte[] VboToPng(float[] vbo, int trianglesCount, bool flipHorizontal = false);
    }

    public enum ProcessImageType
    {
        RGBA32,
        RGBA16,
        RGBA8,
        Grayscale8,
        PNG,
        JPEG
    }
}
