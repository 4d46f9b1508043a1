// Stand-in for the host runtime's Skia text and space nodes that the on-screen display draws with:
// a font family by name, FontAndParagraph (a paint set to a font, size, colour and alignment), the
// Text layer, and WithinSpace, which draws a layer in a space of its own set on the view's pixels.
using System.Collections.Generic;
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO.Notifications;
using VL.Lib.Mathematics;
using VL.Skia;

namespace VL.Lib.Text
{
    /// <summary>The name of a font family; the machine's font manager finds a fallback for a missing one.</summary>
    public sealed class FontList
    {
        public FontList(string value) { Value = value; }
        public string Value { get; }
    }
}

namespace VL.Skia
{
    public enum Sizing { ManualSize }

    public enum VerticalTextAlignment { Baseline }

    /// <summary>
    /// A layer that draws its input in a space of its own: Height units span the view's height,
    /// Width units its width (0: as many as keep the units square), and (0, 0) sits at the Origin
    /// corner of the view, whatever the space the layer is drawn in.
    /// </summary>
    public sealed class SetSpaceUpstream : ILayer
    {
        public ILayer Input { get; set; }
        public Sizing Sizing { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public RectangleAnchor Origin { get; set; }

        public void Render(SKCanvas canvas)
        {
            var view = canvas.DeviceClipBounds;
            var unitY = view.Height / Height;
            var unitX = Width > 0 ? view.Width / Width : unitY;
            var originX = view.Left + view.Width * ((int)Origin % 3) / 2f;
            var originY = view.Top + view.Height * ((int)Origin / 3) / 2f;
            canvas.Save();
            canvas.SetMatrix(SKMatrix.CreateScale(unitX, unitY).PostConcat(SKMatrix.CreateTranslation(originX, originY)));
            Input?.Render(canvas);
            canvas.Restore();
        }

        public bool Notify(INotification notification) => Input?.Notify(notification) ?? false;
    }
}

namespace _VL_Skia_.Graphics.Skia.Transform.WithinSpace
{
    public static partial class _Operations_
    {
        public static void Create_H(NodeContext context, out SetSpaceUpstream output) => output = new SetSpaceUpstream();

        public static void Update_H(SetSpaceUpstream input, ILayer layer, Sizing sizing, float width, float height, RectangleAnchor origin, out SetSpaceUpstream output, out ILayer layerOutput)
        {
            input.Input = layer;
            input.Sizing = sizing;
            input.Width = width;
            input.Height = height;
            input.Origin = origin;
            output = input;
            layerOutput = input;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Text
{
    public sealed class FontAndParagraph_P
    {
        private readonly Dictionary<(string, SKTypefaceStyle), SKTypeface> typefaces = new Dictionary<(string, SKTypefaceStyle), SKTypeface>();

        public static FontAndParagraph_P Create(NodeContext context) => new FontAndParagraph_P();

        /// <summary>The paint set to the family and style, the size, colour and horizontal alignment; text is drawn on its baseline.</summary>
        public FontAndParagraph_P Update(SkiaPaint_R input, VL.Lib.Text.FontList familyName, SKTypefaceStyle style, float size, Color4 color,
            float lineSpacing, SKTextAlign horizontalAlignment, VerticalTextAlignment verticalAlignment, bool wrap, ref SkiaPaint_R output)
        {
            if (!typefaces.TryGetValue((familyName.Value, style), out var typeface))
                typefaces[(familyName.Value, style)] = typeface = SKTypeface.FromFamilyName(familyName.Value, style);
            output = (input ?? SkiaPaint_R.CreateDefault()) with { Typeface = typeface, TextSize = size, Color = color, TextAlign = horizontalAlignment };
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Layers.Text
{
    /// <summary>The Text node, which is itself the layer it outputs: one line of text at Position, drawn with the paint while Enabled is on.</summary>
    public sealed class Text_P : ILayer
    {
        public Vector2 Position { get; private set; }
        public string Text { get; private set; }
        public SkiaPaint_R Paint { get; private set; }
        public bool Enabled { get; private set; }

        public static Text_P Create(NodeContext context) => new Text_P();

        /// <summary>Gives this layer and the bounds of the drawn text (top left, bottom right); Size and Anchor are not used here.</summary>
        public Text_P Update(Vector2 position, Vector2 size, RectangleAnchor anchor, string text, SkiaPaint_R paint, bool enabled, ref ILayer output, ref Spread<Vector2> bounds)
        {
            (Position, Text, Paint, Enabled) = (position, text ?? "", paint ?? SkiaPaint_R.CreateDefault(), enabled);
            using var skPaint = Paint.CreatePaint();
            var rect = new SKRect();
            skPaint.MeasureText(Text, ref rect);
            bounds = Spread.Create(new Vector2(position.X + rect.Left, position.Y + rect.Top), new Vector2(position.X + rect.Right, position.Y + rect.Bottom));
            output = this;
            return this;
        }

        public void Render(SKCanvas canvas)
        {
            if (!Enabled)
                return;
            using var paint = Paint.CreatePaint();
            canvas.DrawText(Text, Position.X, Position.Y, paint);
        }

        public bool Notify(INotification notification) => false;
    }
}
