// Stand-in for the host runtime's 2D point editor (_VL_Editors_.Editors._2D.PointEditor_P). Rebuilt
// whole it would outgrow its callers, so it is a plain stand-in written from them, doing the real
// work from its inputs. Its rules:
// - every point has an id that never repeats in one editor; Add (a level) appends the given
//   positions on each frame it is on; Clear removes all points;
// - a left press within half the drawn dot size of a point (Pick Size / Camera Zoom) selects it
//   alone, with Ctrl toggles it; holding and moving drags the selection (Shift snaps the offset to
//   Step Size); a press elsewhere clears the selection (not with Ctrl), and on release the drag
//   rectangle selects the points inside it (Ctrl adds them); Ctrl+A selects all; Delete or
//   Backspace removes the selection;
// - undo and redo step through the changes of the point list (add, move, delete, clear, load,
//   cut, paste), ids included;
// - Save writes the points to File Path, one "x, y" a line; Load replaces them with the file's;
//   an empty or missing path changes nothing;
// - with a selection, the gizmo is centred on the selection's mean and sized by Gizmo Size /
//   Camera Zoom: a ring of that diameter (rotates about the centre), an arrow to the right and
//   one downward (move along their axis), a box beyond each arrow (scales along its axis) and a
//   centre disc (moves freely). The handle under the gizmo controls' pointer is active; a press
//   on it starts its transform, which follows the pointer until the release;
// - while a drag or transform goes on the state's item 3 is on, with the flag of its kind
//   (item 4 Scale, 5 Rotate, 6 Translate) and item 7 its offset: the move, the scale factors or
//   the angle in radians; Idle is on when nothing goes on;
// - Space shows or hides the gizmo's handles; Q selects the point after the selection, Shift+Q
//   the one before (in list order, wrapping); X, C and V held with Ctrl cut, copy and paste the
//   selection, once a press;
// - the View matrix maps points to the pointer's space; the input the caller always sets true
//   reads as Enabled. The points are drawn with their state: Changed while moved, InGroup for the
//   point being dragged, Selected for the selection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.Collections;
using _VL_Editors_.Editors._3D;

namespace _VL_Editors_.Editors._2D
{
    public sealed class PointEditor_P
    {
        private enum Mode { None, Rectangle, Drag, Center, TranslateX, TranslateY, ScaleX, ScaleY, Rotate }

        private List<(int Id, Vector2 Position)> points = new List<(int, Vector2)>();
        private List<(int Id, Vector2 Position)> before;
        private readonly Stack<List<(int Id, Vector2 Position)>> undo = new Stack<List<(int, Vector2)>>();
        private readonly Stack<List<(int Id, Vector2 Position)>> redo = new Stack<List<(int, Vector2)>>();
        private HashSet<int> selected = new HashSet<int>();
        private List<Vector2> clipboard = new List<Vector2>();
        private int nextId, dragged = -1;
        private Mode mode;
        private bool wasHeld, handlesShown = true, wasCut, wasCopy, wasPaste;
        private Vector2 start, center, offset;

        public static PointEditor_P Create(NodeContext context) => new PointEditor_P();
        public static PointEditor_P CreateDefault() => new PointEditor_P();

        public PointEditor_P Update(IEnumerable<Vector2> pointsToAdd, bool add, bool clear, IEnumerable<bool> selection,
            PointEditorControlsData_R controls, GizmoControlsState_R<Vector3, bool, bool, bool> gizmoControls, Matrix view, float cameraZoom,
            bool enabled, float pickSize, float stepSize, float gizmoSize, VL.Lib.IO.Path filePath, bool load, bool save,
            out PointEditorState_R<Vector2, float, bool, bool, bool, bool, Vector2> state, out Spread<Vector2> positions, out Spread<int> ids, out bool idle)
        {
            controls ??= PointEditorControlsData_R.CreateDefault();
            gizmoControls ??= GizmoControlsState_R<Vector3, bool, bool, bool>.CreateDefault();
            var gizmo = gizmoSize / cameraZoom;
            var hover = Mode.None;
            if (enabled)
            {
                if (add && pointsToAdd != null && pointsToAdd.Any())
                    Change(points.Concat(pointsToAdd.Select(p => (nextId++, p))));
                if (clear && points.Count > 0)
                    Change(Enumerable.Empty<(int, Vector2)>());
                var path = filePath?.Value;
                if (save && !string.IsNullOrEmpty(path))
                    File.WriteAllLines(path, points.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}, {1}", p.Position.X, p.Position.Y)));
                if (load && !string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    var read = File.ReadAllLines(path).Where(l => l.Trim().Length > 0).Select(Parse).ToList();
                    if (!read.SequenceEqual(points.Select(p => p.Position)))
                        Change(read.Select(p => (nextId++, p)));
                }
                var inverse = Matrix.Invert(view);
                hover = Edit(controls, Vector2.TransformCoordinate(controls.Position, inverse), gizmoControls,
                    Vector2.TransformCoordinate(new Vector2(gizmoControls.Position.X, gizmoControls.Position.Y), inverse), pickSize / cameraZoom / 2, stepSize, gizmo);
            }
            selected.IntersectWith(points.Select(p => p.Id));

            var active = mode >= Mode.Center ? mode : hover;
            var moving = mode >= Mode.Drag;
            var editable = points.Select((p, i) => new EditablePoint_R<Vector2>(p.Position, moving && selected.Contains(p.Id), mode == Mode.Drag && p.Id == dragged,
                selected.Contains(p.Id), false, 0, i)).ToSpread();
            state = new PointEditorState_R<Vector2, float, bool, bool, bool, bool, Vector2>(editable, pickSize, moving,
                mode == Mode.ScaleX || mode == Mode.ScaleY, mode == Mode.Rotate, moving && mode < Mode.ScaleX, offset, false,
                GizmoState(active, gizmo), cameraZoom, controls);
            positions = points.Select(p => p.Position).ToSpread();
            ids = points.Select(p => p.Id).ToSpread();
            idle = mode == Mode.None;
            return this;
        }

