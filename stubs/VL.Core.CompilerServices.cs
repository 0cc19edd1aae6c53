// Stand-in for vvvv gamma's runtime (VL.Core.CompilerServices): only the members that the library's files call, written from those callers.
using System;
using System.Collections.Generic;
using VL.Lib.Collections;

namespace VL.Core.CompilerServices
{
    public sealed class NameAttribute : Attribute
    {
        /// <summary>
        /// This stub drops the name; vvvv's NameAttribute keeps it in its Name property.
        /// </summary>
        public NameAttribute(string name)
        {
        }
    }

    public sealed class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category)
        {
        }
    }

    public sealed class SmellAttribute : Attribute
    {
        public SmellAttribute(SymbolSmell smell)
        {
        }
    }

    public sealed class CreateNewAttribute : Attribute
    {
    }

    public sealed class CreateDefaultAttribute : Attribute
    {
    }

    public sealed class ShowCategoryAttribute : Attribute
    {
        public ShowCategoryAttribute(bool show)
        {
        }
    }

    /// <summary>What the host loads a library through: it collects the library's dependencies, then configures each on its app host.</summary>
    public abstract class AssemblyInitializer
    {
        public virtual void CollectDependencies(DependencyCollector collector)
        {
        }

        public virtual void Configure(AppHost appHost)
        {
        }
    }

    public abstract class AssemblyInitializer<T> : AssemblyInitializer
        where T : AssemblyInitializer<T>, new()
    {
        public static readonly T Default = new T();
    }

    public abstract class PatchedAssemblyInitializer<T> : AssemblyInitializer<T>
        where T : PatchedAssemblyInitializer<T>, new()
    {
    }

    public sealed class DependencyCollector
    {
        public List<AssemblyInitializer> Dependencies { get; } = new();

        public List<(string Path, string Package)> Paths { get; } = new();

        public void AddDependency(AssemblyInitializer initializer) => Dependencies.Add(initializer);

        public void AddPath(string path, string package) => Paths.Add((path, package));
    }

    public static class CollectionExtensions
    {
        public static Spread<object> CreateSpreadOfObjects(this object[] values) => new Spread<object>(values);
    }
}
