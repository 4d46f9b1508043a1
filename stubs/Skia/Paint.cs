// Stand-in for the host runtime's Skia paint: SkiaPaint_R holds the settings a layer draws with and
// makes the SKPaint for them; Fill_P and Stroke_P give a copy of a paint set to fill or to stroke.
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.Core;

namespace _VL_Skia_.Graphics.Skia
{
    public sealed record SkiaPaint_R
    {
        public SKPaintStyle Style { get; init; } = SKPaintStyle.Fill;
        public Color4 Color { get; init; } = new Color4(1, 1, 1, 1);
        public float StrokeWidth { get; init; }
        public SKStrokeJoin StrokeJoin { get; init; } = SKStrokeJoin.Miter;
        public SKStrokeCap StrokeCap { get; init; } = SKStrokeCap.Butt;
        public float StrokeMiter { get; init; } = 4f;
        public SKPathEffect PathEffect { get; init; }
        public SKTypeface Typeface { get; init; } = SKTypeface.Default;
        public float TextSize { get; init; } = 0.1f;
        public SKTextAlign TextAlign { get; init; } = SKTextAlign.Left;

        public static SkiaPaint_R CreateDefault() => new SkiaPaint_R();

        public static SKColor ToSKColor(Color4 c)
            => new SKColor(ToByte(c.R), ToByte(c.G), ToByte(c.B), ToByte(c.A));

        private static byte ToByte(float v) => (byte)System.Math.Round(System.Math.Clamp(v, 0f, 1f) * 255f);

        public SKPaint CreatePaint() => new SKPaint
        {
            IsAntialias = true,
            Style = Style,
            Color = ToSKColor(Color),
            StrokeWidth = StrokeWidth,
            StrokeJoin = StrokeJoin,
            StrokeCap = StrokeCap,
            StrokeMiter = StrokeMiter,
            PathEffect = PathEffect,
            Typeface = Typeface,
            TextSize = TextSize,
            TextAlign = TextAlign,
        };
    }
}

namespace _VL_Skia_.Graphics.Skia.Paint
{
    public sealed class Fill_P
    {
        public static Fill_P Create(NodeContext context) => new Fill_P();
        public static Fill_P CreateDefault() => new Fill_P();

        public Fill_P Update(SkiaPaint_R input, Color4 color, SKShader shader, out SkiaPaint_R output)
        {
            // The shader argument is ignored in this stub, so the output paint carries no shader;
            // the host runtime's Fill node puts the given shader on the paint.
            output = (input ?? SkiaPaint_R.CreateDefault()) with { Style = SKPaintStyle.Fill, Color = color };
            return this;
        }
    }

    public sealed class Stroke_P
    {
        public static Stroke_P Create(NodeContext context) => new Stroke_P();
        public static Stroke_P CreateDefault() => new Stroke_P();

        /// <summary>A stroke width of 0 draws a hairline, one pixel wide whatever the transformation.</summary>
        public Stroke_P Update(SkiaPaint_R input, Color4 color, float strokeWidth, SKStrokeJoin join, SKStrokeCap cap, float miter, out SkiaPaint_R output)
        {
            output = (input ?? SkiaPaint_R.CreateDefault()) with { Style = SKPaintStyle.Stroke, Color = color, StrokeWidth = strokeWidth, StrokeJoin = join, StrokeCap = cap, StrokeMiter = miter };
            return this;
        }
    }
}