        private static Vector2 Parse(string line)
        {
            var xy = line.Split(',').Select(s => float.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            return new Vector2(xy[0], xy[1]);
        }

        /// <summary>Makes the given points the new point list, so that undo brings back the old one.</summary>
        private void Change(IEnumerable<(int Id, Vector2 Position)> next)
        {
            undo.Push(points);
            redo.Clear();
            points = next.ToList();
        }

        private Mode Edit(PointEditorControlsData_R controls, Vector2 pointer, GizmoControlsState_R<Vector3, bool, bool, bool> gizmoControls, Vector2 gizmoPointer,
            float pickRadius, float step, float gizmo)
        {
            if (controls.Undo && undo.Count > 0 && mode == Mode.None)
            {
                redo.Push(points);
                points = undo.Pop();
            }
            if (controls.Redo && redo.Count > 0 && mode == Mode.None)
            {
                undo.Push(points);
                points = redo.Pop();
            }
            if (controls.SelectAll)
                selected = points.Select(p => p.Id).ToHashSet();
            if (controls.Delete && selected.Count > 0)
                Change(points.Where(p => !selected.Contains(p.Id)));
            if (controls.Space)
                handlesShown = !handlesShown;
            if ((controls.Q || controls.ShiftQ) && points.Count > 0)
            {
                var index = points.FindIndex(p => selected.Contains(p.Id));
                index = index < 0 ? 0 : (index + (controls.Q ? 1 : points.Count - 1)) % points.Count;
                selected = new HashSet<int> { points[index].Id };
            }
            bool cut = controls.Control && controls.X, copy = controls.Control && controls.C, paste = controls.Control && controls.V;
            if ((cut && !wasCut) || (copy && !wasCopy))
                clipboard = points.Where(p => selected.Contains(p.Id)).Select(p => p.Position).ToList();
            if (cut && !wasCut && selected.Count > 0)
                Change(points.Where(p => !selected.Contains(p.Id)));
            if (paste && !wasPaste && clipboard.Count > 0)
            {
                var pasted = clipboard.Select(p => (Id: nextId++, Position: p)).ToList();
                Change(points.Concat(pasted));
                selected = pasted.Select(p => p.Id).ToHashSet();
            }
            (wasCut, wasCopy, wasPaste) = (cut, copy, paste);

            var hover = HandleAt(gizmoPointer, gizmo);
            var held = controls.Selecting;
            if (gizmoControls.Pressed && hover != Mode.None)
                Begin(hover, gizmoPointer);
            else if (held && !wasHeld)
            {
                var hit = points.FindIndex(p => Vector2.Distance(p.Position, pointer) <= pickRadius);
                if (hit >= 0 && controls.Control && !selected.Remove(points[hit].Id))
                    selected.Add(points[hit].Id);
                else if (hit >= 0 && !controls.Control)
                {
                    selected = new HashSet<int> { points[hit].Id };
                    dragged = points[hit].Id;
                    Begin(Mode.Drag, pointer);
                }
                else if (hit < 0)
                {
                    if (!controls.Control)
                        selected.Clear();
                    mode = Mode.Rectangle;
                }
            }
            wasHeld = held;

            if (mode >= Mode.Center)
            {
                if (gizmoControls.Held)
                    Transform(gizmoPointer, controls.Shift, step);
                else
                    End();
            }
            else if (mode == Mode.Drag)
            {
                if (held)
                    Transform(pointer, controls.Shift, step);
                else
                    End();
            }
            else if (mode == Mode.Rectangle && !held)
            {
                var inside = points.Where(p => controls.SelectionRectangle.Contains(p.Position)).Select(p => p.Id);
                selected = controls.Control ? selected.Union(inside).ToHashSet() : inside.ToHashSet();
                mode = Mode.None;
            }
            return hover;
        }

        private void Begin(Mode kind, Vector2 pointer)
        {
            mode = kind;
            start = pointer;
            before = points;
            center = Center();
            offset = kind == Mode.ScaleX || kind == Mode.ScaleY ? Vector2.One : Vector2.Zero;
        }

        private void End()
        {
            if (!before.SequenceEqual(points))
            {
                undo.Push(before);
                redo.Clear();
            }
            mode = Mode.None;
            dragged = -1;
        }

        /// <summary>Applies the transform of the current mode to the selection as it was when the mode began.</summary>
        private void Transform(Vector2 pointer, bool snap, float step)
        {
            var move = pointer - start;
            if (snap && step > 0)
                move = new Vector2(MathF.Round(move.X / step) * step, MathF.Round(move.Y / step) * step);
            Func<Vector2, Vector2> transform;
            switch (mode)
            {
                case Mode.ScaleX:
                case Mode.ScaleY:
                    var x = mode == Mode.ScaleX;
                    var factor = x ? (pointer.X - center.X) / (start.X - center.X) : (pointer.Y - center.Y) / (start.Y - center.Y);
                    offset = x ? new Vector2(factor, 1) : new Vector2(1, factor);
                    transform = p => center + (p - center) * offset;
                    break;
                case Mode.Rotate:
                    var angle = MathF.Atan2(pointer.Y - center.Y, pointer.X - center.X) - MathF.Atan2(start.Y - center.Y, start.X - center.X);
                    offset = new Vector2(angle, 0);
                    var (sin, cos) = MathF.SinCos(angle);
                    transform = p => center + new Vector2((p.X - center.X) * cos - (p.Y - center.Y) * sin, (p.X - center.X) * sin + (p.Y - center.Y) * cos);
                    break;
                default:
                    offset = mode == Mode.TranslateX ? new Vector2(move.X, 0) : mode == Mode.TranslateY ? new Vector2(0, move.Y) : move;
                    transform = p => p + offset;
                    break;
            }
            points = before.Select(p => selected.Contains(p.Id) ? (p.Id, transform(p.Position)) : p).ToList();
        }

        private Vector2 Center()
        {
            var chosen = points.Where(p => selected.Contains(p.Id)).Select(p => p.Position).ToList();
            return chosen.Count == 0 ? Vector2.Zero : chosen.Aggregate(Vector2.Zero, (a, b) => a + b) / chosen.Count;
        }

        /// <summary>The gizmo handle at the pointer: the centre disc, a scale box, a translate arrow or the ring.</summary>
        private Mode HandleAt(Vector2 pointer, float gizmo)
        {
            if (selected.Count == 0 || !handlesShown)
                return Mode.None;
            var d = pointer - Center();
            var reach = gizmo / 16;
            var box = gizmo / 8;
            if (d.Length() <= reach)
                return Mode.Center;
            if (d.X >= 0.85f * gizmo && d.X <= 0.85f * gizmo + box && MathF.Abs(d.Y) <= box / 2)
                return Mode.ScaleX;
            if (d.Y >= 0.85f * gizmo && d.Y <= 0.85f * gizmo + box && MathF.Abs(d.X) <= box / 2)
                return Mode.ScaleY;
            if (MathF.Abs(d.Y) <= reach && d.X >= 0 && d.X <= 0.75f * gizmo)
                return Mode.TranslateX;
            if (MathF.Abs(d.X) <= reach && d.Y >= 0 && d.Y <= 0.75f * gizmo)
                return Mode.TranslateY;
            if (MathF.Abs(d.Length() - gizmo / 2) <= reach)
                return Mode.Rotate;
            return Mode.None;
        }

        private static Matrix Place(float size, Vector2 position) => Matrix.Scaling(size, size, 1) * Matrix.Translation(position.X, position.Y, 0);

        /// <summary>
        /// The gizmo as GizmoView_P reads it: arrows of length 0.75 gizmo from the centre, a box of
        /// gizmo / 8 beyond each, the ring of diameter gizmo, the centre disc of gizmo / 8.
        /// </summary>
        private GizmoState_R GizmoState(Mode active, float gizmo)
        {
            var c = Center();
            var box = gizmo / 8;
            var arrows = Spread.Create(Place(0.75f * gizmo, c + new Vector2(0.375f * gizmo, 0)), Place(0.75f * gizmo, c + new Vector2(0, 0.375f * gizmo)), Matrix.Identity);
            var boxes = Spread.Create(Place(box, c + new Vector2(0.85f * gizmo + box, 0)), Place(box, c + new Vector2(0, 0.85f * gizmo + box)), Matrix.Identity);
            var ring = Place(gizmo, c);
            var model = new GizmoModel_R(arrows, boxes, Spread.Create(ring, ring, ring), Place(box, c), new Vector3(c, 0), Vector3.Zero,
                active == Mode.TranslateX || active == Mode.TranslateY, active == Mode.ScaleX || active == Mode.ScaleY, active == Mode.Rotate,
                active == Mode.Center, true, true, true, true, 0, 0, Vector3.Zero);
            var axis = new Vector3(active == Mode.TranslateX || active == Mode.ScaleX ? 1 : 0, active == Mode.TranslateY || active == Mode.ScaleY ? 1 : 0,
                active == Mode.Rotate ? 1 : 0);
            return new GizmoState_R(model, axis, Vector3.Zero, Vector3.Zero, Vector3.Zero, false, selected.Count > 0 && handlesShown);
        }
    }
}
