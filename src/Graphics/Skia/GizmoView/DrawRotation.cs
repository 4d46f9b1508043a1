/*
 * Builds a drawable layer from a stroked circle outline, moved by a caller-supplied matrix, for
 * showing a rotation gizmo. Update restores a DrawRotationState from InnerState and feeds the
 * stroke paint into the circle layer and the circle layer into the transform layer. It then stores
 * the updated sub-nodes back. In an immutable context, a changed sub-node or state yields copies
 * of the state and the node instead of mutated originals. The static fields set the stroke and
 * placement for every instance.
 */
using System;
using System.Collections.Generic;
using _VL_Skia_.Graphics.Skia;
using _VL_Skia_.Graphics.Skia.Layers;
using _VL_Skia_.Graphics.Skia.Paint;
using _VL_Skia_.Graphics.Skia.Transform;
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.AppServices;
using VL.Core;
using VL.Lib.Mathematics;
using VL.Skia;

namespace _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView
{
    [Serializable]
    public sealed class DrawRotation : PatchedObject, IDisposable
    {
        /// <summary>
        /// Holds a DrawRotationState, typed as object. It stays null until the first Update with
        /// Enabled_In true.
        /// </summary>
        public object InnerState;

        /// <summary>
        /// The static fields below are shared by all instances, so assigning one changes the
        /// drawing of every DrawRotation.
        /// </summary>
        public static float StrokeWidth = 0f;

        public static SKStrokeJoin StrokeJoin = SKStrokeJoin.Miter;

        public static SKStrokeCap StrokeCap = SKStrokeCap.Butt;

        public static Vector2 Position = default(Vector2);

        public static RectangleAnchor Anchor = RectangleAnchor.Center;

        public static DrawRotation Create(NodeContext Node_Context)
        {
            var node = new DrawRotation(Node_Context, PatchedObject.NewIdentity());
            return node.__Create__(Node_Context);
        }

        public static DrawRotation CreateDefault()
        {
            var node = new DrawRotation(NodeContext.Default, PatchedObject.NewIdentity());
            return node.__CreateDefault__();
        }

