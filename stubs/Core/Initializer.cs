// Stand-in for the host runtime's VL.Core initializer types: the factory a library registers its
// services and paths with, and the base class whose Init runs a library's RegisterServices once.
using System.Collections.Generic;

namespace VL.Core
{
    public interface IVLFactory
    {
        bool OnlyStaticServices { get; }
        IReadOnlyList<(string Name, string Path)> Paths { get; }
        void RegisterPath(string name, string path);
    }

    /// <summary>The factory the host hands to each library's initializer when it loads it.</summary>
    public sealed class VLFactory : IVLFactory
    {
        private readonly List<(string Name, string Path)> paths = new List<(string Name, string Path)>();
        public bool OnlyStaticServices => false;
        public IReadOnlyList<(string Name, string Path)> Paths => paths;
        public void RegisterPath(string name, string path) => paths.Add((name, path));
    }

    public abstract class AssemblyInitializer<T> where T : AssemblyInitializer<T>, new()
    {
        public static T Default { get; } = new T();

        private readonly HashSet<IVLFactory> initialized = new HashSet<IVLFactory>();

        /// <summary>Runs RegisterServices the first time this factory is seen, and does nothing after.</summary>
        public void Init(IVLFactory factory)
        {
            lock (initialized)
            {
                if (!initialized.Add(factory))
                    return;
            }
            RegisterServices(factory);
        }

        protected abstract void RegisterServices(IVLFactory factory);
    }
}

namespace VL.Core.CompilerServices
{
    public interface IAdaptiveCreateDefault<T> { void CreateDefault(out T output); }
    public interface IAdaptiveOperatorLess<T> { void OperatorLess(T input, T input2, out bool result); }
    public interface IAdaptiveOperatorMinus<T> { void OperatorMinus(T input, T input2, out T output); }
}
