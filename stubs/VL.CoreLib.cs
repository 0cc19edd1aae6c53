// Stand-in for vvvv gamma's compiled VL.CoreLib: only the members that the library's files call, written from those callers.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using VL.AppServices.CompilerServices.CustomRegion;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;

namespace _VL_CoreLib_
{
    public sealed class LMFQrbYrtQvO4pn4vSywS3Initializer : PatchedAssemblyInitializer<LMFQrbYrtQvO4pn4vSywS3Initializer>
    {
    }
}

namespace _CoreLibBasics_.Primitive.Float32
{
    public static class _Operations_
    {
        public static void OperatorMultiply(float input, float input2, out float output) => output = input * input2;

        public static void OperatorPlus(float input, float input2, out float output) => output = input + input2;

        public static void OperatorDivide(float input, float input2, out float output) => output = input / input2;

        public static void Sqrt(float input, out float output) => output = MathF.Sqrt(input);
    }
}

namespace _CoreLibBasics_.Primitive
{
    /// <summary>Creates a T's default; the caller hands in a struct that implements it, as vvvv's compiler does.</summary>
    public interface IAdaptiveCreateDefault<T>
    {
        void CreateDefault(out T value);
    }
}

namespace _CoreLibBasics_.Primitive.String
{
    public static class _Operations_
    {
        public static void Split_String(string input, string separator, StringSplitOptions options, out Spread<string> result) =>
            result = new Spread<string>(input.Split(separator, options));
    }
}

namespace _CoreLibBasics_.Control
{
    /// <summary>The Try region: runs the region's patch and turns an exception in it into a failure.</summary>
    public sealed class Try_NXr6u6gowSzLvQTfp53h2q : IDisposable
    {
        private CustomRegion region;
        private object state;
        private Spread<object> initialOutputs;

        public static Try_NXr6u6gowSzLvQTfp53h2q Create(NodeContext nodeContext) => new Try_NXr6u6gowSzLvQTfp53h2q();

        public Try_NXr6u6gowSzLvQTfp53h2q Update(CustomRegion region, bool change, bool buffer, out bool success, out bool failure, out string errorMessage, out Exception errorChannel)
        {
            this.region = region;
            if (initialOutputs is null)
                region.PatchCreator(region.InputValues, out state, out initialOutputs);

            errorChannel = null;
            try
            {
                region.PatchUpdator(state, region.InputValues, region.IncomingLinkValues, out state, out var outputs);
                region.OutputValues = outputs;
            }
            catch (Exception exception)
            {
                errorChannel = exception;
                region.OutputValues = initialOutputs;
            }

            success = errorChannel is null;
            failure = !success;
            errorMessage = errorChannel?.Message ?? "";
            return this;
        }

        public void Dispose() => region?.PatchDisposer(state, region.InputValues);
    }
}

namespace _VL_Collections_.Collections.Sequence
{
    public static class _Operations_
    {
        public static void Any<T>(IEnumerable<T> input, out bool result) => result = input.Any();
    }
}

namespace _System_Reflection_.System.Reflection.NodeContext
{
    public static class _Operations_
    {
        public static void Path(global::VL.Core.NodeContext input, out global::VL.Core.NodePath path) => path = input.Path;
    }
}

namespace _System_Reflection_.System.Reflection.NodePath
{
    public static class _Operations_
    {
        public static void Stack(global::VL.Core.NodePath input, out global::VL.Core.NodePath output, out ImmutableStack<UniqueId> stack)
        {
            output = input;
            stack = input.Stack;
        }
    }
}
