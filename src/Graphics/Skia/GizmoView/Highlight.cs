using Stride.Core.Mathematics;

namespace _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView
{
    public static class _Operations_
    {
        /// <summary>
        /// The colour of a handle: as given while Is Active is 0, brightening toward white as Is
        /// Active goes to 1, where it is half way to white. The alpha stays as given.
        /// </summary>
        public static void Highlight(Color4 Color_In, float Is_Active_In, out Color4 Output_Out)
        {
            var amount = MathUtil.Clamp(Is_Active_In, 0f, 1f) * 0.5f;
            var brightened = Color4.Lerp(Color_In, Color4.White, amount);
            Output_Out = new Color4(brightened.R, brightened.G, brightened.B, Color_In.A);
        }
    }
}