        /// <summary>
        /// Returns this node or, in an immutable context, a changed copy, with the drawable layer
        /// in Output_Out.
        /// </summary>
        public DrawRotation Update(
            Matrix Transformation_In,
            Color4 Color_In,
            float Is_Active_In,
            bool Enabled_In,
            out ILayer Output_Out
        ) {
            var context = __GetContext__();
            ILayer output;
            // Restore can yield null, which the next branch handles by building fresh sub-nodes.
            var state = CompilationHelper.Restore<DrawRotationState>(InnerState, context);
            if (Enabled_In)
            {
                // Sub-nodes are built only on the first enabled call. Later calls reuse them, and
                // a disabled call leaves them as they are.
                if (state == null)
                {
                    state = new DrawRotationState();
                    state.CircleLayer = Circle_PkBNwasMVJjOdYsVSPoZ1g.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "TxKNgSaGddLFkDzFtR6iCV", 163603u));
                    state.StrokePaint = Stroke_ApdGyamrLDXOTiJpdyhyN9.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "DbtJccU5raiXTe9dwGMVJb", 163610u));
                    state.TransformLayer = Transform_FwX2Jt8yhtVOKxyXSTS8pk.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "QgsRpACD0J2Ik9s3VgxAX0", 163619u));
                }
                var strokeWidth = StrokeWidth;
                // Derives the stroke color from Color_In and Is_Active_In, so the active state
                // changes the outline's look.
                _Operations_.Highlight(Color_In, Is_Active_In, out Color4 colorHighlighted);
                var strokePaint = SkiaPaint_R.CreateDefault();
                var stroke = state.StrokePaint.Update(strokePaint, colorHighlighted, strokeWidth, StrokeJoin, StrokeCap, 0f, out SkiaPaint_R strokePaint_Out);
                // The circle uses the paint produced above, and its layer then feeds the
                // transform. Each step needs the previous step's output, so the order is fixed.
                var perimeter = state.CircleLayer.Update(Position, 0.5f, Anchor, strokePaint_Out, true, out ILayer perimeter_Out);
                var transform = state.TransformLayer.Update(perimeter_Out, Transformation_In, out ILayer Output_Out02);
                output = Output_Out02;

                // In an immutable context, the state is copied only when a sub-node returned a
                // different instance. With no change, state keeps its identity, and the check
                // further down can return this unchanged.
                if (__GetContext__().IsImmutable)
                {
                    if (!(EqualityComparer<Stroke_ApdGyamrLDXOTiJpdyhyN9>.Default.Equals(stroke, state.StrokePaint)
                        && EqualityComparer<Circle_PkBNwasMVJjOdYsVSPoZ1g>.Default.Equals(perimeter, state.CircleLayer)
                        && EqualityComparer<Transform_FwX2Jt8yhtVOKxyXSTS8pk>.Default.Equals(transform, state.TransformLayer)))
                    {
                        state = new DrawRotationState(state);
                        state.StrokePaint = stroke;
                        state.CircleLayer = perimeter;
                        state.TransformLayer = transform;
                    }
                }
                else
                {
                    state.StrokePaint = stroke;
                    state.CircleLayer = perimeter;
                    state.TransformLayer = transform;
                }
            }
            else
            {
                // A disabled node outputs a default layer but keeps its stored state, so
                // re-enabling reuses the existing sub-nodes.
                output = _VL_Skia_.Graphics.Skia.Layer._Operations_.CreateDefault();
            }

            Output_Out = output;
            var result = this;
            // Applies the same copy-on-change rule at node level: a new DrawRotation only when the
            // state object differs from the stored one.
            if (__GetContext__().IsImmutable)
            {
                if (!EqualityComparer<object>.Default.Equals(state, InnerState))
                {
                    result = new DrawRotation(this);
                    result.InnerState = state;
                }
            }
            else
            {
                InnerState = state;
            }
            return result;
        }

        public DrawRotation __Create__(NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return this;
        }

        public DrawRotation __CreateDefault__()
        {
            return this;
        }

        /// <summary>
        /// Disposes the disposable fields held in InnerState, which covers the three sub-nodes.
        /// </summary>
        public void Dispose()
        {
            CompilationHelper.ShieldedDisposeForManagedFields(InnerState);
        }

        /// <summary>
        /// Makes this node's service registry current when none is, for the duration of disposal.
        /// </summary>
        void IDisposable.Dispose()
        {
            using (var subscription = __GetServiceRegistry__().MakeCurrentIfNone())
            {
                Dispose();
            }
        }

        public DrawRotation()
        {
        }

        public DrawRotation(NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// Shallow copy: the new node shares the same state object until an Update or __WITH__
        /// replaces it.
        /// </summary>
        public DrawRotation(DrawRotation other) : base((PatchedObject)other)
        {
            InnerState = other.InnerState;
        }

        protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            // Uses the value stored under that key in values, falling back to the current
            // InnerState.
            return __WITH__(CompilationHelper.GetValueOrExisting<object>(values, "__if_OvvUQsjuDctOXuWsgOxww7", ref InnerState));
        }

        /// <summary>
        /// Sets the state with the same copy-on-change rule as Update.
        /// </summary>
        internal DrawRotation __WITH__(object innerState)
        {
            var result = this;
            if (__GetContext__().IsImmutable)
            {
                if (!EqualityComparer<object>.Default.Equals(innerState, InnerState))
                {
                    result = new DrawRotation(this);
                    result.InnerState = innerState;
                }
            }
            else
            {
                InnerState = innerState;
            }
            return result;
        }

        /// <summary>
        /// Bundles the three sub-nodes so the node can swap or copy them as one object.
        /// </summary>
        [Serializable]
        private sealed class DrawRotationState : IDisposable
        {
            public Circle_PkBNwasMVJjOdYsVSPoZ1g CircleLayer;

            public Stroke_ApdGyamrLDXOTiJpdyhyN9 StrokePaint;

            public Transform_FwX2Jt8yhtVOKxyXSTS8pk TransformLayer;

            public DrawRotationState()
            {
            }

            /// <summary>
            /// Copies references only, so both states point at the same sub-nodes until fields are
            /// reassigned.
            /// </summary>
            public DrawRotationState(DrawRotationState other)
            {
                CircleLayer = other.CircleLayer;
                StrokePaint = other.StrokePaint;
                TransformLayer = other.TransformLayer;
            }

            /// <summary>
            /// Disposes each sub-node separately, so a null or non-disposable field is passed to
            /// the helper on its own.
            /// </summary>
            void IDisposable.Dispose()
            {
                CompilationHelper.ShieldedDisposeForManagedFields((object)CircleLayer);
                CompilationHelper.ShieldedDisposeForManagedFields((object)StrokePaint);
                CompilationHelper.ShieldedDisposeForManagedFields((object)TransformLayer);
            }
        }
    }
}
