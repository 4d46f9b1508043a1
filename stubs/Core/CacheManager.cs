// Stand-in for the host runtime's cache region (VL.AppServices.CompilerServices.Intrinsics.CacheManager):
// keeps the inputs of the last computation with the state and outputs made from them, so that
// generated code computes again only when the inputs change.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace VL.AppServices.CompilerServices.Intrinsics
{
    public sealed class CacheManager<TIn, TOut> : IDisposable
    {
        private bool hasInputs;
        private TIn inputs;

        public CacheManager(TOut initialOutputs) { Outputs = initialOutputs; }

        public TOut Outputs { get; private set; }
        public object State { get; private set; }

        /// <summary>True before the first computation and whenever the inputs differ from the last ones.</summary>
        public bool InputsChanged(TIn newInputs) => !hasInputs || !EqualityComparer<TIn>.Default.Equals(inputs, newInputs);

        /// <summary>Keeps the inputs with the state and outputs computed from them; in an immutable context a copy keeps them.</summary>
        public CacheManager<TIn, TOut> Update(TIn newInputs, bool isImmutable, bool invalidate, object state, TOut outputs)
        {
            var cache = isImmutable ? new CacheManager<TIn, TOut>(outputs) : this;
            (cache.inputs, cache.hasInputs, cache.State, cache.Outputs) = (newInputs, true, state, outputs);
            return cache;
        }

        /// <summary>The inputs are unchanged: the cache stays as it is.</summary>
        public CacheManager<TIn, TOut> Update(TIn newInputs, bool isImmutable, bool invalidate) => this;

        public void DisposeOutputs()
        {
            if (Outputs is ITuple tuple)
                for (var i = 0; i < tuple.Length; i++)
                    (tuple[i] as IDisposable)?.Dispose();
        }

        public void Dispose() => DisposeOutputs();
    }
}
