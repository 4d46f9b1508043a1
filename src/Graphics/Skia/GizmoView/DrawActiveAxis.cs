/*
 * Builds a Skia layer that draws one line per pair of start and end points, colors each line from
 * an input sequence, and marks it active when its active-axis value exceeds a threshold; the lines
 * are then grouped and translated to a given position. Create fills the two point spreads from
 * four static points. Update walks the points, colors and active-axis values in lockstep, keeping
 * one line node and one stroke node per index in a lifetime manager inside a LayerState held in
 * CachedState. Every state change follows one pattern: in an immutable context a changed value
 * yields a fresh copy of its owner and an unchanged one returns the original; in a mutable context
 * fields are overwritten in place. Dispose releases CachedState, which in turn releases the group,
 * transform and per-line nodes.
 */
using System;
using System.Collections.Generic;
using Stride.Core.Mathematics;
using VL.Lib.Collections;

namespace _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView
{
    #pragma warning disable 0109
    /// <summary>
    /// Node object whose instance fields are the two point spreads, their built inputs and the
    /// cached drawing state. Callers must keep the instance returned by Create and Update, since in
    /// an immutable context that may be a new copy rather than this one.
    /// </summary>
    [System.Serializable]
    [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163477u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "DOfNrwzSEmeQToNLt0g9y0", Name = "DrawActiveAxis")]
    [VL.Core.CompilerServices.NameAttribute("DrawActiveAxis")]
    [VL.Core.CompilerServices.SmellAttribute((global::VL.Core.SymbolSmell)8)]
    public sealed class DrawActiveAxis : VL.Core.PatchedObject, IDisposable
    {
        /// <summary>
        /// Disposes the cached drawing state through the shielded helper, so the group, transform
        /// and per-line nodes it owns are released; the empty try leaves the finally as the only
        /// work.
        /// </summary>
        public void Dispose()
        {
            var context = __GetContext__();
            try
            {
            }
            finally
            {
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(CachedState);
            }
        }
            
        /// <summary>
        /// Explicit interface path: makes this object's service registry current when none is, runs
        /// the public Dispose, then restores the previous context even if disposal throws.
        /// </summary>
        void IDisposable.Dispose()
        {
            var restoreContext = __GetServiceRegistry__().MakeCurrentIfNone();
            try
            {
                Dispose();
            }
            finally
            {
                restoreContext.Dispose();
            }
        }
        
        /// <summary>
        /// Leaves every field at its default; Create or CreateDefault fill them.
        /// </summary>
        public DrawActiveAxis()
        {
        }
        
        /// <summary>
        /// Used by Create and CreateDefault with a fresh identity from NewIdentity.
        /// </summary>
        public DrawActiveAxis(VL.Core.NodeContext context, uint identity)
            : base(context, identity)
        {
        }
        
        /// <summary>
        /// Shallow copy: the new instance shares the same spreads and the same CachedState object,
        /// which is why the copy-on-write paths assign replacements to the copy instead of mutating
        /// shared state.
        /// </summary>
        public DrawActiveAxis(DrawActiveAxis other)
            : base(other)
        {
            StartPoints = other.StartPoints;
            EndPoints = other.EndPoints;
            CachedState = other.CachedState;
            StartPointsInput = other.StartPointsInput;
            EndPointsInput = other.EndPointsInput;
        }

        /// <summary>
        /// Applies a keyed set of field values. Each slot key that is absent from the dictionary
        /// keeps the current field value, and the collected values are applied through __WITH__.
        /// </summary>
        protected override VL.Core.IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            return @__WITH__(VL.AppServices.CompilationHelper.GetValueOrExisting<Spread<Vector2>>(values, "__slot_TwNH8GiJsAAQVCLWwOnm7H", ref StartPoints), VL.AppServices.CompilationHelper.GetValueOrExisting<Spread<Vector2>>(values, "__slot_FNQorKGVDMZPeSFaeZIqdz", ref EndPoints), VL.AppServices.CompilationHelper.GetValueOrExisting<object>(values, "__if_ILFBH8ORrGJLSMsKx3UjCL", ref CachedState), VL.AppServices.CompilationHelper.GetValueOrExisting<Spread<Vector2>>(values, "__pin_group_Input_In_RQPlD6QEq4tNctAcQeTBFy", ref StartPointsInput), VL.AppServices.CompilationHelper.GetValueOrExisting<Spread<Vector2>>(values, "__pin_group_Input_In_UQpB71lQ1UzOpQnJ3HDQSm", ref EndPointsInput));
        }

        /// <summary>
        /// Returns this or a copy carrying the five given values. Equality uses the default
        /// comparers, so for the spreads and the object-typed state it is whatever equality those
        /// types define.
        /// </summary>
        internal DrawActiveAxis @__WITH__(Spread<Vector2> startPoints, Spread<Vector2> endPoints, object cachedState, Spread<Vector2> startPointsInput, Spread<Vector2> endPointsInput)
        {
            var result = this;
            if (__GetContext__().IsImmutable)
            {
                // When nothing changed, the original instance is returned, so an unchanged state
                // keeps its identity.
                if (System.Collections.Generic.EqualityComparer<Spread<Vector2>>.Default.Equals(startPoints, this.StartPoints) && System.Collections.Generic.EqualityComparer<Spread<Vector2>>.Default.Equals(endPoints, this.EndPoints) && System.Collections.Generic.EqualityComparer<object>.Default.Equals(cachedState, this.CachedState) && System.Collections.Generic.EqualityComparer<Spread<Vector2>>.Default.Equals(startPointsInput, this.StartPointsInput) && System.Collections.Generic.EqualityComparer<Spread<Vector2>>.Default.Equals(endPointsInput, this.EndPointsInput))
                    return result;
                result = new DrawActiveAxis(this);
                result.StartPoints = startPoints;
                result.EndPoints = endPoints;
                result.CachedState = cachedState;
                result.StartPointsInput = startPointsInput;
                result.EndPointsInput = endPointsInput;
                return result;
            }
            else
            {
                // Mutable context: overwrite in place and return the same instance.
                this.StartPoints = startPoints;
                this.EndPoints = endPoints;
                this.CachedState = cachedState;
                this.StartPointsInput = startPointsInput;
                this.EndPointsInput = endPointsInput;
                return result;
            }
		}

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="Node_Context"></param>
        /// <returns></returns>
        [VL.Core.CompilerServices.CreateNewAttribute()]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "IA4dfkHajFiLbeJB2HeliQ", Name = "Create")]
        [VL.Core.CompilerServices.SmellAttribute((global::VL.Core.SymbolSmell)30)]
        [return: VL.Core.CompilerServices.PinAttribute(@"Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public static DrawActiveAxis Create([VL.Core.CompilerServices.PinAttribute(@"Node Context", VL.Model.PinVisibility.Hidden, false, VL.Model.PinGroupKind.None, 0)] VL.Core.NodeContext Node_Context)
        {
            // Allocates with a fresh identity, then lets __Create__ fill the point spreads.
            var result = new DrawActiveAxis(Node_Context, VL.Core.PatchedObject.NewIdentity());
            return result.@__Create__(Node_Context);
        }

        /// <summary>
        /// CreateDefault
        /// </summary>
        /// <returns></returns>
        [VL.Core.CompilerServices.CreateDefaultAttribute()]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [VL.Core.CompilerServices.SmellAttribute((global::VL.Core.SymbolSmell)30)]
        [return: VL.Core.CompilerServices.PinAttribute(@"Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public static DrawActiveAxis CreateDefault()
        {
            // Same as Create but with the default node context and __CreateDefault__, which leaves
            // the spreads empty instead of filling them with the four static points.
            var result = new DrawActiveAxis(VL.Core.NodeContext.Default, VL.Core.PatchedObject.NewIdentity());
            return result.@__CreateDefault__();
        }

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="Node_Context"></param>
        [VL.Core.CompilerServices.SmellAttribute((global::VL.Core.SymbolSmell)30)]
        [return: VL.Core.CompilerServices.PinAttribute(@"Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public DrawActiveAxis __Create__([VL.Core.CompilerServices.PinAttribute(@"Node Context", VL.Model.PinVisibility.Hidden, false, VL.Model.PinGroupKind.None, 0)] VL.Core.NodeContext Node_Context)
        {
            // Throws before the stack runs out, guarding against deep recursion.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The four points are read from static fields, so every instance shares them and picks
            // up whatever values they hold when it is created.
            var startPointA = StartPointA;
            var startPointB = StartPointB;
            var endPointA = EndPointA;
            var endPointB = EndPointB;
            // Builds the two-element spread [StartPointA, StartPointB], starting from no previous
            // spread; this order sets the index each start point gets in Update's loop.
            var startPointsBuilder = global::VL.Core.Utils.CollectionBuilders.GetBuilder<Vector2>((Spread<Vector2>)null, 2);
            startPointsBuilder.Add(startPointA);
            startPointsBuilder.Add(startPointB);
            var startPointsInput = startPointsBuilder.Commit();
            Spread<Vector2> startPoints;
	        // The committed spread is kept as StartPointsInput and passed through Cons to give
	        // StartPoints, which is the spread Update iterates.
	        _VL_Collections_.Collections.Spread._Operations_.Cons<Vector2>(startPointsInput, out startPoints);
            // End points are built the same way, so index 0 pairs StartPointA with EndPointA and
            // index 1 pairs StartPointB with EndPointB.
            var endPointsBuilder = global::VL.Core.Utils.CollectionBuilders.GetBuilder<Vector2>((Spread<Vector2>)null, 2);
            endPointsBuilder.Add(endPointA);
            endPointsBuilder.Add(endPointB);
            var endPointsInput = endPointsBuilder.Commit();
            Spread<Vector2> endPoints;
	        _VL_Collections_.Collections.Spread._Operations_.Cons<Vector2>(endPointsInput, out endPoints);
            // __Create__ writes into this instance directly, without the immutable copy check used
            // elsewhere.
            var result = this;
            result.StartPoints = startPoints;
            result.EndPoints = endPoints;
            result.StartPointsInput = startPointsInput;
            result.EndPointsInput = endPointsInput;
            return result;
        }

        /// <summary>
        /// CreateDefault
        /// </summary>
        [VL.Core.CompilerServices.SmellAttribute((global::VL.Core.SymbolSmell)30)]
        [return: VL.Core.CompilerServices.PinAttribute(@"Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public DrawActiveAxis __CreateDefault__()
        {
            var __Node_Context = global::VL.Core.NodeContext.Default;
            var result = this;
            // Empty spreads make Update's loop run zero times, so an enabled default instance
            // outputs an empty, translated group.
            result.StartPoints = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Vector2>();
            result.EndPoints = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Vector2>();
            result.StartPointsInput = default;
            result.EndPointsInput = default;
            return result;
        }

        /// <summary>
        /// Update
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "OPcDylmlqMaMHNSUKYc7Gf", Name = "Update")]
        [VL.Core.CompilerServices.SmellAttribute((global::VL.Core.SymbolSmell)30)]
        [return: VL.Core.CompilerServices.PinAttribute(@"State Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public DrawActiveAxis Update([VL.Core.CompilerServices.PinAttribute(@"Position", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] Vector2 Position_In, [VL.Core.CompilerServices.PinAttribute(@"Colors", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] IEnumerable<Color4> Colors_In, [VL.Core.CompilerServices.PinAttribute(@"Active Axis", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] IEnumerable<float> Active_Axis_In, [VL.AppServices.CompilerServices.SerializedDefaultValue(@"True", false)] [VL.Core.CompilerServices.PinAttribute(@"Enabled", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] bool Enabled_In, [VL.Core.CompilerServices.PinAttribute(@"Output", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] out global::VL.Skia.ILayer Output_Out)
        {
            // The point spreads are read once up front and Update never changes them, so the line
            // count is bounded by their length.
            var context = this.__GetContext__();
            var startPoints = this.StartPoints;
            var endPoints = this.EndPoints;
            
            // Recovers the LayerState from CachedState, or null when there is none yet, as on the
            // first enabled call.
            var restore = VL.AppServices.CompilationHelper.Restore<DrawActiveAxis.LayerState>(CachedState, context);
            global::VL.Skia.ILayer output;
            if (Enabled_In)
            {
                // First enabled call: create the state with an empty layer spread plus one group
                // node and one transform node, each under its own sub-context. Both nodes are
                // reused on every later call.
                if (restore is null)
                {
                    restore = new DrawActiveAxis.LayerState()
                    {
                        LayerBuffer = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<VL.Skia.ILayer>()
                    };
                    var newGroup = global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "I5GfbTu7ZX4HFsSEgHNcrx", 163535u));
                    restore.LayerGroup = newGroup;
                    var newTransform = global::_VL_Skia_.Graphics.Skia.Transform.Transform_FwX2Jt8yhtVOKxyXSTS8pk.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "T60qVHpbse3BHCYnKGEBX5", 163540u));
                    restore.LayerTransform = newTransform;
                }
                // The four inputs are walked in lockstep, and the loop stops at the first one that
                // runs out. For example, with two point pairs, three colors and one active-axis
                // value, only one line is drawn.
                var startEnumerator = VL.Core.CompilerServices.CollectionExtensions.AsSpan<Vector2>(startPoints).GetEnumerator();
                var endEnumerator = VL.Core.CompilerServices.CollectionExtensions.AsSpan<Vector2>(endPoints).GetEnumerator();
                var colorEnumerator = Colors_In.GetEnumerator();
                var activeAxisEnumerator = Active_Axis_In.GetEnumerator();
                // Per-line states live in the lifetime manager carried over from the last call; on
                // the first call a new, empty one is made.
                var loopLifetime = restore.LoopLifetime ?? new VL.AppServices.CompilerServices.Intrinsics.ImmutableLifetimeManager((VL.Lib.Collections.Spread<object>)null);
                var iterator = loopLifetime.GetIterator(context);
                // The previous call's layer spread is passed to the builder. The comparison
                // further down treats an equal result as unchanged state.
                var layerBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<VL.Skia.ILayer>(restore.LayerBuffer, 16);
                Spread<VL.Skia.ILayer> layers;
                try
                {
                    while (startEnumerator.MoveNext() && endEnumerator.MoveNext() && colorEnumerator.MoveNext() && activeAxisEnumerator.MoveNext())
                    {
                        var start = startEnumerator.Current;
                        var end = endEnumerator.Current;
                        var color = colorEnumerator.Current;
                        var activeAxis = activeAxisEnumerator.Current;
                        // Takes the state kept for this index from an earlier call. If there is
                        // none, a new line node and stroke node are created and added, so the Nth
                        // line keeps the same nodes across calls as long as it stays at index N.
                        if (!iterator.MoveNext<DrawActiveAxis.LineStrokeState>(out var lineState))
                        {
                            lineState = new DrawActiveAxis.LineStrokeState();
                            iterator.Add(lineState);
                            var newLine = global::_VL_Skia_.Graphics.Skia.Layers.Line_C.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "CStspEZLPxxPOkHJSwedLY", 163515u));
                            lineState.Line = newLine;
                            var newStroke = global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9.Create(context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "LiYqZq3FKMCUjlQPO6JSe8", 163525u));
                            lineState.StrokePaint = newStroke;
                        }
                        // Stroke settings come from static fields shared by every instance; only
                        // the color varies per line, and the miter value is fixed at 0.
                        var threshold = ActiveThreshold;
                        var strokeWidth = StrokeWidth;
                        var paint = global::_VL_Skia_.Graphics.Skia.SkiaPaint_R.CreateDefault();
                        var join = StrokeJoin;
                        var cap = StrokeCap;
                        var miter = 0f;
                        // The stroke node turns a default paint into a stroked paint in this
                        // line's color, and that paint is handed to the line node.
                        var strokeNode = lineState.StrokePaint.Update(paint, color, strokeWidth, join, cap, miter, out var strokedPaint);
	                    // A line is active only when its value is strictly greater than
	                    // ActiveThreshold. With 0.5, a value of 0.7 gives true and 0.5 itself
	                    // gives false; the flag goes to the line node along with the endpoints.
	                    global::_CoreLibBasics_.Primitive.Float32._Operations_.OperatorGreater(activeAxis, threshold, out var isActive);
                        var lineNode = lineState.Line.Update(start, end, strokedPaint, isActive, out var lineLayer);
                        // Copy-on-write for the per-line state: reuse it when both nodes came back
                        // equal, otherwise put them in a fresh copy so that earlier snapshots keep
                        // the old nodes.
                        if (__GetContext__().IsImmutable)
                        {
                            DrawActiveAxis.LineStrokeState newLineState;
                            if (System.Collections.Generic.EqualityComparer<global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9>.Default.Equals(strokeNode, lineState.StrokePaint) && System.Collections.Generic.EqualityComparer<global::_VL_Skia_.Graphics.Skia.Layers.Line_C>.Default.Equals(lineNode, lineState.Line))
                                newLineState = lineState;
                            else
                            {
                                newLineState = new DrawActiveAxis.LineStrokeState(lineState);
                                newLineState.StrokePaint = strokeNode;
                                newLineState.Line = lineNode;
                            }
                            lineState = newLineState;
                        }
                        else
                        {
                            lineState.StrokePaint = strokeNode;
                            lineState.Line = lineNode;
                        }
                        // Writes the possibly replaced state back to this index before its layer
                        // is collected.
                        iterator.Update(lineState);
                        layerBuilder.Add(lineLayer);
                    }
                }
                finally
                {
                    // The finally commits the lifetime manager and the layer spread even if a node
                    // update throws partway through the loop.
                    colorEnumerator.Dispose();
                    activeAxisEnumerator.Dispose();
                    loopLifetime = iterator.Commit();
                    layers = layerBuilder.Commit();
                }
                // All collected line layers are combined into one group layer, which the transform
                // node then moves.
                var groupNode = restore.LayerGroup.Update(layers, false, true, out var groupLayer);
	            // The translation is the default matrix translated by Position, so the whole group
	            // is offset by it: a Position of (10, 20) moves every line by 10 in x and 20 in y.
	            global::_CoreLibBasics_._2D.Transform._Operations_.Translate(global::_CoreLibBasics_._3D.Matrix._Operations_.CreateDefault(), Position_In, out var translation);
                var transformNode = restore.LayerTransform.Update(groupLayer, translation, out var transformedLayer);
                output = transformedLayer;

                // Copy-on-write for the layer state: reuse it only if the lifetime manager, the
                // layer spread, the group and the transform all compare equal to the stored ones.
                if (context.IsImmutable)
                {
                    DrawActiveAxis.LayerState newRestore;
                    if (System.Collections.Generic.EqualityComparer<VL.AppServices.CompilerServices.Intrinsics.ImmutableLifetimeManager>.Default.Equals(loopLifetime, restore.LoopLifetime) && System.Collections.Generic.EqualityComparer<global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer>>.Default.Equals(layers, restore.LayerBuffer) && System.Collections.Generic.EqualityComparer<global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g>.Default.Equals(groupNode, restore.LayerGroup) && System.Collections.Generic.EqualityComparer<global::_VL_Skia_.Graphics.Skia.Transform.Transform_FwX2Jt8yhtVOKxyXSTS8pk>.Default.Equals(transformNode, restore.LayerTransform))
                        newRestore = restore;
                    else
                    {
                        newRestore = new DrawActiveAxis.LayerState(restore);
                        newRestore.LoopLifetime = loopLifetime;
                        newRestore.LayerBuffer = layers;
                        newRestore.LayerGroup = groupNode;
                        newRestore.LayerTransform = transformNode;
                    }
                    restore = newRestore;
                }
                else
                {
                    restore.LoopLifetime = loopLifetime;
                    restore.LayerBuffer = layers;
                    restore.LayerGroup = groupNode;
                    restore.LayerTransform = transformNode;
                }
	        }
            else
            {
                // Disabled: output a default layer and leave the restored state untouched, so the
                // nodes kept for each line remain and are used again once Enabled turns true. If
                // no state existed yet, restore stays null.
                output = global::_VL_Skia_.Graphics.Skia.Layer._Operations_.CreateDefault();
            }
	        Output_Out = output;
            var result = this;
            // Stores the resulting state in CachedState. In an immutable context a different state
            // yields a new instance of this object; otherwise the field is overwritten in place.
            if (__GetContext__().IsImmutable)
            {
                if (System.Collections.Generic.EqualityComparer<object>.Default.Equals(restore, CachedState))
                    result = this;
                else
                {
                    result = new DrawActiveAxis(this);
                    result.CachedState = restore;
                }
            }
            else
            {
                CachedState = restore;
            }
            return result;
        }

        /// <summary>
        /// The four static point slots all deserialize from the text "0, 0". Create copies their
        /// current values, so changing them affects only instances created afterwards.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163491u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "Djhba2vR0PnL6iaGJdBO6u", Name = "__slot_Djhba2vR0PnL6iaGJdBO6u")]
        public static global::Stride.Core.Mathematics.Vector2 StartPointB = VL.AppServices.CompilationHelper.Deserialize<global::Stride.Core.Mathematics.Vector2>(@"0, 0", false,
		@"H6rm2cLj0UALqDyqHSchls", @"Djhba2vR0PnL6iaGJdBO6u");

        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163489u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "L3j2LTT1B7QLSHVuiSoFec", Name = "__slot_L3j2LTT1B7QLSHVuiSoFec")]
        public static global::Stride.Core.Mathematics.Vector2 StartPointA = VL.AppServices.CompilationHelper.Deserialize<global::Stride.Core.Mathematics.Vector2>(@"0, 0", false,
		@"H6rm2cLj0UALqDyqHSchls", @"L3j2LTT1B7QLSHVuiSoFec");

        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163490u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "AGtA9oOnJ62NyVNf0To1a1", Name = "__slot_AGtA9oOnJ62NyVNf0To1a1")]
        public static global::Stride.Core.Mathematics.Vector2 EndPointA = VL.AppServices.CompilationHelper.Deserialize<global::Stride.Core.Mathematics.Vector2>(@"0, 0", false,
		@"H6rm2cLj0UALqDyqHSchls", @"AGtA9oOnJ62NyVNf0To1a1");

        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163492u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "NuPEX60QNoiPjRML8J6hrc", Name = "__slot_NuPEX60QNoiPjRML8J6hrc")]
        public static global::Stride.Core.Mathematics.Vector2 EndPointB = VL.AppServices.CompilationHelper.Deserialize<global::Stride.Core.Mathematics.Vector2>(@"0, 0", false,
		@"H6rm2cLj0UALqDyqHSchls", @"NuPEX60QNoiPjRML8J6hrc");

        /// <summary>
        /// Spread built from StartPointA and StartPointB before Cons, kept alongside StartPoints
        /// and compared in __WITH__.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated = true)]
        public VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector2> StartPointsInput;

        /// <summary>
        /// Holds the LayerState once Update has run while enabled, otherwise null; it is typed as
        /// object and cast back in Update. Dispose releases it.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(IsManaged = true, IsAutoGenerated = true)]
        public object CachedState;

        /// <summary>
        /// Update treats a line as active when its value is strictly above this.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163533u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "DpUwgxSougWMPIw2Xri8kW", Name = "__slot_DpUwgxSougWMPIw2Xri8kW")]
        public static float ActiveThreshold = 0.5f;

        /// <summary>
        /// Stroke width handed to every line's stroke node; being static, it is shared by all
        /// instances.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163534u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "JEOu1mHS2xtPyolg6kixoV", Name = "__slot_JEOu1mHS2xtPyolg6kixoV")]
        public static float StrokeWidth = 0f;

        /// <summary>
        /// Cap and Join deserialize from the names Butt and Miter and are passed unchanged to every
        /// stroke.
        /// </summary>
        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163530u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "KSPWM42iO82M3mr6SpXDFM", Name = "Cap", IsAutoGenerated = true)]
        public static global::SkiaSharp.SKStrokeCap StrokeCap = VL.AppServices.CompilationHelper.Deserialize<global::SkiaSharp.SKStrokeCap>(@"Butt", false,
		@"H6rm2cLj0UALqDyqHSchls", @"KSPWM42iO82M3mr6SpXDFM");

        [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163529u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "HtiWMw0LXMbPeo0auoThkR", Name = "Join", IsAutoGenerated = true)]
        public static global::SkiaSharp.SKStrokeJoin StrokeJoin = VL.AppServices.CompilationHelper.Deserialize<global::SkiaSharp.SKStrokeJoin>(@"Miter", false,
		@"H6rm2cLj0UALqDyqHSchls", @"HtiWMw0LXMbPeo0auoThkR");

		/// <summary>
		/// End-point counterpart of StartPointsInput.
		/// </summary>
		[VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated = true)]
		public VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector2> EndPointsInput;

		/// <summary>
		/// Start points iterated by Update; its length and that of EndPoints bound how many lines
		/// are drawn.
		/// </summary>
		[VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163495u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "TwNH8GiJsAAQVCLWwOnm7H", Name = "__slot_TwNH8GiJsAAQVCLWwOnm7H")]
		public VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector2> StartPoints;

		[VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163496u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "FNQorKGVDMZPeSFaeZIqdz", Name = "__slot_FNQorKGVDMZPeSFaeZIqdz")]
		public VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Vector2> EndPoints;

        /// <summary>
        /// State kept across enabled Update calls: one group node, one transform node, the per-line
        /// lifetime manager and the last committed layer spread.
        /// </summary>
        [System.Serializable]
        private sealed class LayerState : IDisposable
        {
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163535u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "I5GfbTu7ZX4HFsSEgHNcrx", Name = @"Group (Spectral)", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g LayerGroup;

            [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163540u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "T60qVHpbse3BHCYnKGEBX5", Name = @"Transform", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Transform.Transform_FwX2Jt8yhtVOKxyXSTS8pk LayerTransform;

	        /// <summary>
	        /// Owns one LineStrokeState per drawn index and is replaced by the committed manager
	        /// after each loop.
	        /// </summary>
	        [VL.AppServices.CompilerServices.ElementAttribute(IsManaged = true, IsAutoGenerated = true)]
            public VL.AppServices.CompilerServices.Intrinsics.ImmutableLifetimeManager LoopLifetime;

            /// <summary>
            /// Last committed spread of line layers; it is not marked managed, so Dispose leaves it
            /// alone.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated = true)]
            public VL.Lib.Collections.Spread<global::VL.Skia.ILayer> LayerBuffer;

            public LayerState()
            {
            }

            /// <summary>
            /// Shallow copy used by Update's copy-on-write path; the copy shares the same nodes
            /// until its fields are replaced.
            /// </summary>
            public LayerState(DrawActiveAxis.LayerState other)
            {
                LayerGroup = other.LayerGroup;
                LayerTransform = other.LayerTransform;
                LoopLifetime = other.LoopLifetime;
                LayerBuffer = other.LayerBuffer;
            }

            /// <summary>
            /// Disposes the three managed members; LayerBuffer is left alone.
            /// </summary>
            void IDisposable.Dispose()
            {
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(LayerGroup);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(LayerTransform);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(LoopLifetime);
            }
        }

        /// <summary>
        /// Pair of nodes kept for one drawn index: the line layer node and the stroke node that
        /// colors it.
        /// </summary>
        [System.Serializable]
        private sealed class LineStrokeState : IDisposable
        {
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163515u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "CStspEZLPxxPOkHJSwedLY", Name = @"Line", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Layers.Line_C Line;

            [VL.AppServices.CompilerServices.ElementAttribute(TracingId = 163525u, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "LiYqZq3FKMCUjlQPO6JSe8", Name = @"Stroke", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 StrokePaint;

            public LineStrokeState()
            {
            }

            public LineStrokeState(DrawActiveAxis.LineStrokeState other)
            {
                Line = other.Line;
                StrokePaint = other.StrokePaint;
            }

            /// <summary>
            /// Disposes both nodes owned by this index.
            /// </summary>
            void IDisposable.Dispose()
            {
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(Line);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(StrokePaint);
            }
        }
    }
}
