/*
 * Renders the gizmo view and its two helpers through Host and checks single pixels at view-space
 * points. State builds a gizmo whose arrows, scale boxes, ring and centre sit at known places, so
 * each assertion can sample a pixel that lies on exactly one shape. The Highlight and DrawScale
 * tests pin down the colour and anchor rules those pixels depend on.
 */
using System.Linq;
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using Xunit;
using _VL_Editors_.Editors._3D;
using _VL_EditingFramework_Skia_.Graphics.Skia;
using _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView;

public class GizmoTests
{
    // Half a pixel of the host's view, so that hairlines run through pixel centres.
    const float H = 1f / Host.Size;
    static readonly SKColor Red = new SKColor(255, 0, 0), LightRed = new SKColor(255, 128, 128), Green = new SKColor(0, 255, 0);

    /// <summary>
    /// Scaling comes before translation, so the translation itself is not scaled. H shifts both
    /// axes by half a pixel: 2 view units over 256 pixels make a pixel 1/128, and half of that is
    /// 1/256.
    /// </summary>
    static Matrix At(float scale, float x, float y) => Matrix.Scaling(scale) * Matrix.Translation(x + H, y + H, 0);

    /// <summary>Arrows from the centre to 0.5 right and down, scale boxes 0.1 wide at 0.7, a ring of radius 0.75, a centre disc of radius 0.05.</summary>
    static GizmoState_R State(Vector3 axisActivity, bool translateSelected)
    {
        var model = new GizmoModel_R(
            Spread.Create(At(0.5f, 0.25f, 0), At(0.5f, 0, 0.25f), Matrix.Identity),
            Spread.Create(At(0.1f, 0.7f, 0), At(0.1f, 0, 0.7f), Matrix.Identity),
            Spread.Create(Matrix.Identity, Matrix.Identity, At(1.5f, 0, 0)),
            At(0.1f, 0, 0), default, default, translateSelected, false, false, false,
            true, true, true, true, 0, 0, default);
        return new GizmoState_R(model, axisActivity, default, default, default, false, true);
    }

    [Fact]
    public void GizmoViewDrawsRingArrowsBoxesAndCentreWithTheActiveArrowBrighter()
    {
        var gizmo = GizmoView_P.Create(NodeContext.CurrentRoot);

        // Activity 1 on x with translation selected makes the x arrow LightRed, which is red moved
        // half way toward white.
        gizmo = gizmo.Update(State(new Vector3(1, 0, 0), translateSelected: true), true, out var layer);
        var bitmap = Host.Draw(layer);

        var ring = bitmap.At(0.75f + H, H);                                // the ring, blue (0, 133, 255) blended into the background by its antialiasing
        Assert.True(ring.Blue > 150 && ring.Green > ring.Red && ring.Blue > ring.Green, ring.ToString());
        Assert.Equal(LightRed, bitmap.At(0.3f + H, H));                  // the x arrow, active
        Assert.Equal(Green, bitmap.At(H, 0.3f + H));                     // the y arrow
        // Anchored by its right edge's middle at 0.7 with scale 0.1, the x box spans 0.6 to 0.7,
        // so 0.65 lies inside it. The box stays plain Red although x activity is 1.
        Assert.Equal(Red, bitmap.At(0.65f, 0));                          // the x scale box
        Assert.Equal(Green, bitmap.At(0, 0.65f));                        // the y scale box
        Assert.Equal(new SKColor(255, 168, 0), bitmap.At(0, 0));         // the centre

        // With translation not selected, the same activity no longer brightens the x arrow.
        gizmo.Update(State(new Vector3(1, 0, 0), translateSelected: false), true, out layer);
        Assert.Equal(Red, Host.Draw(layer).At(0.3f + H, H));

        // With false as the second argument, every pixel stays background, so nothing is drawn.
        gizmo.Update(State(new Vector3(1, 0, 0), translateSelected: true), false, out layer);
        Assert.All(Host.Draw(layer).Pixels, pixel => Assert.Equal(Host.Background, pixel));
    }

    [Fact]
    public void HighlightBrightensTowardWhiteHalfWayAtFullActivityAndKeepsAlpha()
    {
        var color = new Color4(1, 0, 0.2f, 0.5f);

        _Operations_.Highlight(color, 0, out var idle);
        _Operations_.Highlight(color, 1, out var active);

        Assert.Equal(color, idle);
        // Each colour channel moves half way toward 1 at full activity (0 becomes 0.5, 0.2 becomes
        // 0.6), while alpha 0.5 is kept. Activity 0 returns the colour unchanged.
        Assert.Equal(new Color4(1, 0.5f, 0.6f, 0.5f), active);
    }

    [Fact]
    public void DrawScaleDrawsOneBoxPerIndexAtItsAnchorAndNoneWhenDisabled()
    {
        var scale = DrawScale_P.Create(NodeContext.CurrentRoot);
        var boxes = new[] { Matrix.Scaling(0.5f) * Matrix.Translation(0.5f, 0, 0), Matrix.Scaling(0.5f) * Matrix.Translation(0, 0.5f, 0), Matrix.Identity };

        // Three matrices but only two colours, so two boxes are drawn; activity 1 on index 0 lifts
        // its red to LightRed.
        scale = scale.Update(boxes, new[] { new Color4(1, 0, 0, 1), new Color4(0, 1, 0, 1) }, new[] { 1f, 0f, 0f }, true, out var layer);
        var bitmap = Host.Draw(layer);

        Assert.Equal(LightRed, bitmap.At(0.4f, 0.2f));    // index 0: its right edge's middle at (0.5, 0)
        Assert.Equal(Host.Background, bitmap.At(0.6f, 0));
        Assert.Equal(Green, bitmap.At(0.2f, 0.4f));       // index 1: its bottom edge's middle at (0, 0.5)
        Assert.Equal(Host.Background, bitmap.At(0, 0.6f));
        Assert.Equal(Host.Background, bitmap.At(-0.4f, -0.4f)); // no third box: two colours

        // With one matrix left, index 1 vanishes although two colours remain. In both cases shown,
        // the count drawn follows the shorter input.
        scale.Update(boxes.Take(1), new[] { new Color4(1, 0, 0, 1), new Color4(0, 1, 0, 1) }, new[] { 0f, 0f }, true, out layer);
        Assert.Equal(Host.Background, Host.Draw(layer).At(0.2f, 0.4f));

        scale.Update(boxes, new[] { new Color4(1, 0, 0, 1) }, new[] { 0f }, false, out layer);
        Assert.All(Host.Draw(layer).Pixels, pixel => Assert.Equal(Host.Background, pixel));
    }
}
