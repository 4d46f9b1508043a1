// Stand-ins for the host runtime's core-library operations the editor's views call: the default
// colour (opaque white), Where over a spread with each slice's index, and Any over a sequence.
using System;
using System.Collections.Generic;
using System.Linq;
using Stride.Core.Mathematics;
using VL.Lib.Collections;

namespace _CoreLibBasics_.Color.RGBA
{
    public static partial class _Operations_
    {
        public static Color4 CreateDefault() => new Color4(1, 1, 1, 1);
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static partial class _Operations_
    {
        /// <summary>The slices, in order, for which the predicate (slice, index) is true.</summary>
        public static void Where<T>(Spread<T> input, Func<T, int, bool> predicate, out Spread<T> output) => output = input.Where(predicate).ToSpread();
    }
}

namespace _VL_Collections_.Collections.Sequence
{
    public static partial class _Operations_
    {
        public static void Any<T>(IEnumerable<T> input, out bool result) => result = input.Any();
    }
}
