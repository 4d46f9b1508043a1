// Stand-in for the host runtime's Skia path nodes that the editor's views draw with: an empty path
// and AddCircle, the path layer, DrawPath, Polygon, Rectangle (Bounds), SetPathEffect and Dash. Each
// Update gives a layer that draws its path with the paint onto the canvas while Enabled is on.
using System.Linq;
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO.Notifications;

namespace _VL_Skia_.Graphics.Skia.SKPath
{
    public static partial class _Operations_
    {
        public static SkiaSharp.SKPath CreateDefault() => new SkiaSharp.SKPath();
    }
}

namespace _VL_Skia_.Graphics.Skia.Paths
{
    public static partial class _Operations_
    {
        /// <summary>Adds a circle to the path and gives that path back.</summary>
        public static void AddCircle(SkiaSharp.SKPath input, Vector2 center, SKPathDirection direction, float radius, out SkiaSharp.SKPath output)
        {
            input.AddCircle(center.X, center.Y, radius, direction);
            output = input;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Layers
{
    /// <summary>A layer that draws a path with a paint while Enabled is on, and takes no input.</summary>
    public sealed record PathLayer_C(SkiaSharp.SKPath Path, SkiaPaint_R Paint, bool Enabled) : VL.Skia.ILayer
    {
        public void Render(SKCanvas canvas)
        {
            if (!Enabled || Path == null)
                return;
            using var paint = (Paint ?? SkiaPaint_R.CreateDefault()).CreatePaint();
            canvas.DrawPath(Path, paint);
        }

        public bool Notify(INotification notification) => false;
    }

    public sealed class DrawPath_P
    {
        public static DrawPath_P Create(NodeContext context) => new DrawPath_P();
        public static DrawPath_P CreateDefault() => new DrawPath_P();

        public DrawPath_P Update(SkiaSharp.SKPath path, SkiaPaint_R paint, bool enabled, ref PathLayer_C output)
        {
            output = new PathLayer_C(path, paint, enabled);
            return this;
        }
    }

    public sealed class Polygon_P
    {
        private Spread<Vector2> points;
        private bool closed;
        private SKPathFillType fillType;
        private SkiaSharp.SKPath path;

        public static Polygon_P Create(NodeContext context) => new Polygon_P();
        public static Polygon_P CreateDefault() => new Polygon_P();

        /// <summary>The line through the points in their order, closed back to the first one when Closed is on.</summary>
        public Polygon_P Update(Spread<Vector2> points, bool closed, SkiaPaint_R paint, SKPathFillType fillType, bool enabled, ref PathLayer_C output)
        {
            if (path == null || points != this.points || closed != this.closed || fillType != this.fillType)
            {
                path = new SkiaSharp.SKPath { FillType = fillType };
                path.AddPoly(points.Select(p => new SKPoint(p.X, p.Y)).ToArray(), closed);
                (this.points, this.closed, this.fillType) = (points, closed, fillType);
            }
            output = new PathLayer_C(path, paint, enabled);
            return this;
        }
    }

    public sealed class Rectangle_Bounds_C
    {
        public static Rectangle_Bounds_C Create(NodeContext context) => new Rectangle_Bounds_C();

        public Rectangle_Bounds_C Update(RectangleF bounds, SkiaPaint_R paint, bool enabled, out VL.Skia.ILayer output)
        {
            var path = new SkiaSharp.SKPath();
            path.AddRect(new SKRect(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom));
            output = new PathLayer_C(path, paint, enabled);
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Paint
{
    public sealed class SetPathEffect_P
    {
        public static SetPathEffect_P Create(NodeContext context) => new SetPathEffect_P();

        public SetPathEffect_P Update(SkiaPaint_R input, SKPathEffect pathEffect, out SkiaPaint_R output)
        {
            output = (input ?? SkiaPaint_R.CreateDefault()) with { PathEffect = pathEffect };
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Paint.PathEffects
{
    public sealed class Dash_Tbb74q3oVnWNQnA8Ia99B2
    {
        private Spread<float> intervals;
        private float phase;
        private SKPathEffect effect;

        public static Dash_Tbb74q3oVnWNQnA8Ia99B2 Create(NodeContext context) => new Dash_Tbb74q3oVnWNQnA8Ia99B2();

        /// <summary>Dashes of the intervals (on, off, on, off, ...) starting at the phase; made anew when they change.</summary>
        public Dash_Tbb74q3oVnWNQnA8Ia99B2 Update(Spread<float> intervals, float phase, out SKPathEffect output)
        {
            if (effect == null || intervals != this.intervals || phase != this.phase)
            {
                effect = SKPathEffect.CreateDash(intervals.ToArray(), phase);
                (this.intervals, this.phase) = (intervals, phase);
            }
            output = effect;
            return this;
        }
    }
}
