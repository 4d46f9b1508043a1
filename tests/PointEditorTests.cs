
/*
 * Drives PointEditor_P frame by frame through Run. Mouse and key notifications go into the layer
 * from the previous update, and the tests then read back points, ids and idle state. They cover
 * adding by double click and by the add input, dragging, deleting and undo, saving to and loading
 * from a text file, and scaling a selection by dragging the gizmo's scale box.
 */
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using VL.Skia;
using Xunit;
using _VL_EditingFramework_Skia_.Graphics.Skia;

public class PointEditorTests
{
    /// <summary>PointEditor_P as the host runs it: the notifications of a frame reach its last layer, then it updates.</summary>
    sealed class Run
    {
        public PointEditor_P Node = PointEditor_P.Create(NodeContext.CurrentRoot);
        public ILayer Layer;
        public Spread<Vector2> Points, ToAdd = Spread<Vector2>.Empty;
        public Spread<int> Ids;
        public bool Idle, Add, Clear, Load, Save, DoubleClickToAdd = true;
        public Path File;

        /// <summary>
        /// One frame in the constructor gives Layer a value; without it, the first Frame that has
        /// notifications would call Notify on null.
        /// </summary>
        public Run() => Frame();

        public void Frame(params INotification[] notifications)
        {
            foreach (var notification in notifications)
                Layer.Notify(notification);
            // The flags are read anew each frame, so the tests set and reset them between frames.
            // The result replaces Node and every output field.
            Node = Node.Update(ToAdd, Add, Clear, DoubleClickToAdd, 0.04f, 0.01f, 0.4f, 1f, new Color4(1, 1, 1, 1), new Color4(0.64f, 0.64f, 0.64f, 1),
                true, true, File, Load, Save, out Layer, out Points, out Ids, out Idle);
        }
    }

    static readonly Vector2 A = new Vector2(0.2f, 0.3f), B = new Vector2(-0.5f, -0.5f), C = new Vector2(0.5f, -0.25f);

    [Fact]
    public void PointsAreAddedMovedDeletedAndBroughtBack()
    {
        var run = new Run();
        run.Frame(new MouseMoveNotification(A), new MouseDoubleClickNotification(A, MouseButtons.Left));
        Assert.Equal(new[] { A }, run.Points);

        run.ToAdd = Spread.Create(B, C);
        run.Add = true;
        run.Frame();
        run.Add = false;
        run.Frame();
        Assert.Equal(new[] { A, B, C }, run.Points);
        // A took id 0, so the two added points take 1 and 2.
        Assert.Equal(new[] { 0, 1, 2 }, run.Ids);

        var moved = new Vector2(0.4f, 0.1f);
        run.Frame(new MouseDownNotification(A, MouseButtons.Left));
        run.Frame(new MouseMoveNotification(moved));
        Assert.False(run.Idle);
        run.Frame(new MouseUpNotification(moved, MouseButtons.Left));
        Assert.True(run.Idle);
        Assert.Equal(new[] { moved, B, C }, run.Points);

        run.Frame(new KeyDownNotification(Keys.Delete));
        run.Frame(new KeyUpNotification(Keys.Delete));
        Assert.Equal(new[] { B, C }, run.Points);
        // Deleting the dragged point leaves the survivors' ids at 1 and 2; ids are not renumbered.
        Assert.Equal(new[] { 1, 2 }, run.Ids);

        run.Frame(new KeyDownNotification(Keys.ControlKey), new KeyDownNotification(Keys.Z));
        // Ctrl+Z alone, with no key ups, brings the point back at its moved position with its old
        // id 0.
        Assert.Equal(new[] { moved, B, C }, run.Points);
        Assert.Equal(new[] { 0, 1, 2 }, run.Ids);
    }

    [Fact]
    public void SavedPointsComeBackAfterClearAndLoad()
    {
        var file = System.IO.Path.GetTempFileName();
        var run = new Run { ToAdd = Spread.Create(B, C), Add = true, File = new Path(file) };
        run.Frame();
        run.Add = false;
        run.Save = true;
        run.Frame();
        run.Save = false;
        run.Clear = true;
        run.Frame();
        Assert.Empty(run.Points);

        run.Clear = false;
        run.Load = true;
        run.Frame();
        Assert.Equal(new[] { B, C }, run.Points);
        // Loaded points get fresh ids 2 and 3 instead of reusing 0 and 1.
        Assert.Equal(new[] { 2, 3 }, run.Ids);
        // The file holds one point per line, written as x, then a comma and space, then y.
        Assert.Equal(new[] { "-0.5, -0.5", "0.5, -0.25" }, System.IO.File.ReadAllLines(file));
        System.IO.File.Delete(file);
    }

    [Fact]
    public void DoubleClickAddsNothingWhileDoubleClickToAddIsOff()
    {
        var run = new Run { DoubleClickToAdd = false };
        run.Frame(new MouseMoveNotification(A), new MouseDoubleClickNotification(A, MouseButtons.Left));
        Assert.Empty(run.Points);
    }

    [Fact]
    public void TheGizmosScaleBoxPressedWhereItIsDrawnScalesTheSelection()
    {
        var run = new Run { ToAdd = Spread.Create(new Vector2(-0.1f, 0), new Vector2(0.1f, 0)), Add = true };
        run.Frame();
        run.Add = false;
        // Ctrl+A selects both points; the key ups follow in the next frame.
        run.Frame(new KeyDownNotification(Keys.ControlKey), new KeyDownNotification(Keys.A));
        run.Frame(new KeyUpNotification(Keys.A), new KeyUpNotification(Keys.ControlKey));
        // Gizmo Size 0.4: the x scale box is anchored at its right edge's middle, so it is drawn
        // from 0.34 to 0.39 along x; press on its inner half.
        var box = new Vector2(0.35f, 0);
        run.Frame(new MouseMoveNotification(box));
        run.Frame(new MouseDownNotification(box, MouseButtons.Left));
        // Dragging from 0.35 to 0.7 doubles the distance from 0 along x, so the points at -0.1 and
        // 0.1 end at -0.2 and 0.2.
        run.Frame(new MouseMoveNotification(2 * box));
        run.Frame(new MouseUpNotification(2 * box, MouseButtons.Left));
        Assert.Equal(new[] { new Vector2(-0.2f, 0), new Vector2(0.2f, 0) }, run.Points);
    }
}
