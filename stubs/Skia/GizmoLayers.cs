// Stand-in for the host runtime's Skia layer nodes that the gizmo draws with: Group (Spectral), Line,
// Circle, Rectangle, Arrow and Transform. Each Update gives a layer that draws its shape with the
// paint onto the canvas, or the empty layer while Enabled is off; Transform draws its input through a
// matrix, and the groups draw their layers in order and pass input on to each of them.
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Mathematics;
using VL.Lib.IO.Notifications;
using VL.Skia;

namespace VL.Skia
{
    /// <summary>A layer that draws one shape with a paint and takes no input.</summary>
    public sealed class ShapeLayer : ILayer
    {
        private readonly _VL_Skia_.Graphics.Skia.SkiaPaint_R paint;
        private readonly Action<SKCanvas, SKPaint> draw;

        public ShapeLayer(_VL_Skia_.Graphics.Skia.SkiaPaint_R paint, Action<SKCanvas, SKPaint> draw)
        {
            this.paint = paint ?? _VL_Skia_.Graphics.Skia.SkiaPaint_R.CreateDefault();
            this.draw = draw;
        }

        public void Render(SKCanvas canvas)
        {
            using var skPaint = paint.CreatePaint();
            draw(canvas, skPaint);
        }

        public bool Notify(INotification notification) => false;

        public static ILayer Create(bool enabled, _VL_Skia_.Graphics.Skia.SkiaPaint_R paint, Action<SKCanvas, SKPaint> draw)
            => enabled ? new ShapeLayer(paint, draw) : EmptyLayer.Instance;
    }

    /// <summary>A layer drawn through a matrix (x' = x M11 + y M21 + M41, y' = x M12 + y M22 + M42).</summary>
    public sealed class TransformLayer : ILayer
    {
        public TransformLayer(ILayer input, Matrix transformation) { Input = input; Transformation = transformation; }
        public ILayer Input { get; }
        public Matrix Transformation { get; }

        public void Render(SKCanvas canvas)
        {
            var m = Transformation;
            var matrix = new SKMatrix(m.M11, m.M21, m.M41, m.M12, m.M22, m.M42, m.M14, m.M24, m.M44);
            canvas.Save();
            canvas.Concat(ref matrix);
            Input?.Render(canvas);
            canvas.Restore();
        }

        public bool Notify(INotification notification) => Input?.Notify(notification) ?? false;
    }
}

namespace _VL_Skia_.Graphics.Skia
{
    public sealed class Group_Spectral_P
    {
        public static Group_Spectral_P Create(NodeContext context) => new Group_Spectral_P();

        /// <summary>Draws the input layers in order (the last on top) while Enabled is on.</summary>
        public Group_Spectral_P Update(IEnumerable<ILayer> input, bool debug, bool enabled, out ILayer output)
        {
            output = enabled ? new GroupLayer((input ?? Enumerable.Empty<ILayer>()).ToList()) : EmptyLayer.Instance;
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Layers
{
    public sealed class Line_C
    {
        public static Line_C Create(NodeContext context) => new Line_C();

        public Line_C Update(Vector2 start, Vector2 end, SkiaPaint_R paint, bool enabled, out ILayer output)
        {
            output = ShapeLayer.Create(enabled, paint, (canvas, p) => canvas.DrawLine(start.X, start.Y, end.X, end.Y, p));
            return this;
        }
    }

    public sealed class Circle_P
    {
        public static Circle_P Create(NodeContext context) => new Circle_P();

        /// <summary>A circle whose bounding square (side 2 radius) has the anchor's point at Position.</summary>
        public Circle_P Update(Vector2 position, float radius, RectangleAnchor anchor, SkiaPaint_R paint, bool enabled, out ILayer output)
        {
            var bounds = RectangleAnchors.Place(position, new Vector2(2 * radius), anchor);
            output = ShapeLayer.Create(enabled, paint, (canvas, p) => canvas.DrawOval(new SKRect(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom), p));
            return this;
        }
    }

    public sealed class Rectangle_P
    {
        public static Rectangle_P Create(NodeContext context) => new Rectangle_P();

        /// <summary>A rectangle of the size with the anchor's point at Position.</summary>
        public Rectangle_P Update(Vector2 position, Vector2 size, RectangleAnchor anchor, SkiaPaint_R paint, bool enabled, out ILayer output)
        {
            var bounds = RectangleAnchors.Place(position, size, anchor);
            output = ShapeLayer.Create(enabled, paint, (canvas, p) => canvas.DrawRect(new SKRect(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom), p));
            return this;
        }
    }

    public sealed class Arrow_LkmkJWVjwT1N0iaFX8x0DS
    {
        public static Arrow_LkmkJWVjwT1N0iaFX8x0DS Create(NodeContext context) => new Arrow_LkmkJWVjwT1N0iaFX8x0DS();

        /// <summary>A line from Start to End with a triangular head at End (and at Start too when double headed).</summary>
        public Arrow_LkmkJWVjwT1N0iaFX8x0DS Update(Vector2 start, Vector2 end, float headLength, float headWidth, bool doubleHeaded, SkiaPaint_R paint, bool enabled, out ILayer output)
        {
            var path = new SkiaSharp.SKPath();
            path.MoveTo(start.X, start.Y);
            path.LineTo(end.X, end.Y);
            AddHead(path, start, end, headLength, headWidth);
            if (doubleHeaded)
                AddHead(path, end, start, headLength, headWidth);
            output = ShapeLayer.Create(enabled, paint, (canvas, p) => canvas.DrawPath(path, p));
            return this;
        }

        private static void AddHead(SkiaSharp.SKPath path, Vector2 from, Vector2 tip, float length, float width)
        {
            var direction = Vector2.Normalize(tip - from);
            var side = new Vector2(-direction.Y, direction.X) * (width / 2);
            var foot = tip - direction * length;
            path.MoveTo(tip.X, tip.Y);
            path.LineTo(foot.X + side.X, foot.Y + side.Y);
            path.LineTo(foot.X - side.X, foot.Y - side.Y);
            path.Close();
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Transform
{
    public sealed class Transform_P
    {
        public static Transform_P Create(NodeContext context) => new Transform_P();

        public Transform_P Update(ILayer input, Matrix transformation, out ILayer output)
        {
            output = new TransformLayer(input, transformation);
            return this;
        }
    }
}
