// Stand-in for vvvv gamma's compiled VL.CoreLib: only the members that the library's files call, written from those callers.
using VL.Core.CompilerServices;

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

        public static void Sqrt(float input, out float output) => output = System.MathF.Sqrt(input);
    }
}
