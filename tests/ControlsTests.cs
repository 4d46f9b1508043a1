/*
 * Drives the editor's control nodes frame by frame. Mouse and keyboard notifications go into a
 * Mouse and a Keyboard, then one Update reads them, and the node it returns is kept for the next
 * frame. The checks cover the selection rectangle and the key commands Delete or Back, Ctrl+A,
 * Ctrl+Z and Ctrl+Shift+Z. They also cover left double clicks and the gizmo's press, hold and
 * release edges, including that a disabled gizmo keeps its last output. The last test checks that
 * With stores each child state under the key that ReadProperty reads it from.
 */
using System;
using System.Collections.Generic;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using Xunit;
using _VL_Editors_.Editors;
using _VL_Editors_.Editors._3D;
using _VL_EditingFramework_Skia_.Graphics.Skia;
using Gizmo = _VL_Editors_.Editors._3D.GizmoControlsState_R<Stride.Core.Mathematics.Vector3, bool, bool, bool>;

public class ControlsTests
{
    /// <summary>Controls_P as PointEditor_P runs it: the renderer's notifications reach the devices, then one Update a frame.</summary>
    sealed class Run
    {
        readonly Mouse mouse = new Mouse();
        readonly Keyboard keyboard = new Keyboard();
        Controls_P controls = Controls_P.Create(NodeContext.CurrentRoot.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "QvoYiVrt1ICQNiPrTgS9t5"));
        public Spread<Vector2> Position;
        public bool DoubleClick;
        public PointEditorControlsData_R Controls;
        public Gizmo Gizmo;

