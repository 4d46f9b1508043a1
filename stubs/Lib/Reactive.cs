// Stand-in for the host runtime's reactive nodes (VL.Lib.Reactive, _VL_Reactive_) and the mouse
// device's notification stream (_CoreLibBasics_.IO.Mouse): ForEach (Keep) runs a body over each
// notification with a state it keeps, and a Sampler hands the latest value pushed since the last
// frame to the frame, on System.Reactive.
using System;
using System.Reactive.Linq;
using VL.Core;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;

namespace VL.Lib.Reactive
{
    public sealed class ForEachKeep<TState, TIn, TOut>
    {
        private IObservable<TIn> input;
        private Func<TState> initialState;
        private Func<TState, TIn, Tuple<TState, bool, TOut>> body;
        private TState state;
        private bool started;

        public IObservable<TOut> Output { get; private set; }

        /// <summary>Takes this frame's body; a new input gives a new output stream, the state stays.</summary>
        public void Update(IObservable<TIn> input, Func<TState> initialState, Func<TState, TIn, Tuple<TState, bool, TOut>> body)
        {
            this.initialState = initialState;
            this.body = body;
            if (input == this.input)
                return;
            this.input = input;
            Output = input.Select(Step).Where(result => result.Item2).Select(result => result.Item3);
        }

        private Tuple<TState, bool, TOut> Step(TIn value)
        {
            if (!started)
            {
                state = initialState();
                started = true;
            }
            var result = body(state, value);
            state = result.Item1;
            return result;
        }
    }

    public sealed class Sampler<T> : IDisposable
    {
        private readonly object gate = new object();
        private IObservable<T> source;
        private IDisposable subscription;
        private T latest;
        private bool received;

        /// <summary>The latest value pushed since the last sample, and whether there was one; the default when there was none.</summary>
        public bool Sample(IObservable<T> input, out T value)
        {
            if (input != source)
            {
                subscription?.Dispose();
                source = input;
                subscription = input.Subscribe(v => { lock (gate) { latest = v; received = true; } });
            }
            lock (gate)
            {
                var onData = received;
                value = onData ? latest : default;
                latest = default;
                received = false;
                return onData;
            }
        }

        public void Dispose() => subscription?.Dispose();
    }
}

namespace _VL_Reactive_.Reactive.ForEach_Keep
{
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static void Create_H<TState, TIn, TOut>(NodeContext context, out ForEachKeep<TState, TIn, TOut> node) => node = new ForEachKeep<TState, TIn, TOut>();

        /// <summary>Runs the body over each value of the input; a value goes out when the body keeps it. A missing node is made here.</summary>
        public static void Update_H<TState, TIn, TOut>(ForEachKeep<TState, TIn, TOut> node, IObservable<TIn> input, bool isReactive, Func<TState> initialState,
            Func<TState, TIn, Tuple<TState, bool, TOut>> body, out ForEachKeep<TState, TIn, TOut> nodeOut, out IObservable<TOut> output)
        {
            nodeOut = node ?? new ForEachKeep<TState, TIn, TOut>();
            nodeOut.Update(input, initialState, body);
            output = nodeOut.Output;
        }
    }
}

namespace _VL_Reactive_.Reactive.Sampler
{
    using VL.Lib.Reactive;

    public static class _Operations_
    {
        public static Sampler<T> CreateDefault_H<T>() => new Sampler<T>();

        public static void Sample_H<T>(Sampler<T> node, IObservable<T> input, out Sampler<T> nodeOut, out bool onData, out T value)
        {
            nodeOut = node;
            onData = node.Sample(input, out value);
        }
    }
}

namespace _CoreLibBasics_.IO.Mouse.MouseDevice
{
    public static class _Operations_
    {
        public static void Notifications(IMouse mouse, out IObservable<MouseNotification> notifications) => notifications = mouse.Notifications;
    }
}
