/*
 * Renders the point editor's views through Host and checks their pixels. Covered are the full
 * editor view (points, connecting line, selection ring, dashed selection rectangle, gizmo centre
 * and text display), the display's text formatting, the empty layer that selection and display
 * give while disabled, and how PointsView_P fills and rings single points. Expected colours sit in
 * shared fields at the end, and Point builds editable points with only the flags a test needs.
 */
using SkiaSharp;
using System.Linq;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Skia;
using Xunit;
using _VL_Editors_.Editors;
using _VL_Editors_.Editors._3D;
using _VL_Skia_.Graphics.Skia.Layers.Text;
using _VL_EditingFramework_Skia_.Graphics.Skia;
using Osd = _VL_EditingFramework_Skia_.Graphics.Skia.OSD._Operations_;

public class ViewTests
{
    [Fact]
    public void EditorViewDrawsPointsLineRingAndSelectionRectangleThenTheDisplayDuringATransform()
    {
        var view = PointEditorView_P.Create(NodeContext.CurrentRoot.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "Obrozbttyf7NpkkQA7jdCY"));
        var points = Spread.Create(Point(-0.5f, 0.5f), Point(0.5f, 0.5f, selected: true), Point(0, -0.5f));
        // The gizmo shows its centre only: a disc of radius 0.05 at (0.6, -0.6).
        var model = new GizmoModel_R(Spread<Matrix>.Empty, Spread<Matrix>.Empty, Spread<Matrix>.Empty, Matrix.Scaling(0.1f) * Matrix.Translation(0.6f, -0.6f, 0),
            default, default, false, false, false, false, true, false, false, false, 0, 0, default);
        var gizmo = new GizmoState_R(model, default, default, default, default, false, true);
        var selecting = PointEditorControlsData_R.CreateDefault() with { Selecting = true, SelectionRectangle = new RectangleF(-0.8f, -0.8f, 1.6f, 1.6f) };
        // inTransform fills two slots of the state, and the offset (0.12, -0.05) is what the
        // display prints during a transform.
        PointEditorState_R<Vector2, float, bool, bool, bool, bool, Vector2> State(bool inTransform, PointEditorControlsData_R controls)
            => new(points, 0.1f, inTransform, false, false, inTransform, new Vector2(0.12f, -0.05f), false, gizmo, 1, controls);
        // Takes 140 samples along the rectangle's top edge at y -0.8, from x -0.7 to 0.69 in steps
        // of 0.01, enough to meet both dashes and gaps.
        SKColor[] TopEdge(SKBitmap bitmap) => Enumerable.Range(0, 140).Select(i => bitmap.At(-0.7f + i * 0.01f, -0.8f)).ToArray();
        // One view unit is 128 pixels, so steps of 1/128 walk single pixels. It scans 64 columns
        // from the left edge over the bottom 8 rows and counts pixels whose red is above 128.
        int TextPixels(SKBitmap bitmap) => Enumerable.Range(0, 64).SelectMany(x => Enumerable.Range(0, 8).Select(y => bitmap.At(-1 + x / 128f, 1 - (y + 1) / 128f))).Count(c => c.Red > 128);

        view = view.Update(State(false, selecting), new Color4(1, 0.5f, 0, 1), new Color4(0.6400003f, 0.6400003f, 0.6400003f, 1), true, true, true, true, out var layer);
        var bitmap = Host.Draw(layer);

