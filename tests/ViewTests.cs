using Stride.Core.Mathematics;
using VL.Core;
using VL.Skia;
using Xunit;
using _VL_EditingFramework_Skia_.Graphics.Skia;
using Osd = _VL_EditingFramework_Skia_.Graphics.Skia.OSD._Operations_;

public class ViewTests
{
    [Theory]
    [InlineData(true, false, false, "Scale 0.12, -0.05")]
    [InlineData(false, true, false, "Rotate 0.12, -0.05")]
    [InlineData(false, false, true, "Translate 0.12, -0.05")]
    [InlineData(false, false, false, "0.12, -0.05")]
    public void TheDisplaysTextNamesTheTransformThatGoesOnAndTheOffset(bool scale, bool rotate, bool translate, string text)
    {
        Osd.FormatData(scale, rotate, translate, new Vector2(0.12f, -0.05f), out var output);

        Assert.Equal(text, output);
    }

    [Fact]
    public void SelectionAndDisplayGiveTheEmptyLayerWhileDisabled()
    {
        var selection = SelectionView_P.Create(NodeContext.CurrentRoot);
        var display = OSD_P.Create(NodeContext.CurrentRoot);

        selection.Update(new RectangleF(-0.5f, -0.5f, 1, 1), 1, false, out var selectionLayer);
        display.Update(false, false, true, Vector2.Zero, false, out var displayLayer);
        Assert.Same(EmptyLayer.Instance, selectionLayer);
        Assert.Same(EmptyLayer.Instance, displayLayer);

        selection.Update(new RectangleF(-0.5f, -0.5f, 1, 1), 1, true, out selectionLayer);
        display.Update(false, false, true, Vector2.Zero, true, out displayLayer);
        Assert.NotSame(EmptyLayer.Instance, selectionLayer);
        Assert.NotSame(EmptyLayer.Instance, displayLayer);

        selection.Update(new RectangleF(-0.5f, -0.5f, 1, 1), 1, false, out selectionLayer);
        display.Update(false, false, true, Vector2.Zero, false, out displayLayer);
        Assert.Same(EmptyLayer.Instance, selectionLayer);
        Assert.Same(EmptyLayer.Instance, displayLayer);
    }
}
