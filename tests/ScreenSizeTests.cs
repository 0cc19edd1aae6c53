/*
 * Runs each screen-size node on its own fresh host and checks its outputs and one slot it keeps,
 * read by key through IVLObject. With an immutable context, Update and With return changed copies
 * and leave the first node's slots at 0.
 */
using System.Collections.Generic;
using VL.Core;
using Xunit;
using _VL_Addons_Math_.Math.ScreenSize;

public class ScreenSizeTests
{
    private static NodeContext NewContext(bool isImmutable = false)
    {
        var host = new AppHost();
        return host.RootContext.CreateSubContext("Test", "Node") with { IsImmutable = isImmutable };
    }

    /// <summary>
    /// Slots are read by key through the interface, the way vvvv reads properties.
    /// </summary>
    private static object Slot(IVLObject node, string key) => node.ReadProperty(key);

    [Fact]
    public void FromDiagonalGivesWidthHeightAndArea()
    {
        var node = FromDiagonal_JUy0hOoQ31VQGFjlcf7l49.Create(NewContext());

        // Aspect 0.75 and diagonal 5 make the 3-4-5 triangle: width 3, height 4, area 12.
        Assert.Same(node, node.Update(0.75f, 5f, out var width, out var height, out var area));
        Assert.Same(node, node.setpin());
        Assert.Equal((3f, 4f, 12f), (width, height, area));
        Assert.Equal(4f, Slot(node, "__slot_JZHVDZFKZPnLBBuXiGQ0E8"));
    }

    [Fact]
    public void FromHeightGivesWidthDiagonalAndArea()
    {
        var node = FromHeight_TU7LwVd9SmFNujBaNLOcKG.Create(NewContext());

        // Aspect 2 and height 3 give width 2*3 = 6, area 18 and diagonal sqrt(36+9) ≈ 6.708204,
        // compared to five decimals.
        Assert.Same(node, node.Update(2f, 3f, out var width, out var diagonal, out var area));
        Assert.Equal((6f, 18f), (width, area));
        Assert.Equal(6.708204f, diagonal, 5);
        Assert.Equal(6f, Slot(node, "__slot_EHIRHZnNoGOORCXmp8Vfkt"));
    }

    [Fact]
    public void FromWidthGivesHeightDiagonalAndArea()
    {
        var node = FromWidth_Be2TIC8Dkw3MwtuY6I8s61.Create(NewContext());

        // Aspect 2 and width 6 give height 6/2 = 3, area 18 and the same diagonal, sqrt(45).
        Assert.Same(node, node.Update(2f, 6f, out var height, out var diagonal, out var area));
        Assert.Equal((3f, 18f), (height, area));
        Assert.Equal(6.708204f, diagonal, 5);
        Assert.Equal(3f, Slot(node, "__slot_RJZQhUQj5HINiKEd8hgJak"));
    }

    [Fact]
    public void ImmutableNodesHandBackChangedCopies()
    {
        var fromWidth = FromWidth_Be2TIC8Dkw3MwtuY6I8s61.Create(NewContext(isImmutable: true));
        var changed = fromWidth.Update(2f, 6f, out _, out _, out _);
        Assert.NotSame(fromWidth, changed);
        // The original's slot stays 0 while the copy holds 3, and the copy, updated with the same
        // inputs, returns itself.
        Assert.Equal(0f, Slot(fromWidth, "__slot_RJZQhUQj5HINiKEd8hgJak"));
        Assert.Equal(3f, Slot(changed, "__slot_RJZQhUQj5HINiKEd8hgJak"));
        Assert.Same(changed, changed.Update(2f, 6f, out _, out _, out _));

        var fromHeight = FromHeight_TU7LwVd9SmFNujBaNLOcKG.Create(NewContext(isImmutable: true));
        var changedHeight = fromHeight.Update(2f, 3f, out _, out _, out _);
        Assert.Equal(18f, Slot(changedHeight, "__slot_ObnVwLx6GkaLayRY9LerSc"));
        Assert.Same(changedHeight, changedHeight.Update(2f, 3f, out _, out _, out _));

        IVLObject fromDiagonal = FromDiagonal_JUy0hOoQ31VQGFjlcf7l49.Create(NewContext(isImmutable: true));
        // With sets the slot only on the copy, and an empty dictionary returns the node itself.
        var withArea = fromDiagonal.With(new Dictionary<string, object> { ["__slot_JnqBuXWjSjWOH21MGUVJ1Q"] = 12f });
        Assert.Equal(12f, Slot(withArea, "__slot_JnqBuXWjSjWOH21MGUVJ1Q"));
        Assert.Equal(0f, Slot(fromDiagonal, "__slot_JnqBuXWjSjWOH21MGUVJ1Q"));
        Assert.Same(withArea, withArea.With(new Dictionary<string, object>()));
    }
}
