/*
 * Turns one frame of mouse and keyboard input into editor outputs: the mouse position as a
 * one-element spread, a left double-click flag, and the control states of a point-editor node and
 * a gizmo node. Create or CreateDefault fills the four child-node fields; Update then drives those
 * children with the devices and stores the instances they return. When the node context is
 * immutable, Update and __WITH__ return a copy holding the new values, or this instance if all
 * five values are equal. Otherwise they overwrite the fields in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Stride.Core.Mathematics;
using VL.Lib.Basics.Resources;
using VL.Lib.Collections;
using SkiaSharp;
using VL.Skia;

namespace _VL_EditingFramework_Skia_.Graphics.Skia
{
    [Serializable]
    public sealed class Controls : VL.Core.PatchedObject, IDisposable
    {
        public _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t Mouse;
        /// <summary>
        /// Holds the spread committed by the last Update. Both factory paths set it to null, and
        /// Update hands it back to the collection builder as the previous value.
        /// </summary>
        public VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2> PositionInput;
        public PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ PointEditor;
        public GizmoControls_PMowNqlyb2EOqx86J6jNFN Gizmo;
        public LeftDoubleClickNode LeftDoubleClick;

        /// <summary>
        /// Builds the instance with a fresh identity, then __Create__ gives each child node its own
        /// sub-context of Node_Context.
        /// </summary>
        public static Controls Create(VL.Core.NodeContext Node_Context)
        {
            var __ = new Controls(Node_Context, VL.Core.PatchedObject.NewIdentity());
            return __.__Create__(Node_Context);
        }

        /// <summary>
        /// Uses the default node context, and each child comes from its own CreateDefault instead
        /// of a sub-context.
        /// </summary>
        public static Controls CreateDefault()
        {
            var __ = new Controls(VL.Core.NodeContext.Default, VL.Core.PatchedObject.NewIdentity());
            return __.__CreateDefault__();
        }

        /// <summary>
        /// Needs the child fields set by Create or CreateDefault, since each child's update is
        /// called on the stored instance. All four out values are set before the immutable/mutable
        /// split, so callers get them on every path.
        /// </summary>
        public Controls Update(VL.Lib.IO.IMouse Mouse_Device_In,
                               VL.Lib.IO.IKeyboard Keyboard_Device_In,
                               out VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2> Position_Out,
                               out bool Left_DoubleClick_Out,
                               out _VL_Editors_.Editors.PointEditorControlsData_R PointEditor_Controls_Out,
                               out _VL_Editors_.Editors._3D.GizmoControlsState_R<Stride.Core.Mathematics.Vector3, bool, bool, bool> Gizmo_Controls_Out)
        {
            __GetContext__();
            // Only the position output of the mouse node is kept. Its other ten outputs are
            // discarded.
            var Mouse = this.Mouse.Update(Mouse_Device_In, out var mousePosition, out _, out _, out _, out _, out _, out _, out _, out _, out _);
            // The builder is seeded with the previous PositionInput and a capacity of 1. One Add
            // and a Commit give a single-element spread, for example [(120, 45)] for a mouse at
            // (120, 45).
            var builder = VL.Core.Utils.CollectionBuilders.GetBuilder<Stride.Core.Mathematics.Vector2>(this.PositionInput, 1);
            builder.Add(mousePosition);
            var positionInput = builder.Commit();
            var position = VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2>.Empty;
            // Position_Out comes from this call's out value, so the Empty assigned just above is
            // only an initial value that gets overwritten.
            _VL_Collections_.Collections.Spread._Operations_.FromValue<Stride.Core.Mathematics.Vector2>(positionInput, out position);
            var Position = position;
            // The point editor is advanced through Join rather than Update. The gizmo call below
            // gets the same device and flag arguments.
            var PointEditor = this.PointEditor.Join(Mouse_Device_In, Keyboard_Device_In, true, out var pointEditorControls);
            var Gizmo = this.Gizmo.Update(Mouse_Device_In, Keyboard_Device_In, true, out var gizmoControls);
            var isLeftDoubleClick = false;
            var LeftDoubleClick = this.LeftDoubleClick.Update(Mouse_Device_In, out isLeftDoubleClick);
            Position_Out = Position;
            Left_DoubleClick_Out = isLeftDoubleClick;
            PointEditor_Controls_Out = pointEditorControls;
            Gizmo_Controls_Out = gizmoControls;
            var _self = this;
            // Immutable contexts must not mutate this instance, so a changed state produces a new
            // object instead.
            if (__GetContext__().IsImmutable)
            {
                // If every returned child and the new spread equal the current fields, nothing
                // changed and the same instance is returned without allocating.
                if (EqualityComparer<_VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t>.Default.Equals(Mouse, _self.Mouse) && EqualityComparer<VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2>>.Default.Equals(positionInput, _self.PositionInput) && EqualityComparer<PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ>.Default.Equals(PointEditor, _self.PointEditor) && EqualityComparer<GizmoControls_PMowNqlyb2EOqx86J6jNFN>.Default.Equals(Gizmo, _self.Gizmo) && EqualityComparer<LeftDoubleClickNode>.Default.Equals(LeftDoubleClick, _self.LeftDoubleClick)) return _self;
                // The copy constructor copies all five fields, and the lines below then overwrite
                // each one with this frame's values.
                _self = new Controls(this);
                _self.Mouse = Mouse;
                _self.PositionInput = positionInput;
                _self.PointEditor = PointEditor;
                _self.Gizmo = Gizmo;
                _self.LeftDoubleClick = LeftDoubleClick;
            } else
            {
                // Mutable contexts update in place, and _self is still this when it is returned.
                this.Mouse = Mouse;
                this.PositionInput = positionInput;
                this.PointEditor = PointEditor;
                this.Gizmo = Gizmo;
                this.LeftDoubleClick = LeftDoubleClick;
            }
            return _self;
        }

        public Controls __Create__(VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException before building children if the stack is
            // nearly exhausted, which stops deep chains of nested creation from overflowing the
            // stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var __ = this;
            {
                __.PositionInput = null;
                // All four sub-contexts share the same first argument and differ in the second id
                // and the numeric argument, which gives each child a distinct context.
                __.Mouse = _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t.Create(Node_Context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "AyKRAxVS7raCgFiwUmhKyp", 165085u));
                __.Gizmo = GizmoControls_PMowNqlyb2EOqx86J6jNFN.Create(Node_Context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "NZeDbtW8CEfXdDgkbYHHYc", 165097u));
                __.PointEditor = PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ.Create(Node_Context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "J7ii7ifw8OtRRU25hwSuIS", 165102u));
                __.LeftDoubleClick = LeftDoubleClickNode.Create(Node_Context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "G1HdKSq2JKsWK5qNhkKcTC", 165107u));
            }
            return __;
        }

        public Controls __CreateDefault__()
        {
            var _ = VL.Core.NodeContext.Default;
            var __ = this;
            {
                // The position spread stays null until the first Update commits one.
                __.PositionInput = null;
                __.Mouse = _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t.CreateDefault();
                __.PointEditor = PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ.CreateDefault();
                __.Gizmo = GizmoControls_PMowNqlyb2EOqx86J6jNFN.CreateDefault();
                __.LeftDoubleClick = LeftDoubleClickNode.CreateDefault();
            }
            return __;
        }

        /// <summary>
        /// Disposes only the four child nodes. PositionInput is a collection of vectors and is not
        /// passed on.
        /// </summary>
        public void Dispose()
        {
            __GetContext__();
            VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(Mouse);
            VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(PointEditor);
            VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(Gizmo);
            VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(LeftDoubleClick);
        }

        /// <summary>
        /// Makes this object's service registry current for the duration of Dispose when none is
        /// current, and restores it when the using block ends.
        /// </summary>
        void IDisposable.Dispose()
        {
            using (__GetServiceRegistry__().MakeCurrentIfNone())
            {
                Dispose();
            }
        }

        /// <summary>
        /// Leaves every field at its default, so one of the factory initialisers must run before
        /// Update.
        /// </summary>
        public Controls()
        {
        }

        public Controls(VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// Used by the immutable paths to start a new instance from the current field values and
        /// base state.
        /// </summary>
        public Controls(Controls other) : base(other)
        {
            Mouse = other.Mouse;
            PositionInput = other.PositionInput;
            PointEditor = other.PointEditor;
            Gizmo = other.Gizmo;
            LeftDoubleClick = other.LeftDoubleClick;
        }

        /// <summary>
        /// For each field, takes the entry under its key in values if present, otherwise the
        /// current field value, then passes all five to __WITH__. The position key is a pin-group
        /// key, while the child keys use the same ids as the sub-contexts in __Create__.
        /// </summary>
        protected override VL.Core.IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            var mouse = VL.AppServices.CompilationHelper.GetValueOrExisting<_VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t>(values, "__p_AyKRAxVS7raCgFiwUmhKyp", ref Mouse);
            var positionInput = VL.AppServices.CompilationHelper.GetValueOrExisting<VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2>>(values, "__pin_group_Input_In_Hd1UPzGvarrOXQEfU1LgHJ", ref PositionInput);
            var pointEditor = VL.AppServices.CompilationHelper.GetValueOrExisting<PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ>(values, "__p_J7ii7ifw8OtRRU25hwSuIS", ref PointEditor);
            var gizmo = VL.AppServices.CompilationHelper.GetValueOrExisting<GizmoControls_PMowNqlyb2EOqx86J6jNFN>(values, "__p_NZeDbtW8CEfXdDgkbYHHYc", ref Gizmo);
            var leftDoubleClick = VL.AppServices.CompilationHelper.GetValueOrExisting<LeftDoubleClickNode>(values, "__p_G1HdKSq2JKsWK5qNhkKcTC", ref LeftDoubleClick);
            return __WITH__(mouse, positionInput, pointEditor, gizmo, leftDoubleClick);
        }

        /// <summary>
        /// Applies the same rule as the end of Update. In an immutable context it returns this when
        /// all five arguments equal the fields and a modified copy otherwise; in a mutable context
        /// it assigns the fields in place.
        /// </summary>
        internal Controls __WITH__(_VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t Mouse,
                                   VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2> PositionInput,
                                   PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ PointEditor,
                                   GizmoControls_PMowNqlyb2EOqx86J6jNFN Gizmo,
                                   LeftDoubleClickNode LeftDoubleClick)
        {
            var _self = this;
            if (__GetContext__().IsImmutable)
            {
                if (EqualityComparer<_VL_Skia_.Graphics.Skia.IO.Mouse.MouseState_BNOhaxXysw1MZBzyJMI18t>.Default.Equals(Mouse, this.Mouse) && EqualityComparer<VL.Lib.Collections.Spread<Stride.Core.Mathematics.Vector2>>.Default.Equals(PositionInput, this.PositionInput) && EqualityComparer<PointEditorControls_FTHMjy8fl7lL8E7QjckeGJ>.Default.Equals(PointEditor, this.PointEditor) && EqualityComparer<GizmoControls_PMowNqlyb2EOqx86J6jNFN>.Default.Equals(Gizmo, this.Gizmo) && EqualityComparer<LeftDoubleClickNode>.Default.Equals(LeftDoubleClick, this.LeftDoubleClick)) return _self;
                _self = new Controls(this);
                _self.Mouse = Mouse;
                _self.PositionInput = PositionInput;
                _self.PointEditor = PointEditor;
                _self.Gizmo = Gizmo;
                _self.LeftDoubleClick = LeftDoubleClick;
            } else
            {
                this.Mouse = Mouse;
                this.PositionInput = PositionInput;
                this.PointEditor = PointEditor;
                this.Gizmo = Gizmo;
                this.LeftDoubleClick = LeftDoubleClick;
            }
            return _self;
        }
    }
}
