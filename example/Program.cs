// Does vvvv gamma's part: loads VL.Addons.Math on an app host and runs the node named on the command line with the inputs given there.
using System;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lang.PublicAPI;
using _CoreLibBasics_.Primitive;
using _VL_Addons_Math_;
using _VL_Addons_Math_.__auto;
using _VL_Addons_Math_.Math;
using _VL_Addons_Math_.Math.ScreenSize;

var culture = CultureInfo.InvariantCulture;
// Both stay 0 unless parsed; only the screen-size branches read them, and those run only after
// both parses succeeded.
float aspectRatio = 0, length = 0;
var variables = ImmutableDictionary<string, object>.Empty;
// The && tests the count before args[0] is read. A screen-size command needs exactly three
// arguments with two invariant-culture numbers. Expr needs each argument after the expression to
// be name=value, and All is true when there are none, so "Expr x+1" alone is valid.
var valid = args.Length >= 2 && args[0] switch
{
    "FromDiagonal" or "FromHeight" or "FromWidth" => args.Length == 3
        && float.TryParse(args[1], NumberStyles.Float, culture, out aspectRatio)
        && float.TryParse(args[2], NumberStyles.Float, culture, out length),
    "Expr" => args.Skip(2).All(TryAddVariable),
    _ => false,
};
if (!valid)
{
    Console.Error.WriteLine("usage: FromDiagonal|FromHeight|FromWidth <aspect ratio> <length> | Expr \"<expression>\" [name=value ...]");
    return 1;
}

var appHost = new AppHost();
// Makes this host current so that NodeContext.CurrentRoot resolves to it until the program ends.
using var frame = appHost.MakeCurrentIfNone();

// Dependencies are configured on the host before the library itself.
var collector = new DependencyCollector();
Avs5BiVFsUWNAEZidCECBDInitializer.Default.CollectDependencies(collector);
foreach (var dependency in collector.Dependencies)
    dependency.Configure(appHost);
Avs5BiVFsUWNAEZidCECBDInitializer.Default.Configure(appHost);

using var application = VL_Addons_MathApplication_JLssHUK4DEmO63JqZZoEcr.Create(NodeContext.CurrentRoot);
application.Update();

// As a patch does for each node it holds.
var nodeContext = NodeContext.CurrentRoot.CreateSubContext("Avs5BiVFsUWNAEZidCECBD", args[0]);
switch (args[0])
{
    case "FromDiagonal":
        using (var node = FromDiagonal_JUy0hOoQ31VQGFjlcf7l49.Create(nodeContext))
        {
            node.Update(aspectRatio, length, out var width, out var height, out var area);
            Print("Width", width);
            Print("Height", height);
            Print("Area", area);
        }
        break;
    case "FromHeight":
        using (var node = FromHeight_TU7LwVd9SmFNujBaNLOcKG.Create(nodeContext))
        {
            node.Update(aspectRatio, length, out var width, out var diagonal, out var area);
            Print("Width", width);
            Print("Diagonal", diagonal);
            Print("Area", area);
        }
        break;
    case "FromWidth":
        using (var node = FromWidth_Be2TIC8Dkw3MwtuY6I8s61.Create(nodeContext))
        {
            node.Update(aspectRatio, length, out var height, out var diagonal, out var area);
            Print("Height", height);
            Print("Diagonal", diagonal);
            Print("Area", area);
        }
        break;
    case "Expr":
        using (var node = Expr_LOwI9GkiiEaL0raz1riWvS<object>.Create<CreateDefaultOfObject>(nodeContext))
        {
            // The text before the first '=' of each variable argument, in the order given: "x=3
            // y=4" gives "x,y".
            var names = string.Join(",", args.Skip(2).Select(argument => argument.Split('=')[0]));
            node.Update<CreateDefaultOfObject>(names, variables, args[1], out var output, out var failure, out var errorMessage);
            // Update writes the node's Variables pin group to the session solution. The indexer
            // throws if the group is absent, so this read must follow Update.
            foreach (var pin in SessionNodes.CurrentSolution.PinGroups[(node.Node_Id, "Variables")].Pins)
                Print($"Pin {pin.Name}", pin.TypeName);
            Print("Output", output);
            Print("Failure", failure);
            Print("Error Message", errorMessage);
        }
        break;
}
return 0;

// Splits at the first '=' only, so "x=1=2" leaves "1=2", which fails to parse, while "x=3" stores
// x as the double 3. SetItem keeps the last of repeated names.
bool TryAddVariable(string argument)
{
    var parts = argument.Split('=', 2);
    if (parts.Length != 2 || !double.TryParse(parts[1], NumberStyles.Float, culture, out var value))
        return false;
    variables = variables.SetItem(parts[0], value);
    return true;
}

// Invariant culture prints floats with a point, and a null value prints as an empty string.
void Print(string name, object value) => Console.WriteLine($"{name}: {Convert.ToString(value, culture)}");

/// <summary>The default of Expr's output, handed in as vvvv's compiler does.</summary>
struct CreateDefaultOfObject : IAdaptiveCreateDefault<object>
{
    /// <summary>
    /// Expr gives this null as its output when evaluation fails.
    /// </summary>
    public void CreateDefault(out object value) => value = null;
}
