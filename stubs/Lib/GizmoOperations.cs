// Stand-ins for the host runtime's core-library operations the gizmo view calls (vector values and
// XY, slices of a spread, Switch, RGBA Join, Translate), the span view of a spread, and the lifetime
// manager a generated loop keeps its per-index state in.
using System;
using System.Collections.Generic;
using System.Linq;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;

namespace _CoreLibBasics_._3D.Vector3
{
    public static partial class _Operations_
    {
        public static void ToValues(Stride.Core.Mathematics.Vector3 input, out Spread<float> output) => output = Spread.Create(input.X, input.Y, input.Z);
        public static void XY(Stride.Core.Mathematics.Vector3 input, out Stride.Core.Mathematics.Vector2 output) => output = new Stride.Core.Mathematics.Vector2(input.X, input.Y);
    }
}

namespace _CoreLibBasics_._2D.Transform
{
    public static partial class _Operations_
    {
        /// <summary>The input transformation followed by a move by the offset.</summary>
        public static void Translate(Matrix input, Stride.Core.Mathematics.Vector2 offset, out Matrix output) => output = input * Matrix.Translation(offset.X, offset.Y, 0);
    }
}

namespace _CoreLibBasics_.Color.RGBA
{
    public static partial class _Operations_
    {
        public static void RGBA_Join(float red, float green, float blue, float alpha, out Color4 output) => output = new Color4(red, green, blue, alpha);
    }
}

namespace _CoreLibBasics_.Control
{
    public static partial class _Operations_
    {
        /// <summary>The option at the index; the type's default when there is none.</summary>
        public static void Switch<T, TAdaptive>(int index, Spread<T> options, out T output) where TAdaptive : struct, VL.Core.CompilerServices.IAdaptiveCreateDefault<T>
        {
            if (options != null && index >= 0 && index < options.Count)
                output = options[index];
            else
                default(TAdaptive).CreateDefault(out output);
        }
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static partial class _Operations_
    {
        /// <summary>All but the last slice, and the last one; the fallback for an empty spread.</summary>
        public static void SplitLast<T>(Spread<T> input, T fallback, out Spread<T> rest, out T last)
        {
            var count = input?.Count ?? 0;
            rest = count == 0 ? Spread<T>.Empty : input.Take(count - 1).ToSpread();
            last = count == 0 ? fallback : input[count - 1];
        }

        /// <summary>The slice at the index; the fallback where the spread has none.</summary>
        public static void GetSlice<T>(Spread<T> input, T fallback, int index, out T output)
            => output = input != null && index >= 0 && index < input.Count ? input[index] : fallback;
    }
}

namespace VL.Core.CompilerServices
{
    public static class CollectionExtensions
    {
        public static ReadOnlySpan<T> AsSpan<T>(this Spread<T> spread) => spread.ToArray();
    }
}

namespace VL.AppServices.CompilerServices.Intrinsics
{
    /// <summary>
    /// The states a loop keeps, one per index. Each frame the loop walks an iterator over them: it
    /// takes the state of each index it reaches, adds one where there was none, and its Commit
    /// disposes the states of the indices the frame did not reach.
    /// </summary>
    public readonly struct LifetimeManager : IDisposable, IEquatable<LifetimeManager>
    {
        private readonly List<object> items;

        public LifetimeManager(List<object> items) { this.items = items; }

        public bool IsDefault => items == null;

        public Iterator GetIterator(NodeContext context) => new Iterator(items ?? new List<object>());

        public void Dispose()
        {
            foreach (var item in items ?? Enumerable.Empty<object>())
                CompilationHelper.ShieldedDisposeForManagedFields(item);
        }

        public bool Equals(LifetimeManager other) => items == other.items;
        public override bool Equals(object obj) => obj is LifetimeManager other && Equals(other);
        public override int GetHashCode() => items?.GetHashCode() ?? 0;
        public static bool operator ==(LifetimeManager a, LifetimeManager b) => a.Equals(b);
        public static bool operator !=(LifetimeManager a, LifetimeManager b) => !a.Equals(b);

        public sealed class Iterator
        {
            private readonly List<object> previous;
            private readonly List<object> visited = new List<object>();

            public Iterator(List<object> previous) { this.previous = previous; }

            /// <summary>The state of the next index, when the last frame had one there.</summary>
            public bool MoveNext<T>(out T item)
            {
                if (visited.Count < previous.Count)
                {
                    item = (T)previous[visited.Count];
                    visited.Add(item);
                    return true;
                }
                item = default;
                return false;
            }

            public void Add<T>(T item) => visited.Add(item);

            /// <summary>Replaces the state of the current index (a copy made in an immutable context).</summary>
            public void Update<T>(T item) => visited[visited.Count - 1] = item;

            /// <summary>Disposes the states past the last index reached; the same manager when nothing changed.</summary>
            public LifetimeManager Commit()
            {
                foreach (var item in previous.Skip(visited.Count))
                    CompilationHelper.ShieldedDisposeForManagedFields(item);
                return new LifetimeManager(previous.SequenceEqual(visited) ? previous : visited);
            }
        }
    }
}
