using System.Globalization;
using VL.Core.Import;

namespace _VL_EditingFramework_Skia_.Graphics.Skia.OSD
{
    public static class _Operations_
    {
        /// <summary>
        /// The text of the on-screen display: the transform that goes on (Scale, Rotate or
        /// Translate, the first that is on) and the offset, for example "Translate 0.12, -0.05".
        /// </summary>
        [VL.Core.CompilerServices.NameAttribute("FormatData")]
        [VL.Core.Import.SmellAttribute(VL.Core.SymbolSmell.Internal)]
        public static void FormatData([Pin(Name = "Scale")] bool Scale_In, [Pin(Name = "Rotate")] bool Rotate_In, [Pin(Name = "Translate")] bool Translate_In, [Pin(Name = "Offset")] Stride.Core.Mathematics.Vector2 Offset_In, [Pin(Name = "Output")] out string Output_Out)
        {
            var transform = Scale_In ? "Scale " : Rotate_In ? "Rotate " : Translate_In ? "Translate " : "";
            Output_Out = transform + string.Format(CultureInfo.InvariantCulture, "{0:0.00}, {1:0.00}", Offset_In.X, Offset_In.Y);
        }
    }
}
