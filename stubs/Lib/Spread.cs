// Stand-in for the host runtime's VL.Lib.Collections.Spread<T> (an immutable list) and the builder
// generated code uses to make a new spread, which gives back the previous one when nothing changed.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace VL.Lib.Collections
{
    public sealed class Spread<T> : IReadOnlyList<T>
    {
        public static readonly Spread<T> Empty = new Spread<T>(ImmutableArray<T>.Empty);

        private readonly ImmutableArray<T> items;

        public Spread(ImmutableArray<T> items) { this.items = items; }

        public int Count => items.Length;
        public T this[int index] => items[index];
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public override string ToString() => "[" + string.Join("; ", items) + "]";
    }

    public static class Spread
    {
        public static Spread<T> Create<T>(params T[] items) => new Spread<T>(ImmutableArray.Create(items));
        public static Spread<T> ToSpread<T>(this IEnumerable<T> items) => items as Spread<T> ?? new Spread<T>(items.ToImmutableArray());
    }
}

namespace VL.Core.Utils
{
    using VL.Lib.Collections;

    public static class CollectionBuilders
    {
        public static SpreadBuilder<T> GetBuilder<T>(Spread<T> previous, int count) => new SpreadBuilder<T>(previous, count);

        public sealed class SpreadBuilder<T>
        {
            private readonly Spread<T> previous;
            private readonly ImmutableArray<T>.Builder items;

            public SpreadBuilder(Spread<T> previous, int count)
            {
                this.previous = previous;
                items = ImmutableArray.CreateBuilder<T>(count);
            }

            public void Add(T item) => items.Add(item);

            public Spread<T> Commit()
            {
                if (previous != null && previous.SequenceEqual(items))
                    return previous;
                return new Spread<T>(items.ToImmutable());
            }
        }
    }
}
