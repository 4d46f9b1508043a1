// Stand-ins for the host runtime's core-library operations (_CoreLibBasics_, _VL_Collections_):
// defaults, boolean and float operators. Each static class is partial so that every area adds its
// operations in a file of its own.
using System.Collections.Generic;
using Stride.Core.Mathematics;
using VL.Lib.Collections;

namespace _CoreLibBasics_.Primitive
{
    public static partial class _Operations_
    {
        public static void CreateDefault_Generic<T>(out T output) => output = default;
    }
}

namespace _CoreLibBasics_.Primitive.Boolean
{
    public static partial class _Operations_
    {
        public static void AND(bool input, bool input2, out bool output) => output = input && input2;
        public static void OR(bool input, bool input2, out bool output) => output = input || input2;
        public static void NOT(bool input, out bool output) => output = !input;
    }
}

namespace _CoreLibBasics_.Primitive.Float32
{
    public static partial class _Operations_
    {
        public static void OperatorLess(float input, float input2, out bool result) => result = input < input2;
        public static void OperatorMinus(float input, float input2, out float output) => output = input - input2;
        public static void OperatorPlus(float input, float input2, out float output) => output = input + input2;
        public static void OperatorMultiply(float input, float input2, out float output) => output = input * input2;
        public static void OperatorDivide(float input, float input2, out float output) => output = input / input2;
        public static void OperatorGreater(float input, float input2, out bool result) => result = input > input2;
    }
}

namespace _CoreLibBasics_.Primitive.Integer32
{
    public static partial class _Operations_
    {
        public static void OperatorGreater(int input, int input2, out bool result) => result = input > input2;
    }
}

namespace _CoreLibBasics_._2D.Vector2
{
    public static partial class _Operations_
    {
        public static Stride.Core.Mathematics.Vector2 CreateDefault() => default;
    }
}

namespace _CoreLibBasics_._3D.Vector3
{
    public static partial class _Operations_
    {
        public static Stride.Core.Mathematics.Vector3 CreateDefault() => default;
    }
}

namespace _CoreLibBasics_._3D.Matrix
{
    public static partial class _Operations_
    {
        public static Stride.Core.Mathematics.Matrix CreateDefault() => Stride.Core.Mathematics.Matrix.Identity;
    }
}

namespace _CoreLibBasics_.Math.Generic
{
    public static partial class _Operations_
    {
        /// <summary>The absolute value through the adaptive operators: 0 - x when x is below 0.</summary>
        public static void Abs<T, TAdaptive>(T input, out T output)
            where TAdaptive : struct, VL.Core.CompilerServices.IAdaptiveCreateDefault<T>, VL.Core.CompilerServices.IAdaptiveOperatorLess<T>, VL.Core.CompilerServices.IAdaptiveOperatorMinus<T>
        {
            var adaptive = default(TAdaptive);
            adaptive.CreateDefault(out var zero);
            adaptive.OperatorLess(input, zero, out var negative);
            if (negative)
                adaptive.OperatorMinus(zero, input, out output);
            else
                output = input;
        }
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static partial class _Operations_
    {
        public static Spread<T> CreateDefault<T>() => Spread<T>.Empty;

        /// <summary>The pin group's spread as it is, an empty one for null.</summary>
        public static void Cons<T>(Spread<T> input, out Spread<T> output) => output = input ?? Spread<T>.Empty;
    }
}

namespace _VL_Collections_.Collections.Sequence
{
    public static partial class _Operations_
    {
        public static IEnumerable<T> CreateDefault<T>() => Spread<T>.Empty;
    }
}
