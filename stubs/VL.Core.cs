// Stand-in for vvvv gamma's runtime (VL.Core): only the members that the library's files call, written from those callers.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Threading;

namespace VL.Core
{
    public enum SymbolSmell
    {
        Mutable = 1,
        PatchGenerated = 8,
    }

    public readonly record struct UniqueId(string DocumentId, string PersistentId);

    /// <summary>The ids from the root to a node, the node's own id on top of the stack.</summary>
    public sealed record NodePath(ImmutableStack<UniqueId> Stack);

    public sealed record NodeContext(AppHost AppHost, NodePath Path, bool IsImmutable = false)
    {
        public static NodeContext CurrentRoot => AppHost.Current.RootContext;

        public UniqueId DefinitionId { get; init; }

        public NodeContext WithDefinitionId(string documentId, string partId) => this with { DefinitionId = new UniqueId(documentId, partId) };

        /// <summary>The context of a node that a patch creates: its id pushed on the path.</summary>
        public NodeContext CreateSubContext(string documentId, string persistentId) => this with { Path = new NodePath(Path.Stack.Push(new UniqueId(documentId, persistentId))) };
    }

    public sealed class AppHost
    {
        [ThreadStatic]
        private static AppHost current;

        public AppHost()
        {
            RootContext = new NodeContext(this, new NodePath(ImmutableStack<UniqueId>.Empty));
        }

        public static AppHost Current => current;

        public NodeContext RootContext { get; }

        public Frame MakeCurrentIfNone() => new Frame(this);

        /// <summary>Makes a host current if none is, and restores the one before on disposal.</summary>
        public readonly struct Frame : IDisposable
        {
            private readonly AppHost previous;

            internal Frame(AppHost appHost)
            {
                previous = current;
                current ??= appHost;
            }

            public void Dispose() => current = previous;
        }
    }

    /// <summary>How vvvv reads an object's properties by key and makes changed copies of it.</summary>
    public interface IVLObject
    {
        object ReadProperty(string key);

        IVLObject With(IReadOnlyDictionary<string, object> values);
    }

    public abstract class PatchedObject
    {
        private static int lastIdentity;

        public static uint NewIdentity() => (uint)Interlocked.Increment(ref lastIdentity);
    }

    public abstract class PatchedObject<T> : PatchedObject, IVLObject
        where T : PatchedObject<T>
    {
        private readonly NodeContext context;
        private readonly uint identity;

        protected PatchedObject()
        {
        }

        protected PatchedObject(NodeContext context, uint identity)
        {
            this.context = context;
            this.identity = identity;
        }

        protected PatchedObject(T other) : this(other.context, other.identity)
        {
        }

        public NodeContext __GetContext__() => context;

        public AppHost __GetAppHost__() => context.AppHost;

        protected abstract object __ReadProperty__(string key);

        protected abstract IVLObject __With__(IReadOnlyDictionary<string, object> values);

        object IVLObject.ReadProperty(string key) => __ReadProperty__(key);

        IVLObject IVLObject.With(IReadOnlyDictionary<string, object> values) => __With__(values);
    }
}

namespace VL.Lib.Collections
{
    public sealed class Spread<T>(IList<T> items) : ReadOnlyCollection<T>(items);
}