        // The selected point is filled like the others; only its ring marks it.
        Assert.All(new[] { bitmap.At(-0.5f, 0.5f), bitmap.At(0.5f, 0.5f), bitmap.At(0, -0.5f) }, dot => Assert.Equal(PointColor, dot));
        var line = bitmap.At(0, 0.5f);                                     // the hairline at y 0.5, half on each pixel row
        Assert.True(line.Red == line.Green && line.Green == line.Blue && line.Red > 80, line.ToString());
        // Only the selected point gets a ring: at the same offset below the unselected point, the
        // pixel is background.
        Assert.True(bitmap.At(0.5f, 0.5f + 0.065f).Blue > 150, "no ring");  // ring of radius (0.1 + 0.03) / 2
        Assert.Equal(Host.Background, bitmap.At(-0.5f, 0.5f + 0.065f));
        var edge = TopEdge(bitmap);                                        // dashes of 0.03, gaps of 0.02
        Assert.Contains(edge, c => c.Red == c.Blue && c.Red > 60);
        Assert.Contains(Host.Background, edge);
        Assert.Equal(new SKColor(255, 168, 0), bitmap.At(0.6f, -0.6f));     // the gizmo's centre
        Assert.Equal(0, TextPixels(bitmap));

        view.Update(State(true, selecting), new Color4(1, 0.5f, 0, 1), new Color4(0.6400003f, 0.6400003f, 0.6400003f, 1), true, true, true, true, out layer);
        bitmap = Host.Draw(layer);

        // During a transform the rectangle is gone although Selecting is still set, while the
        // points stay drawn.
        Assert.All(TopEdge(bitmap), c => Assert.Equal(Host.Background, c));
        Assert.Equal(PointColor, bitmap.At(0, -0.5f));
        // The display is the group's fourth layer, a SetSpaceUpstream around a Text_P whose text
        // joins the transform's name and the offset.
        var display = (SetSpaceUpstream)((GroupLayer)layer).Layers[3];
        Assert.Equal("Translate 0.12, -0.05", ((Text_P)display.Input).Text);
        Assert.True(TextPixels(bitmap) > 20);                               // white text on the view's bottom left corner
    }

    [Theory]
    [InlineData(true, false, false, "Scale 0.12, -0.05")]
    [InlineData(false, true, false, "Rotate 0.12, -0.05")]
    [InlineData(false, false, true, "Translate 0.12, -0.05")]
    [InlineData(false, false, false, "0.12, -0.05")]
    public void TheDisplaysTextNamesTheTransformThatGoesOnAndTheOffset(bool scale, bool rotate, bool translate, string text)
    {
        // Each row sets at most one flag; with none set, the text is the offset alone.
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

        // Turning the flag off again returns the shared empty layer, so enabling does not carry
        // over between updates.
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
        // The selected point has count 1 and is filled in GroupColor like the grouped one,
        // although its inGroup is false.
        var points = Spread.Create(Point(-0.5f, -0.5f), Point(0.5f, -0.5f, inGroup: true), Point(0.5f, 0.5f, selected: true, count: 1), Point(-0.5f, 0.5f, tooBig: true));

        view.Update(points, new Color4(1, 0.5f, 0, 1), new Color4(0.64f, 0.64f, 0.64f, 1), false, 0.2f, 1, out var layer);
        var bitmap = Host.Draw(layer);

        // Dots of diameter PickSize * Zoom = 0.2, rings of diameter (PickSize + 0.03) * Zoom = 0.23; no line.
        Assert.Equal(new[] { PointColor, GroupColor, GroupColor, PointColor }, new[] { bitmap.At(-0.5f, -0.5f), bitmap.At(0.5f, -0.5f), bitmap.At(0.5f, 0.5f), bitmap.At(-0.5f, 0.5f) });
        // A point 0.12 right of the first point lies past its 0.1 dot radius and at about the
        // 0.115 ring radius, so background there means no ring. The same holds at 0.62 for the
        // grouped point.
        Assert.Equal(Host.Background, bitmap.At(-0.38f, -0.5f));
        Assert.Equal(Host.Background, bitmap.At(0.62f, -0.5f));
        Assert.Equal(Host.Background, bitmap.At(0, -0.5f));
        // 0.615 and -0.385 lie 0.115 right of the selected point and the too-big point, on their
        // ring radius.
        foreach (var (x, y) in new[] { (0.615f, 0.5f), (-0.385f, 0.5f) })
            Assert.True(bitmap.At(x, y).Blue > 150 && bitmap.At(x, y).Red < 60, $"no ring at {x}, {y}");
    }
}
