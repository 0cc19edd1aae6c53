// Stand-in for vvvv gamma's development session (VL.Lang, VL.Model): only the members that the library's files call, written from those callers.
using System.Collections.Immutable;
using VL.Core;

namespace VL.Model
{
    public enum SolutionUpdateKind
    {
        Default,
    }
}

namespace VL.Lang.PublicAPI
{
    public sealed record Pin(string Name, string TypeName);

    public sealed record PinGroup(string Name, bool IsInput, ImmutableArray<Pin> Pins);

    /// <summary>The session's solution: each node's pin groups, by node id and group name.</summary>
    public interface ISolution
    {
        ImmutableDictionary<(UniqueId Node, string Group), PinGroup> PinGroups { get; }
    }

    internal sealed record Solution(ImmutableDictionary<(UniqueId Node, string Group), PinGroup> PinGroups) : ISolution;

    public static class SessionNodes
    {
        public static ISolution CurrentSolution { get; internal set; } = new Solution(ImmutableDictionary<(UniqueId, string), PinGroup>.Empty);
    }

    /// <summary>Makes a node's pin group anew from the pins added to it.</summary>
    public sealed class PinGroupBuilder
    {
        private readonly ISolution solution;
        private readonly UniqueId nodeId;
        private readonly string name;
        private readonly bool isInput;
        private readonly ImmutableArray<Pin>.Builder pins = ImmutableArray.CreateBuilder<Pin>();

        internal PinGroupBuilder(ISolution solution, UniqueId nodeId, string name, bool isInput)
        {
            this.solution = solution;
            this.nodeId = nodeId;
            this.name = name;
            this.isInput = isInput;
        }

        public void Add(string name, string typeName) => pins.Add(new Pin(name, typeName));

        internal ISolution Commit(out PinGroup pinGroup)
        {
            pinGroup = new PinGroup(name, isInput, pins.ToImmutable());
            return new Solution(solution.PinGroups.SetItem((nodeId, name), pinGroup));
        }
    }
}

namespace _PublicAPI_.VL.ISolution
{
    public static class _Operations_
    {
        public static void ModifyPinGroup(global::VL.Lang.PublicAPI.ISolution solution, UniqueId nodeId, string pinGroupName, bool isInput, out global::VL.Lang.PublicAPI.PinGroupBuilder pinGroupBuilder) =>
            pinGroupBuilder = new global::VL.Lang.PublicAPI.PinGroupBuilder(solution, nodeId, pinGroupName, isInput);

        /// <summary>Makes the solution the session's current one.</summary>
        public static void Confirm(global::VL.Lang.PublicAPI.ISolution solution, global::VL.Model.SolutionUpdateKind updateKind, out global::VL.Lang.PublicAPI.ISolution newSolution) =>
            newSolution = global::VL.Lang.PublicAPI.SessionNodes.CurrentSolution = solution;
    }
}

namespace _PublicAPI_.VL.PinGroupBuilder
{
    public static class _Operations_
    {
        public static void Commit(global::VL.Lang.PublicAPI.PinGroupBuilder pinGroupBuilder, out global::VL.Lang.PublicAPI.ISolution changedSolution, out global::VL.Lang.PublicAPI.PinGroup newPinGroup) =>
            changedSolution = pinGroupBuilder.Commit(out newPinGroup);
    }
}