        public Run Frame(params INotification[] notifications)
        {
            // Anything that is not a mouse notification is cast to KeyNotification, so any other
            // kind of notification throws here.
            foreach (var notification in notifications)
                if (notification is MouseNotification m) mouse.Push(m); else keyboard.Push((KeyNotification)notification);
            // Update returns the node to go on with, so it replaces controls; keeping the old one
            // would drop the state carried between frames, which the selection rectangle and the
            // press and release edges depend on.
            controls = controls.Update(mouse, keyboard, out Position, out DoubleClick, out Controls, out Gizmo);
            return this;
        }
    }

    static KeyDownNotification Down(Keys key) => new KeyDownNotification(key);
    static KeyUpNotification Up(Keys key) => new KeyUpNotification(key);

    /// <summary>
    /// Compares each component to four decimal places, since the rectangle's values come from float
    /// arithmetic.
    /// </summary>
    static void AssertRect(float x, float y, float width, float height, RectangleF rect)
    {
        Assert.Equal(x, rect.X, 4);
        Assert.Equal(y, rect.Y, 4);
        Assert.Equal(width, rect.Width, 4);
        Assert.Equal(height, rect.Height, 4);
    }

    [Fact]
    public void ControlsTurnTheDevicesNotificationsIntoTheEditorsControlsFrameByFrame()
    {
        var run = new Run();
        run.Frame(new MouseDownNotification(new Vector2(-0.5f, 0.25f), MouseButtons.Left));
        run.Frame(new MouseMoveNotification(new Vector2(0.25f, -0.5f)));
        Assert.Equal(new Vector2(0.25f, -0.5f), Assert.Single(run.Position));
        Assert.Equal(new Vector2(0.25f, -0.5f), run.Controls.Position);
        Assert.True(run.Controls.Selecting);
        // The drag ran from (-0.5, 0.25) to (0.25, -0.5), so the rectangle starts at the smaller x
        // and y, (-0.5, -0.5), and spans 0.75 each way.
        AssertRect(-0.5f, -0.5f, 0.75f, 0.75f, run.Controls.SelectionRectangle);
        // The button is still held and the press came a frame earlier, so the gizmo reports hold
        // only, at the pointer with z 0.
        Assert.Equal(new Gizmo(new Vector3(0.25f, -0.5f, 0), false, true, false), run.Gizmo);
        Assert.False(run.Frame(new MouseUpNotification(new Vector2(0.25f, -0.5f), MouseButtons.Left)).Controls.Selecting);

        // Delete is reported on the frame its key goes down and not on the next one, though the
        // key is still held.
        Assert.True(run.Frame(Down(Keys.Delete)).Controls.Delete);
        Assert.False(run.Frame().Controls.Delete);
        Assert.True(run.Frame(Up(Keys.Delete)).Frame(Down(Keys.Back)).Controls.Delete);
        Assert.False(run.Frame(Up(Keys.Back)).Controls.Delete);

        // Ctrl alone gives no command; A pressed while Ctrl is held gives SelectAll.
        run.Frame(Down(Keys.ControlKey));
        Assert.False(run.Controls.SelectAll);
        Assert.True(run.Frame(Down(Keys.A)).Controls.SelectAll);
        run.Frame(Up(Keys.A));

        var undo = run.Frame(Down(Keys.Z)).Controls;
        Assert.True(undo.Undo && !undo.Redo);
        Assert.False(run.Frame().Controls.Undo);
        // Z is released and Shift pressed in one frame, then Z goes down again with Ctrl and Shift
        // held, which gives Redo and not Undo.
        var redo = run.Frame(Up(Keys.Z), Down(Keys.ShiftKey)).Frame(Down(Keys.Z)).Controls;
        Assert.True(redo.Redo && !redo.Undo);
        Assert.False(run.Frame().Controls.Redo);
        run.Frame(Up(Keys.Z), Up(Keys.ShiftKey), Up(Keys.ControlKey));

        // A double click is reported only on its own frame and only for the left button.
        Assert.True(run.Frame(new MouseDoubleClickNotification(new Vector2(0.1f, 0.1f), MouseButtons.Left)).DoubleClick);
        Assert.False(run.Frame(new MouseUpNotification(new Vector2(0.1f, 0.1f), MouseButtons.Left)).DoubleClick);
        Assert.False(run.Frame(new MouseDoubleClickNotification(new Vector2(0.1f, 0.1f), MouseButtons.Right)).DoubleClick);
    }

    [Fact]
    public void SelectionRectSpansTheDragStartAndThePointerInEveryDirectionAndStaysAfterRelease()
    {
        var start = new Vector2(0.1f, 0.2f);
        // Each direction flips the drag: for (-1, 1) the end is (-0.3, 0.5), so the rectangle's
        // corner is (-0.3, 0.2) and its size is 0.4 by 0.3.
        foreach (var direction in new[] { new Vector2(1, 1), new Vector2(-1, 1), new Vector2(1, -1), new Vector2(-1, -1) })
        {
            var selection = SelectionRect_P.Create(NodeContext.CurrentRoot);
            selection.Update(start, true, out var pressed);
            AssertRect(start.X, start.Y, 0, 0, pressed);
            var end = start + new Vector2(0.4f, 0.3f) * direction;
            selection.Update(end, true, out var dragged);
            AssertRect(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), 0.4f, 0.3f, dragged);
            // After release at a far point, the rectangle stays as it was on the last held frame.
            selection.Update(new Vector2(-1, -1), false, out var released);
            Assert.Equal(dragged, released);
        }
    }

    [Fact]
    public void GizmoControlsGiveTheLeftButtonsPressHoldAndReleaseAndKeepTheirLastOutputWhileDisabled()
    {
        var mouse = new Mouse();
        var gizmo = GizmoControls_P.Create(NodeContext.CurrentRoot);
        Gizmo Frame(bool enabled, MouseNotification notification)
        {
            mouse.Push(notification);
            // A fresh, empty keyboard each frame leaves the mouse as the only input.
            gizmo = gizmo.Update(mouse, new Keyboard(), enabled, out var state);
            return state;
        }

        // The press frame reports press and hold, the move after it hold only, and the release
        // frame release only, each at the pointer with z 0.
        Assert.Equal(new Gizmo(new Vector3(0.5f, -0.25f, 0), true, true, false), Frame(true, new MouseDownNotification(new Vector2(0.5f, -0.25f), MouseButtons.Left)));
        Assert.Equal(new Gizmo(new Vector3(0.1f, 0.2f, 0), false, true, false), Frame(true, new MouseMoveNotification(new Vector2(0.1f, 0.2f))));
        var released = Frame(true, new MouseUpNotification(new Vector2(0.1f, 0.2f), MouseButtons.Left));
        Assert.Equal(new Gizmo(new Vector3(0.1f, 0.2f, 0), false, false, true), released);
        // While disabled, the press at (-0.5, -0.5) is not reported and the output stays the last
        // one.
        Assert.Equal(released, Frame(false, new MouseDownNotification(new Vector2(-0.5f, -0.5f), MouseButtons.Left)));
        // Enabled again with the button still held, the gizmo reports hold but no press, since the
        // press came while it was disabled.
        Assert.Equal(new Gizmo(new Vector3(-0.5f, -0.5f, 0), false, true, false), Frame(true, new MouseMoveNotification(new Vector2(-0.5f, -0.5f))));
    }

    [Fact]
    public void ControlsTakeEachChildStateUnderTheKeyItIsReadBy()
    {
        var controls = Controls_P.Create(NodeContext.CurrentRoot);
        var other = Controls_P.Create(NodeContext.CurrentRoot);
        // For each of the four keys, With given only that key yields a node holding the other
        // node's object under it, the very same instance.
        foreach (var key in new[] { "__p_AyNECyLV0luJnKzuZzsTtw", "__p_J7ap7teq5CdRHQ41trSoPW", "__p_NZrHhhC5MPtKrQrzhLMZQo", "__p_G1DaTNn9FFiGZ6kNpiMaDQ" })
        {
            var moved = controls.With(new Dictionary<string, object> { [key] = other.ReadProperty(key) });
            Assert.Same(other.ReadProperty(key), moved.ReadProperty(key));
        }
    }
}
