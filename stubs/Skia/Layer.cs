// Stand-in for the host runtime's VL.Skia layer model: what a renderer draws onto an SKCanvas and
// hands input notifications to, the empty default layer, and the Group node that draws its layers
// in order and passes a notification to each of them.
using System.Collections.Generic;
using SkiaSharp;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO.Notifications;

namespace VL.Skia
{
    public interface ILayer
    {
        void Render(SKCanvas canvas);
        /// <summary>Hands a notification to the layer; true when the layer handled it.</summary>
        bool Notify(INotification notification);
    }

    public sealed class EmptyLayer : ILayer
    {
        public static readonly EmptyLayer Instance = new EmptyLayer();
        public void Render(SKCanvas canvas) { }
        public bool Notify(INotification notification) => false;
    }

    public sealed class GroupLayer : ILayer
    {
        public GroupLayer(IReadOnlyList<ILayer> layers) { Layers = layers; }
        public IReadOnlyList<ILayer> Layers { get; }

        public void Render(SKCanvas canvas)
        {
            foreach (var layer in Layers)
                layer?.Render(canvas);
        }

        public bool Notify(INotification notification)
        {
            var handled = false;
            foreach (var layer in Layers)
                handled |= layer?.Notify(notification) ?? false;
            return handled;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Layer
{
    public static partial class _Operations_
    {
        public static VL.Skia.ILayer CreateDefault() => VL.Skia.EmptyLayer.Instance;
    }
}

namespace _VL_Skia_.Graphics.Skia
{
    public sealed class Group_P
    {
        public static Group_P Create(NodeContext context) => new Group_P();
        public static Group_P CreateDefault() => new Group_P();

        /// <summary>Draws the input layers in order (the last on top) while Enabled is on.</summary>
        public Group_P Update(Spread<VL.Skia.ILayer> input, bool debug, bool enabled, out VL.Skia.ILayer output)
        {
            output = enabled ? new VL.Skia.GroupLayer(input ?? Spread<VL.Skia.ILayer>.Empty) : VL.Skia.EmptyLayer.Instance;
            return this;
        }
    }
}
