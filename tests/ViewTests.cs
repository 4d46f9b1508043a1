using SkiaSharp;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Skia;
using Xunit;
using _VL_Editors_.Editors;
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

    static readonly SKColor PointColor = new SKColor(255, 128, 0), GroupColor = new SKColor(0, 196, 20), RingColor = new SKColor(0, 178, 255);

    static EditablePoint_R<Vector2> Point(float x, float y, bool inGroup = false, bool selected = false, bool tooBig = false, int count = 0)
        => new EditablePoint_R<Vector2>(new Vector2(x, y), false, inGroup, selected, tooBig, count, 0);

    [Fact]
    public void PointsAreFilledInPointOrGroupColourAndRingedWhenSelectedOrTooBig()
    {
        var view = PointsView_P.Create(NodeContext.CurrentRoot);
        var points = Spread.Create(Point(-0.5f, -0.5f), Point(0.5f, -0.5f, inGroup: true), Point(0.5f, 0.5f, selected: true, count: 1), Point(-0.5f, 0.5f, tooBig: true));

        view.Update(points, new Color4(1, 0.5f, 0, 1), new Color4(0.64f, 0.64f, 0.64f, 1), false, 0.2f, 1, out var layer);
        var bitmap = Host.Draw(layer);

        // Dots of diameter PickSize * Zoom = 0.2, rings of diameter (PickSize + 0.03) * Zoom = 0.23; no line.
        Assert.Equal(new[] { PointColor, GroupColor, GroupColor, PointColor }, new[] { bitmap.At(-0.5f, -0.5f), bitmap.At(0.5f, -0.5f), bitmap.At(0.5f, 0.5f), bitmap.At(-0.5f, 0.5f) });
        Assert.Equal(Host.Background, bitmap.At(-0.38f, -0.5f));
        Assert.Equal(Host.Background, bitmap.At(0.62f, -0.5f));
        Assert.Equal(Host.Background, bitmap.At(0, -0.5f));
        foreach (var (x, y) in new[] { (0.615f, 0.5f), (-0.385f, 0.5f) })
            Assert.True(bitmap.At(x, y).Blue > 150 && bitmap.At(x, y).Red < 60, $"no ring at {x}, {y}");
    }
}
