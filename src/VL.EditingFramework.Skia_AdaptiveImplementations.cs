/*
 * Supplies the default values and float operators that this package's adaptive interfaces ask for.
 * Each method forwards to a matching CoreLib operation, receives the result in a local and copies
 * it into its out parameter. The struct has no fields, so any instance gives the same results and
 * the calls need no order.
 */
using VL.Core;
using _CoreLibBasics_.Primitive;
using _CoreLibBasics_._2D;
using _VL_Collections_.Collections;
using _CoreLibBasics_.Math;
using _CoreLibBasics_.Primitive.Float32;
using VL.Core.CompilerServices;
using _CoreLibBasics_._3D;
using System.Collections.Immutable;

namespace _VL_EditingFramework_Skia_
{
    /// <summary>
    /// Each IAdaptiveCreateDefault interface is met by one CreateDefault overload, chosen by the
    /// type of its out parameter, while the two operator interfaces are implemented for float only.
    /// </summary>
    public struct __AdaptiveImplementations__H6rm2cLj0UALqDyqHSchls : IAdaptiveCreateDefault<bool>, IAdaptiveCreateDefault<float>, IAdaptiveCreateDefault<Stride.Core.Mathematics.Vector2>, IAdaptiveCreateDefault<Stride.Core.Mathematics.Vector3>, IAdaptiveCreateDefault<VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2>>, IAdaptiveCreateDefault<VL.Lib.Collections.Spread<float>>, IAdaptiveOperatorLess<float>, IAdaptiveOperatorMinus<float>
    {
        public void CreateDefault(out bool Output_Out)
        {
            bool Output;
            // Bool and float defaults come from the generic primitive CreateDefault, instantiated
            // for the exact type.
            _CoreLibBasics_.Primitive._Operations_.CreateDefault_Generic<bool>(out Output);
            Output_Out = Output;
        }
        public void CreateDefault(out float Output_Out)
        {
            float Output;
            _CoreLibBasics_.Primitive._Operations_.CreateDefault_Generic<float>(out Output);
            Output_Out = Output;
        }
        public void CreateDefault(out Stride.Core.Mathematics.Vector2 Output_Out)
        {
            // Vector2 and Vector3 take their defaults from their own non-generic CreateDefault
            // operations instead of the generic primitive one.
            var Output = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
            Output_Out = Output;
        }
        public void CreateDefault(out Stride.Core.Mathematics.Vector3 Output_Out)
        {
            var Output = _CoreLibBasics_._3D.Vector3._Operations_.CreateDefault();
            Output_Out = Output;
        }
        public void CreateDefault(out VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2> Output_Out)
        {
            // Spread defaults use the collection library's generic CreateDefault, instantiated for
            // the element type, here Vector2 and below float.
            var Output = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Stride.Core.Mathematics.Vector2>();
            Output_Out = Output;
        }
        public void CreateDefault(out VL.Lib.Collections.Spread<float> Output_Out)
        {
            var Output = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<float>();
            Output_Out = Output;
        }
        public void OperatorLess(float Input_In, float Input_2_In, out bool Result_Out)
        {
            bool Result;
            // The inputs are passed on in the order they arrive, so Input_In stays the left
            // operand and swapping them at a call site changes the comparison.
            _CoreLibBasics_.Primitive.Float32._Operations_.OperatorLess(Input_In, Input_2_In, out Result);
            Result_Out = Result;
        }
        public void OperatorMinus(float Input_In, float Input_2_In, out float Output_Out)
        {
            float Output;
            // As with OperatorLess, operand order is kept, so Input_In is the left operand of the
            // subtraction.
            _CoreLibBasics_.Primitive.Float32._Operations_.OperatorMinus(Input_In, Input_2_In, out Output);
            Output_Out = Output;
        }
    }
}
