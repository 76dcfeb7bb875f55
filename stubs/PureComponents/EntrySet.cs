// A stand-in for PureComponents.EntrySet (shared styling enums), which is not served: plain.
namespace PureComponents.EntrySet
{
    public enum FillStyle
    {
        Solid, Gradient, HorizontalFading, VerticalFading, LinearGradient, GradientVertical, GradientHorizontal,
        Stripe, Plain, Hatch, ShapeGradient, Shape, FadeVertical, FadeHorizontal, LeftRightFade, ForwardDiagonal,
        BackwardDiagonal, ByGradientHorizontal, ByGradientVertical, ByColor, Texture, Horizontal, GradientFill,
        UpDownFade, ShapeShadow, NormalBrush, Image, Flat, FadedLinear90, Fade, DiagonalBackward, DiagonalForward,
        SolidHorizontalLine, SolidFill, None, NoFill, Ellipse, DistortedFill
    }

    public enum Darkness
    {
        None
    }
}
