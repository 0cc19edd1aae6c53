/*
 * Drives the Expr node under a fresh current host, with a create-default struct that gives
 * "default" so that a failure shows in the output. The tests check the node's result and the
 * Variables pin group that Update writes to the session solution under the node's id. They also
 * check that the node reevaluates only when its inputs change, and that an immutable node returns
 * a changed copy.
 */
using System.Collections.Immutable;
using System.Linq;
using VL.Core;
using VL.Lang.PublicAPI;
using Xunit;
using _CoreLibBasics_.Primitive;
using _VL_Addons_Math_.Math;

public class ExprTests
{
    private struct DefaultOfObject : IAdaptiveCreateDefault<object>
    {
        public void CreateDefault(out object value) => value = "default";
    }

    /// <summary>
    /// Builds a fresh dictionary with x and y, so each call gives a new instance.
    /// </summary>
    private static ImmutableDictionary<string, object> Variables(object x, object y) =>
        ImmutableDictionary<string, object>.Empty.Add("x", x).Add("y", y);

    private static Expr_LOwI9GkiiEaL0raz1riWvS<object> Create(string nodeId) =>
        Expr_LOwI9GkiiEaL0raz1riWvS<object>.Create<DefaultOfObject>(NodeContext.CurrentRoot.CreateSubContext("Test", nodeId));

    [Fact]
    public void EvaluatesOverItsVariablesAndMakesTheirPins()
    {
        using var frame = new AppHost().MakeCurrentIfNone();
        var node = Create("Expr");

        // 3*4+1 gives 13. The group is found under UniqueId("Test", "Expr"), the id that
        // CreateSubContext pushed, and each pin carries Expr's type argument, object.
        Assert.Same(node, node.Update<DefaultOfObject>("x,y", Variables(3, 4), "x*y+1", out var output, out var failure, out var message));
        Assert.Equal((13, false, ""), (output, failure, message));
        var pins = SessionNodes.CurrentSolution.PinGroups[(new UniqueId("Test", "Expr"), "Variables")];
        Assert.True(pins.IsInput);
        Assert.Equal(new[] { new Pin("x", "object"), new Pin("y", "object") }, pins.Pins);

        // The incomplete expression fails, and the output falls back to DefaultOfObject's value.
        node.Update<DefaultOfObject>("x,y", Variables(3, 4), "x*", out output, out failure, out message);
        Assert.Equal(("default", true), (output, failure));
        Assert.NotEmpty(message);
    }

    [Fact]
    public void ReevaluatesOnlyWhenTheVariablesOrTheExpressionChange()
    {
        using var frame = new AppHost().MakeCurrentIfNone();
        var node = Create("Cached");
        var variables = Variables(3, 4);
        node.Update<DefaultOfObject>("x,y", variables, "x*y+1", out _, out _, out _);

        // Changing the evaluator's variable leaves the dictionary and the expression the same, so
        // Update does not reevaluate and still gives 13. New variables give 5*4+1 = 21.
        node.Evaluator.Variables["x"] = 10;
        node.Update<DefaultOfObject>("x,y", variables, "x*y+1", out var output, out _, out _);
        Assert.Equal(13, output);

        node.Update<DefaultOfObject>("x,y", Variables(5, 4), "x*y+1", out output, out _, out _);
        Assert.Equal(21, output);
    }

    [Fact]
    public void ImmutableExprHandsBackAChangedCopy()
    {
        using var frame = new AppHost().MakeCurrentIfNone();
        var node = Expr_LOwI9GkiiEaL0raz1riWvS<object>.Create<DefaultOfObject>(NodeContext.CurrentRoot.CreateSubContext("Test", "Immutable") with { IsImmutable = true });

        var variables = Variables(3, 4);
        var changed = node.Update<DefaultOfObject>("x,y", variables, "x*y+1", out var output, out _, out _);
        Assert.Equal(13, output);
        Assert.NotSame(node, changed);
        // The original keeps no cache, and the copy, fed the same inputs, returns itself.
        Assert.Null(node.__cache_EceWgK4ZXWmLXFRd6dE4q5);
        Assert.Same(changed, changed.Update<DefaultOfObject>("x,y", variables, "x*y+1", out _, out _, out _));
    }
}
