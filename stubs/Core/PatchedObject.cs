// Stand-in for the host runtime's VL.Core: the base classes of generated nodes, their node
// contexts, the app host frame and the object interface the host uses to copy a node with new values.
using System;
using System.Collections.Generic;
using System.Threading;

namespace VL.Core
{
    public interface IVLObject
    {
        IVLObject With(IReadOnlyDictionary<string, object> values);
        object ReadProperty(string key);
    }

    [Flags]
    public enum SymbolSmell { Default = 0, Advanced = 1, Experimental = 2, Obsolete = 4, Internal = 8, Hidden = 16 }

    /// <summary>Where a node sits in the tree of nodes; sub-contexts extend the path by an element id.</summary>
    public sealed class NodeContext
    {
        public static NodeContext CurrentRoot { get; } = new NodeContext("", isImmutable: false);

        public string Path { get; }
        public bool IsImmutable { get; }

        public NodeContext(string path, bool isImmutable)
        {
            Path = path;
            IsImmutable = isImmutable;
        }

        public NodeContext WithDefinitionId(string documentId, string persistentId) => this;

        public NodeContext CreateSubContext(string documentId, string persistentId)
            => new NodeContext(Path + "/" + persistentId, IsImmutable);
    }

    /// <summary>The frame in which the host runs node code; MakeCurrentIfNone enters it unless one is current.</summary>
    public sealed class AppHost
    {
        [ThreadStatic] private static AppHost current;
        public static AppHost Current => current;
        public static AppHost Default { get; } = new AppHost();

        public IDisposable MakeCurrentIfNone()
        {
            if (current != null)
                return new Frame(null);
            current = this;
            return new Frame(this);
        }

        private sealed class Frame : IDisposable
        {
            private AppHost entered;
            public Frame(AppHost entered) { this.entered = entered; }
            public void Dispose()
            {
                if (entered != null && current == entered)
                    current = null;
                entered = null;
            }
        }
    }

    public abstract class PatchedObject : IVLObject
    {
        private static int lastIdentity;
        private readonly NodeContext context;

        public static uint NewIdentity() => (uint)Interlocked.Increment(ref lastIdentity);

        public uint Identity { get; }

        protected PatchedObject() : this(NodeContext.CurrentRoot, NewIdentity()) { }

        protected PatchedObject(NodeContext context, uint identity)
        {
            this.context = context ?? NodeContext.CurrentRoot;
            Identity = identity;
        }

        protected PatchedObject(PatchedObject other)
        {
            context = other.context;
            Identity = other.Identity;
        }

        public NodeContext __GetContext__() => context;

        public AppHost __GetAppHost__() => AppHost.Default;

        protected virtual IVLObject __With__(IReadOnlyDictionary<string, object> values) => this;

        protected virtual object __ReadProperty__(string key) => null;

        public IVLObject With(IReadOnlyDictionary<string, object> values) => __With__(values);

        public object ReadProperty(string key) => __ReadProperty__(key);
    }

    public abstract class PatchedObject<T> : PatchedObject where T : PatchedObject<T>
    {
        protected PatchedObject() { }
        protected PatchedObject(NodeContext context, uint identity) : base(context, identity) { }
        protected PatchedObject(PatchedObject other) : base(other) { }
    }
}
