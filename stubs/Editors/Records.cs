// Stand-in for the host runtime's editor records (_VL_Editors_.Editors): the control data a point
// editor reads each frame, the gizmo controls, the gizmo state and model a gizmo view draws, the
// editable points and the point editor's state. Each holds its values and splits them in order.
using System.Collections.Generic;
using Stride.Core.Mathematics;
using VL.Lib.Collections;

namespace _VL_Editors_.Editors
{
    /// <summary>The mouse and keyboard commands of one frame, in the order of Join and Split.</summary>
    public sealed record PointEditorControlsData_R(
        Vector2 Position, bool Selecting, RectangleF SelectionRectangle, bool Delete, bool Control, bool Shift,
        bool Space, bool Q, bool ShiftQ, bool SelectAll, bool X, bool C, bool V, bool Undo, bool Redo)
    {
        public static PointEditorControlsData_R CreateDefault()
            => new PointEditorControlsData_R(default, false, default, false, false, false, false, false, false, false, false, false, false, false, false);

        public PointEditorControlsData_R Join(Vector2 position, bool selecting, RectangleF selectionRectangle, bool delete, bool control, bool shift,
            bool space, bool q, bool shiftQ, bool selectAll, bool x, bool c, bool v, bool undo, bool redo)
            => new PointEditorControlsData_R(position, selecting, selectionRectangle, delete, control, shift, space, q, shiftQ, selectAll, x, c, v, undo, redo);

        public void Split(out Vector2 position, out bool selecting, out RectangleF selectionRectangle, out bool delete, out bool control, out bool shift,
            out bool space, out bool q, out bool shiftQ, out bool selectAll, out bool x, out bool c, out bool v, out bool undo, out bool redo)
        {
            position = Position; selecting = Selecting; selectionRectangle = SelectionRectangle; delete = Delete; control = Control; shift = Shift;
            space = Space; q = Q; shiftQ = ShiftQ; selectAll = SelectAll; x = X; c = C; v = V; undo = Undo; redo = Redo;
        }
    }

    /// <summary>One point of a point editor with the flags its views draw it by.</summary>
    public sealed record EditablePoint_R<T>(T Position, bool Changed, bool InGroup, bool Selected, bool TooBig, int Count, int Index)
    {
        public void Split(out T position, out bool changed, out bool inGroup, out bool selected, out bool tooBig, out int count, out int index)
        {
            position = Position; changed = Changed; inGroup = InGroup; selected = Selected; tooBig = TooBig; count = Count; index = Index;
        }
    }

    /// <summary>
    /// A point editor's state: its points, the drawn dot size, whether a transform goes on and which
    /// (Scale, Rotate, Translate) with its offset, a flag, the gizmo state, the zoom divisor of the
    /// views and the controls of the frame.
    /// </summary>
    public sealed record PointEditorState_R<T1, T2, T3, T4, T5, T6, T7>(
        Spread<EditablePoint_R<T1>> Points, T2 PickSize, T3 InTransform, T4 Scale, T5 Rotate, T6 Translate, T7 Offset,
        bool Flag, _3D.GizmoState_R Gizmo, float Zoom, PointEditorControlsData_R Controls)
    {
        public void Split(out Spread<EditablePoint_R<T1>> points, out T2 pickSize, out T3 inTransform, out T4 scale, out T5 rotate, out T6 translate,
            out T7 offset, out bool flag, out _3D.GizmoState_R gizmo, out float zoom, out PointEditorControlsData_R controls)
        {
            points = Points; pickSize = PickSize; inTransform = InTransform; scale = Scale; rotate = Rotate; translate = Translate;
            offset = Offset; flag = Flag; gizmo = Gizmo; zoom = Zoom; controls = Controls;
        }
    }
}

namespace _VL_Editors_.Editors._3D
{
    /// <summary>What a gizmo reads of the pointer: its position as (x, y, 0) and the left button's press, hold and release.</summary>
    public sealed record GizmoControlsState_R<T1, T2, T3, T4>(T1 Position, T2 Pressed, T3 Held, T4 Released)
    {
        public static GizmoControlsState_R<T1, T2, T3, T4> CreateDefault() => new GizmoControlsState_R<T1, T2, T3, T4>(default, default, default, default);

        public void Split(out T1 position, out T2 pressed, out T3 held, out T4 released)
        {
            position = Position; pressed = Pressed; held = Held; released = Released;
        }
    }

    /// <summary>
    /// The handles of a gizmo: the translate, scale and rotation matrices (a view draws all but the
    /// last translate and scale matrix, and the third rotation matrix), the centre matrix, the active
    /// position, which kind of handle is selected, which handles are shown.
    /// </summary>
    public sealed record GizmoModel_R(
        Spread<Matrix> TranslateMatrices, Spread<Matrix> ScaleMatrices, Spread<Matrix> RotationMatrices, Matrix CenterMatrix,
        Vector3 ActivePosition, Vector3 Vector0, bool TranslateSelected, bool ScaleSelected, bool RotationSelected, bool CenterSelected,
        bool ShowCenter, bool ShowTranslate, bool ShowScale, bool ShowRotation, float Float0, float Float1, Vector3 Vector1)
    {
        public void Split(out Spread<Matrix> translateMatrices, out Spread<Matrix> scaleMatrices, out Spread<Matrix> rotationMatrices, out Matrix centerMatrix,
            out Vector3 activePosition, out Vector3 vector0, out bool translateSelected, out bool scaleSelected, out bool rotationSelected, out bool centerSelected,
            out bool showCenter, out bool showTranslate, out bool showScale, out bool showRotation, out float float0, out float float1, out Vector3 vector1)
        {
            translateMatrices = TranslateMatrices; scaleMatrices = ScaleMatrices; rotationMatrices = RotationMatrices; centerMatrix = CenterMatrix;
            activePosition = ActivePosition; vector0 = Vector0; translateSelected = TranslateSelected; scaleSelected = ScaleSelected;
            rotationSelected = RotationSelected; centerSelected = CenterSelected; showCenter = ShowCenter; showTranslate = ShowTranslate;
            showScale = ShowScale; showRotation = ShowRotation; float0 = Float0; float1 = Float1; vector1 = Vector1;
        }
    }

    /// <summary>
    /// A gizmo's state: its model, the activity of each axis (x and y for the translate and scale
    /// handles, z for the ring), three vectors, a flag, and whether the transform handles are shown.
    /// </summary>
    public sealed record GizmoState_R(GizmoModel_R Model, Vector3 AxisActivity, Vector3 Value1, Vector3 Value2, Vector3 Value3, bool Flag, bool ShowTransform)
    {
        public void Split(out GizmoModel_R model, out Vector3 axisActivity, out Vector3 value1, out Vector3 value2, out Vector3 value3, out bool flag, out bool showTransform)
        {
            model = Model; axisActivity = AxisActivity; value1 = Value1; value2 = Value2; value3 = Value3; flag = Flag; showTransform = ShowTransform;
        }
    }
}
