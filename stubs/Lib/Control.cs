// Stand-in for the host runtime's control nodes and the vector, rectangle and spread operations the
// controls call (_CoreLibBasics_, _VL_Collections_): an edge detector, a sample and hold, 2D and 3D
// vectors joined and split, a rectangle placed by its anchor, a spread from a pin group.
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.Mathematics;

namespace _CoreLibBasics_.Control
{
    /// <summary>Gives the frame a value turns true (first output) and the frame it turns false (second).</summary>
    public sealed class TogEdge_P
    {
        private bool previous;

        public static TogEdge_P Create(NodeContext context) => new TogEdge_P();
        public static TogEdge_P CreateDefault() => new TogEdge_P();

        public TogEdge_P Update(bool value, out bool upEdge, out bool downEdge)
        {
            upEdge = value && !previous;
            downEdge = !value && previous;
            previous = value;
            return this;
        }
    }

    /// <summary>Holds a value, taking a new one while sample is true.</summary>
    public sealed class SPH_P<T>
    {
        private T value;

        public static SPH_P<T> Create(NodeContext context, T initialValue) => new SPH_P<T> { value = initialValue };
        public static SPH_P<T> CreateDefault() => new SPH_P<T>();

        public SPH_P<T> SetValue(T value, bool sample)
        {
            if (sample)
                this.value = value;
            return this;
        }

        public SPH_P<T> GetValue(out T value)
        {
            value = this.value;
            return this;
        }
    }
}

namespace _CoreLibBasics_._2D.Vector2
{
    public static partial class _Operations_
    {
        public static void Lerp(Stride.Core.Mathematics.Vector2 input, Stride.Core.Mathematics.Vector2 input2, float scalar, out Stride.Core.Mathematics.Vector2 output)
            => output = input + (input2 - input) * scalar;
        public static void OperatorMinus(Stride.Core.Mathematics.Vector2 input, Stride.Core.Mathematics.Vector2 input2, out Stride.Core.Mathematics.Vector2 output) => output = input - input2;
        public static void Vector_Split(Stride.Core.Mathematics.Vector2 input, out float x, out float y) { x = input.X; y = input.Y; }
        public static void Vector_Join(float x, float y, out Stride.Core.Mathematics.Vector2 output) => output = new Stride.Core.Mathematics.Vector2(x, y);
    }
}

namespace _CoreLibBasics_._3D.Vector3
{
    public static partial class _Operations_
    {
        public static void Vector_Join(float x, float y, float z, out Stride.Core.Mathematics.Vector3 output) => output = new Stride.Core.Mathematics.Vector3(x, y, z);
    }
}

namespace _CoreLibBasics_._2D.Rectangle
{
    public static partial class _Operations_
    {
        /// <summary>A rectangle of that size whose anchor point stands at the position.</summary>
        public static void Rectangle_Join(Stride.Core.Mathematics.Vector2 position, Stride.Core.Mathematics.Vector2 size, RectangleAnchor anchor, out RectangleF output) => output = RectangleAnchors.Place(position, size, anchor);
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static partial class _Operations_
    {
        /// <summary>The spread the pin group's values were gathered into.</summary>
        public static void FromValue<T>(Spread<T> input, out Spread<T> output) => output = input;
    }
}
