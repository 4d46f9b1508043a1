/*
 * Builds a Skia layer for a 3D transform gizmo from a GizmoState_R snapshot on each call to
 * Update. Create or CreateDefault makes the instance and sets the Colors spread, which Update
 * later passes to the translate, scale and active-axis drawers. Update restores a CenterAxisState
 * from LayerState and creates its parts on the first enabled call. When transform handles are
 * shown, it also restores a nested TransformState kept in InnerState, which holds the rotation,
 * translate and scale drawers. Their layers are grouped into one transform layer, which is then
 * grouped with the active-axis and center layers into the output. In an immutable context, changed
 * state objects and the instance itself are copied rather than modified.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using _VL_EditingFramework_Skia_;
using _VL_EditingFramework_Skia_.Graphics.Skia;
using VL.Core;
using VL.Core.Import;
using VL.Lib.Collections;

namespace _VL_EditingFramework_Skia_.Graphics.Skia
{
    using VL.Skia;
    
    public sealed partial class GizmoView2 : VL.Core.PatchedObject, System.IDisposable
    {
        /// <summary>
        /// Entry point when a node context is available. It builds the instance with that context
        /// and a new identity, then lets __Create__ fill Colors with the opaque red and green pair.
        /// </summary>
        [VL.Core.CompilerServices.CreateNewAttribute()]
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="OUFViuf1gFMNQnu3KRCzek", Name="Create")]
        [VL.Core.CompilerServices.SmellAttribute(VL.Core.SymbolSmell.Advanced | VL.Core.SymbolSmell.Obsolete | VL.Core.SymbolSmell.Internal | VL.Core.SymbolSmell.Hidden)]
        [return: VL.Core.CompilerServices.PinAttribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public static _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView2 Create([VL.Core.CompilerServices.PinAttribute("Node Context", VL.Model.PinVisibility.Hidden, false, VL.Model.PinGroupKind.None, 0)] VL.Core.NodeContext @Node_Context)
        {
            var h = new _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView2(@Node_Context, VL.Core.PatchedObject.NewIdentity());
            // __Create__ sets fields on the instance and returns this, so the caller receives h
            // itself, already initialised.
            return h.__Create__(@Node_Context);
        }
        
        /// <summary>
        /// Parameterless variant. It uses NodeContext.Default and __CreateDefault__, which sets
        /// Colors to the default Color4 spread instead of the red and green pair, and sets the
        /// pin-group field to null.
        /// </summary>
        [VL.Core.CompilerServices.CreateDefaultAttribute()]
        [VL.AppServices.CompilerServices.ElementAttribute(Name="CreateDefault")]
        [VL.Core.CompilerServices.SmellAttribute(VL.Core.SymbolSmell.Advanced | VL.Core.SymbolSmell.Obsolete | VL.Core.SymbolSmell.Internal | VL.Core.SymbolSmell.Hidden)]
        [return: VL.Core.CompilerServices.PinAttribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public static _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView2 CreateDefault()
        {
            var h = new _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView2(VL.Core.NodeContext.Default, VL.Core.PatchedObject.NewIdentity());
            return h.__CreateDefault__();
        }
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="LTtVrpTc4pFQauQ9UTS3RK", Name="Update")]
        [VL.Core.CompilerServices.SmellAttribute(VL.Core.SymbolSmell.Advanced | VL.Core.SymbolSmell.Obsolete | VL.Core.SymbolSmell.Internal | VL.Core.SymbolSmell.Hidden)]
        [return: VL.Core.CompilerServices.PinAttribute("State Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public GizmoView2 Update([VL.Core.CompilerServices.PinAttribute("Input", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] _VL_Editors_.Editors._3D.GizmoState_R @Input_In, [VL.Core.CompilerServices.PinAttribute("Enabled", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] bool @Enabled_In, [VL.Core.CompilerServices.PinAttribute("Output", VL.Model.PinVisibility.Visible, false, VL.Model.PinGroupKind.None, 0)] out VL.Skia.ILayer @Output_Out)
        {
            // The context supplies the sub-contexts for newly created parts and the IsImmutable
            // flag that decides below whether state is mutated or copied.
            var @context = this.__GetContext__();
            var colors = @Colors;
            VL.Skia.ILayer output;
            // Restores the CenterAxisState kept in LayerState. A null result means no state exists
            // yet, and the enabled branch then creates it with all three of its parts.
            var centerAxisState = VL.AppServices.CompilationHelper.Restore<GizmoView2.CenterAxisState>(this.LayerState, @context);
            if (@Enabled_In)
            {
                if (centerAxisState == null)
                {
                    // The parts are created only when no state was restored. Each part gets its
                    // own sub-context, and later calls reuse the stored parts instead of creating
                    // new ones.
                    centerAxisState = new GizmoView2.CenterAxisState() { GroupChildren = null };
                    centerAxisState.GroupPart = _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "TwVU0RIBV0YWjjA0iq5UWP", 163758u));
                    centerAxisState.DrawCenterPart = _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawCenter_RtzoZWNmAl1LCtn8nblyqJ.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "UKWTCBTzXNxWYXvqVXi6lZ", 163765u));
                    centerAxisState.DrawActiveAxisPart = _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawActiveAxis_DOfNrwzSEmeQToNLt0g9y0.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "CXsbeDZlWJbKV3LLxygurR", 163841u));
                }
                var centerColor = CenterColor;
                // From the input, only the model, the axis vector and the showTransformHandles
                // flag are used; the other Split outputs are discarded.
                @Input_In.Split(out var model, out var axisVector, out _, out _, out _, out _, out var showTransformHandles);
                model.Split(out var translateMatrices, out var scaleMatrices, out var rotationMatrices, out var centerMatrix, out var activeAxisPosition, out _, out var translateSelected, out var scaleSelected, out var rotationSelected, out var centerSelected, out var centerVisible, out var translateActive, out var scaleActive, out var rotationActive, out _, out _, out _);
                // The axis vector becomes a float spread. axisValues is used whole for the
                // rotation slice, and without its last value for translate, scale and the active
                // axis.
                _CoreLibBasics_._3D.Vector3._Operations_.ToValues(axisVector, out var axisValues);
                // SplitLast drops the final value; 0f is the default it is given. For an axis
                // vector (0.2, 0.5, 0.9), leadingAxisValues is (0.2, 0.5).
                _VL_Collections_.Collections.Spread._Operations_.SplitLast<float>(axisValues, 0f, out var leadingAxisValues, out _);
                // Convert.ToInt32 maps false to 0 and true to 1. Each index then chooses between
                // the two entries of its option spread below: an unselected handle gets the first
                // entry, a selected one the second.
                var scaleIndex = System.Convert.ToInt32(scaleSelected);
                var translateIndex = System.Convert.ToInt32(translateSelected);
                var rotationIndex = System.Convert.ToInt32(rotationSelected);
                // InnerState is restored even when handles are hidden. It is then stored back
                // unchanged, so a TransformState survives frames where the handles are not shown.
                var transformState = VL.AppServices.CompilationHelper.Restore<GizmoView2.TransformState>(centerAxisState.InnerState, @context);
                VL.Skia.ILayer transformLayer;
                // The rotation, translate and scale drawers run only in this branch. Otherwise the
                // transform slot of the output group gets a default layer.
                if (showTransformHandles)
                {
                    if (transformState == null)
                    {
                        // Created once, on the first frame with handles shown. The value spreads
                        // start as null and are filled by the builders later in the same call.
                        transformState = new GizmoView2.TransformState() { RotationValues = null, TranslateValueOptions = null, ScaleValueOptions = null, TransformLayers = null };
                        transformState.DrawScalePart = _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawScale_LDj29TEszDGPnSHe5c5p0s.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "ADT1S2sIToVA1OCQmKB1LE", 163785u));
                        transformState.DrawTranslatePart = _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawTranslate_VW9CX4XqpTlNofFzX5deXG.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "Ud96qKvifXVNvkuqAfNQiV", 163796u));
                        transformState.DrawRotationPart = _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawRotation.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "EukUfqKv2slV9bgmE0zKt1", 163807u));
                        transformState.GroupLayerPart = _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy.Create(@context.CreateSubContext("H6rm2cLj0UALqDyqHSchls", "DLc3uc1uRYvH47nydZnLe1", 163818u));
                    }
                    var rotationColor = RotationColor;
                    var zeroValues = DefaultAxisValues;
                    
                    // Rotation uses a single matrix, the slice at index 2 of rotationMatrices,
                    // together with the value at index 2 of axisValues. With axisValues (0.2, 0.5,
                    // 0.9), rotationAxisValue is 0.9.
                    _VL_Collections_.Collections.Spread._Operations_.GetSlice<global::Stride.Core.Mathematics.Matrix>(rotationMatrices, _CoreLibBasics_._3D.Matrix._Operations_.CreateDefault(), 2, out var rotationMatrix);
                    _VL_Collections_.Collections.Spread._Operations_.GetSlice<float>(axisValues, 0f, 2, out var rotationAxisValue);
                    var rotationBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<float>(transformState.RotationValues, 2);
                    rotationBuilder.Add(0f);
                    rotationBuilder.Add(rotationAxisValue);
                    // rotationValues is (0, rotationAxisValue), so rotationValue is 0 when
                    // rotation is not selected. When it is selected, the value is the axis value,
                    // for example 0.9.
                    var rotationValues = rotationBuilder.Commit();
                    _CoreLibBasics_.Control._Operations_.Switch<float, __AdaptiveImplementations__H6rm2cLj0UALqDyqHSchls>(rotationIndex, rotationValues, out var rotationValue);
                    // Update returns the drawer part to keep. That part is compared with the
                    // stored DrawRotationPart below, instead of assuming the same object comes
                    // back.
                    var drawRotation = transformState.DrawRotationPart.Update(rotationMatrix, rotationColor, rotationValue, rotationActive, out var rotationLayer);
                    
                    // The last translate matrix is dropped, and the remaining matrices are the
                    // handle matrices passed to DrawTranslatePart.
                    _VL_Collections_.Collections.Spread._Operations_.SplitLast<global::Stride.Core.Mathematics.Matrix>(translateMatrices, _CoreLibBasics_._3D.Matrix._Operations_.CreateDefault(), out var translateHandleMatrices, out _);
                    var translateBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<VL.Lib.Collections.Spread<float>>(transformState.TranslateValueOptions, 2);
                    // Translate options are DefaultAxisValues at index 0 and leadingAxisValues at
                    // index 1. This means only a selected translate handle gets the live axis
                    // values.
                    translateBuilder.Add(zeroValues);
                    translateBuilder.Add(leadingAxisValues);
                    var translateValueOptions = translateBuilder.Commit();
                    _CoreLibBasics_.Control._Operations_.Switch<VL.Lib.Collections.Spread<float>, __AdaptiveImplementations__H6rm2cLj0UALqDyqHSchls>(translateIndex, translateValueOptions, out var translateValues);
                    var drawTranslate = transformState.DrawTranslatePart.Update(translateHandleMatrices, colors, translateValues, translateActive, out var translateLayer);
                    
                    // Scale follows the same pattern as translate: its last matrix is dropped, and
                    // the selected index switches from DefaultAxisValues to leadingAxisValues.
                    _VL_Collections_.Collections.Spread._Operations_.SplitLast<global::Stride.Core.Mathematics.Matrix>(scaleMatrices, _CoreLibBasics_._3D.Matrix._Operations_.CreateDefault(), out var scaleHandleMatrices, out _);
                    var scaleBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<VL.Lib.Collections.Spread<float>>(transformState.ScaleValueOptions, 2);
                    scaleBuilder.Add(zeroValues);
                    scaleBuilder.Add(leadingAxisValues);
                    var scaleValueOptions = scaleBuilder.Commit();
                    _CoreLibBasics_.Control._Operations_.Switch<VL.Lib.Collections.Spread<float>, __AdaptiveImplementations__H6rm2cLj0UALqDyqHSchls>(scaleIndex, scaleValueOptions, out var scaleValues);
                    var drawScale = transformState.DrawScalePart.Update(scaleHandleMatrices, colors, scaleValues, scaleActive, out var scaleLayer);
                    
                    // The order in this spread is rotation, translate, scale, and it is handed to
                    // GroupLayerPart in that order.
                    var transformLayersBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<VL.Skia.ILayer>(transformState.TransformLayers, 3);
                    transformLayersBuilder.Add(rotationLayer);
                    transformLayersBuilder.Add(translateLayer);
                    transformLayersBuilder.Add(scaleLayer);
                    var transformLayers = transformLayersBuilder.Commit();
                    // transformLayer is assigned here or in the else branch below, so it always
                    // holds a layer before the outer group is built.
                    var groupLayer = transformState.GroupLayerPart.Update(transformLayers, false, true, out transformLayer);
                    
                    // In an immutable context, the restored TransformState must not be written to.
                    // Every new spread and returned part is compared with the stored field, and a
                    // copy is made only when at least one differs, so an unchanged frame keeps the
                    // same object.
                    if (@context.IsImmutable)
                    {
                        var unchanged = EqualityComparer<VL.Lib.Collections.Spread<float>>.Default.Equals(rotationValues, transformState.RotationValues)
                            && EqualityComparer<_VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawRotation>.Default.Equals(drawRotation, transformState.DrawRotationPart)
                            && EqualityComparer<VL.Lib.Collections.Spread<VL.Lib.Collections.Spread<float>>>.Default.Equals(translateValueOptions, transformState.TranslateValueOptions)
                            && EqualityComparer<_VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawTranslate_VW9CX4XqpTlNofFzX5deXG>.Default.Equals(drawTranslate, transformState.DrawTranslatePart)
                            && EqualityComparer<VL.Lib.Collections.Spread<VL.Lib.Collections.Spread<float>>>.Default.Equals(scaleValueOptions, transformState.ScaleValueOptions)
                            && EqualityComparer<_VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawScale_LDj29TEszDGPnSHe5c5p0s>.Default.Equals(drawScale, transformState.DrawScalePart)
                            && EqualityComparer<VL.Lib.Collections.Spread<VL.Skia.ILayer>>.Default.Equals(transformLayers, transformState.TransformLayers)
                            && EqualityComparer<_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy>.Default.Equals(groupLayer, transformState.GroupLayerPart);
                        if (!unchanged)
                        {
                            // The copy constructor copies all eight fields, and the initializer
                            // then replaces every one of them with this frame's values.
                            transformState = new GizmoView2.TransformState(transformState)
                            {
                                RotationValues = rotationValues,
                                DrawRotationPart = drawRotation,
                                TranslateValueOptions = translateValueOptions,
                                DrawTranslatePart = drawTranslate,
                                ScaleValueOptions = scaleValueOptions,
                                DrawScalePart = drawScale,
                                TransformLayers = transformLayers,
                                GroupLayerPart = groupLayer
                            };
                        }
                    }
                    else
                    {
                        // In a mutable context, the restored object is overwritten in place, and
                        // centerAxisState.InnerState keeps pointing at it.
                        transformState.RotationValues = rotationValues;
                        transformState.DrawRotationPart = drawRotation;
                        transformState.TranslateValueOptions = translateValueOptions;
                        transformState.DrawTranslatePart = drawTranslate;
                        transformState.ScaleValueOptions = scaleValueOptions;
                        transformState.DrawScalePart = drawScale;
                        transformState.TransformLayers = transformLayers;
                        transformState.GroupLayerPart = groupLayer;
                    }
                }
                else
                {
                    // With hidden handles, none of the transform drawers runs and TransformState
                    // keeps its values from the last frame that showed handles.
                    transformLayer = _VL_Skia_.Graphics.Skia.Layer._Operations_.CreateDefault();
                }
                
                // The center is drawn as active only when it is visible and the transform handles
                // are shown.
                _CoreLibBasics_.Primitive.Boolean._Operations_.AND(centerVisible, showTransformHandles, out var centerActive);
                // Convert.ToSingle turns the center selection into 1f or 0f, the amount passed to
                // DrawCenterPart.
                var centerAmount = System.Convert.ToSingle(centerSelected);
                var drawCenter = centerAxisState.DrawCenterPart.Update(centerMatrix, centerColor, centerAmount, centerActive, out var centerLayer);
                // Only x and y of activeAxisPosition are kept, because the active-axis drawer
                // takes a 2D point.
                _CoreLibBasics_._3D.Vector3._Operations_.XY(activeAxisPosition, out var activeAxisPoint);
                // The active-axis drawer is always passed true as its enabled flag, along with the
                // shared Colors and the leading axis values.
                var drawActiveAxis = centerAxisState.DrawActiveAxisPart.Update(activeAxisPoint, colors, leadingAxisValues, true, out var activeAxisLayer);
                
                // The output group holds active axis, transform and center layers, in that order.
                var childrenBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<VL.Skia.ILayer>(centerAxisState.GroupChildren, 3);
                childrenBuilder.Add(activeAxisLayer);
                childrenBuilder.Add(transformLayer);
                childrenBuilder.Add(centerLayer);
                var children = childrenBuilder.Commit();
                // output is assigned here in the enabled branch and by the default layer
                // otherwise, so @Output_Out always receives a value.
                var group = centerAxisState.GroupPart.Update(children, false, true, out output);
                
                // This follows the same compare-then-copy rule as the inner state. InnerState is
                // compared as object, so a new TransformState copy also forces a new
                // CenterAxisState.
                if (@context.IsImmutable)
                {
                    var unchanged = EqualityComparer<object>.Default.Equals(transformState, centerAxisState.InnerState)
                        && EqualityComparer<_VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawCenter_RtzoZWNmAl1LCtn8nblyqJ>.Default.Equals(drawCenter, centerAxisState.DrawCenterPart)
                        && EqualityComparer<_VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawActiveAxis_DOfNrwzSEmeQToNLt0g9y0>.Default.Equals(drawActiveAxis, centerAxisState.DrawActiveAxisPart)
                        && EqualityComparer<VL.Lib.Collections.Spread<VL.Skia.ILayer>>.Default.Equals(children, centerAxisState.GroupChildren)
                        && EqualityComparer<_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy>.Default.Equals(group, centerAxisState.GroupPart);
                    if (!unchanged)
                    {
                        // This is a shallow copy of the old state, with the five fields replaced
                        // by this frame's values.
                        centerAxisState = new GizmoView2.CenterAxisState(centerAxisState)
                        {
                            InnerState = transformState,
                            DrawCenterPart = drawCenter,
                            DrawActiveAxisPart = drawActiveAxis,
                            GroupChildren = children,
                            GroupPart = group
                        };
                    }
                }
                else
                {
                    // In a mutable context, the restored CenterAxisState is updated in place and
                    // is the same object that goes back into LayerState below.
                    centerAxisState.InnerState = transformState;
                    centerAxisState.DrawCenterPart = drawCenter;
                    centerAxisState.DrawActiveAxisPart = drawActiveAxis;
                    centerAxisState.GroupChildren = children;
                    centerAxisState.GroupPart = group;
                }
            }
            else
            {
                // When disabled, no part runs and centerAxisState stays as restored, possibly
                // null.
                output = _VL_Skia_.Graphics.Skia.Layer._Operations_.CreateDefault();
            }
            @Output_Out = output;
            var result = this;
            // The instance follows the same rule. In an immutable context, a changed state yields
            // a new GizmoView2 copied from this with the new LayerState, and this stays untouched.
            // Otherwise LayerState is overwritten and this is returned.
            if (@context.IsImmutable)
            {
                if (!EqualityComparer<object>.Default.Equals(centerAxisState, this.LayerState))
                {
                    result = new _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView2(this);
                    result.LayerState = centerAxisState;
                }
            }
            else
            {
                this.LayerState = centerAxisState;
            }
            return result;
        }
        
        [VL.Core.CompilerServices.SmellAttribute(VL.Core.SymbolSmell.Advanced | VL.Core.SymbolSmell.Obsolete | VL.Core.SymbolSmell.Internal | VL.Core.SymbolSmell.Hidden)]
        [return: VL.Core.CompilerServices.PinAttribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public GizmoView2 __Create__([VL.Core.CompilerServices.PinAttribute("Node Context", VL.Model.PinVisibility.Hidden, false, VL.Model.PinGroupKind.None, 0)] VL.Core.NodeContext @Node_Context)
        {
            // EnsureSufficientExecutionStack throws InsufficientExecutionStackException when
            // little stack remains, so creation stops with an exception instead of overflowing the
            // stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The first color is opaque red: components 1, 0, 0 and alpha 1.
            var firstRed = 1.0f;
            var firstGreen = 0.0f;
            var firstBlue = 0.0f;
            var firstAlpha = 1.0f;
            global::Stride.Core.Mathematics.Color4 firstColor;
            _CoreLibBasics_.Color.RGBA._Operations_
            	.RGBA_Join(
                    firstRed,
                    firstGreen,
                    firstBlue,
                    firstAlpha,
                    out firstColor);
            // The second color is opaque green: components 0, 1, 0 and alpha 1.
            var secondRed = 0.0f;
            var secondGreen = 1.0f;
            var secondBlue = 0.0f;
            var secondAlpha = 1.0f;
            global::Stride.Core.Mathematics.Color4 secondColor;
            _CoreLibBasics_.Color.RGBA._Operations_
            	.RGBA_Join(
                    secondRed,
                    secondGreen,
                    secondBlue,
                    secondAlpha,
                    out secondColor);
            // There is no earlier spread here, so the builder starts from null and commits a new
            // two-element spread.
            VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4> previousColors = null;
            var colorsBuilder = VL.Core.Utils.CollectionBuilders.GetBuilder<global::Stride.Core.Mathematics.Color4>(previousColors, 2);
            colorsBuilder.Add(firstColor);
            colorsBuilder.Add(secondColor);
            var colorValues = colorsBuilder.Commit();
            VL.Lib.Collections.Spread<global::Stride.Core.Mathematics.Color4> consColors;
            // Cons receives the two-color spread and its result becomes Colors. The pin-group
            // field keeps colorValues as committed.
            _VL_Collections_.Collections.Spread._Operations_
            	.Cons<global::Stride.Core.Mathematics.Color4>(
                    colorValues,
                    out consColors);
            var result = this;
            @Colors = consColors;
            @__pin_group_Input_In_KBheloxAcfEPuMGVGG0Ctj = colorValues;
            return result;
        }
        
        [VL.Core.CompilerServices.SmellAttribute(VL.Core.SymbolSmell.Advanced | VL.Core.SymbolSmell.Obsolete | VL.Core.SymbolSmell.Internal | VL.Core.SymbolSmell.Hidden)]
        [return: VL.Core.CompilerServices.PinAttribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public GizmoView2 __CreateDefault__()
        {
            // The context is fetched but not used further in this method.
            var @context = VL.Core.NodeContext.Default;
            var result = this;
            // This default spread is what Update passes to the translate, scale and active-axis
            // drawers until Colors is set otherwise.
            @Colors = _VL_Collections_.Collections.Spread._Operations_
            		.CreateDefault<global::Stride.Core.Mathematics.Color4>();
            @__pin_group_Input_In_KBheloxAcfEPuMGVGG0Ctj = null;
            return result;
        }
        
        /// <summary>
        /// Per-instance state of an enabled gizmo. It holds the outer group part, the center and
        /// active-axis drawers, the last committed child layers, and InnerState. Update either
        /// mutates these fields or, in an immutable context, replaces the whole object through the
        /// copy constructor.
        /// </summary>
        [System.Serializable()]
        private sealed class CenterAxisState : System.IDisposable
        {
            /// <summary>
            /// This group combines active axis, transform and center layers into the output layer
            /// of Update.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163758u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="TwVU0RIBV0YWjjA0iq5UWP", Name="Group", IsManaged=true, IsAutoGenerated=true)]
            public _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy GroupPart;
            
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163765u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="UKWTCBTzXNxWYXvqVXi6lZ", Name="DrawCenter", IsManaged=true, IsAutoGenerated=true)]
            public _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.@DrawCenter_RtzoZWNmAl1LCtn8nblyqJ DrawCenterPart;
            
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163841u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="CXsbeDZlWJbKV3LLxygurR", Name="DrawActiveAxis", IsManaged=true, IsAutoGenerated=true)]
            public _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.@DrawActiveAxis_DOfNrwzSEmeQToNLt0g9y0 DrawActiveAxisPart;
            
            /// <summary>
            /// InnerState is typed as object. It holds the TransformState, or null when handles
            /// have never been shown while enabled.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsManaged=true, IsAutoGenerated=true)]
            public object InnerState;
            
            /// <summary>
            /// This is the child spread committed on the last enabled call. It is passed back to
            /// the builder and compared with the new spread in the immutable path.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated=true)]
            public VL.Lib.Collections.Spread<VL.Skia.ILayer> GroupChildren;
            
            public CenterAxisState()
            {
            }
            
            /// <summary>
            /// This is a shallow copy, so the parts and spreads are shared with other until the
            /// initializer in Update replaces them.
            /// </summary>
            public CenterAxisState(GizmoView2.CenterAxisState other)
            {
                this.GroupPart = other.GroupPart;
                this.DrawCenterPart = other.DrawCenterPart;
                this.DrawActiveAxisPart = other.DrawActiveAxisPart;
                this.InnerState = other.InnerState;
                this.GroupChildren = other.GroupChildren;
            }
            
            /// <summary>
            /// Hands the three parts and InnerState to ShieldedDisposeForManagedFields.
            /// GroupChildren is not handed over.
            /// </summary>
            void System.IDisposable.Dispose()
            {
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.GroupPart);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.DrawCenterPart);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.DrawActiveAxisPart);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.InnerState);
            }
        }
        
        /// <summary>
        /// State for the transform handles, kept inside CenterAxisState.InnerState. It holds the
        /// rotation, translate and scale drawers, the group that joins their layers, and the
        /// spreads built on the last call with handles shown.
        /// </summary>
        [System.Serializable()]
        private sealed class TransformState : System.IDisposable
        {
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163785u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="ADT1S2sIToVA1OCQmKB1LE", Name="DrawScale", IsManaged=true, IsAutoGenerated=true)]
            public _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.@DrawScale_LDj29TEszDGPnSHe5c5p0s DrawScalePart;
            
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163796u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="Ud96qKvifXVNvkuqAfNQiV", Name="DrawTranslate", IsManaged=true, IsAutoGenerated=true)]
            public _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.@DrawTranslate_VW9CX4XqpTlNofFzX5deXG DrawTranslatePart;
            
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163807u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="EukUfqKv2slV9bgmE0zKt1", Name="DrawRotation", IsManaged=true, IsAutoGenerated=true)]
            public _VL_EditingFramework_Skia_.Graphics.Skia.GizmoView.DrawRotation DrawRotationPart;
            
            [VL.AppServices.CompilerServices.ElementAttribute(TracingId=163818u, DocumentId="H6rm2cLj0UALqDyqHSchls", PersistentId="DLc3uc1uRYvH47nydZnLe1", Name="Group", IsManaged=true, IsAutoGenerated=true)]
            public _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy GroupLayerPart;
            
            /// <summary>
            /// This holds the pair (0, third axis value) that the rotation index chose from last
            /// time.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated=true)]
            public VL.Lib.Collections.Spread<float> RotationValues;
            
            /// <summary>
            /// This holds DefaultAxisValues and leadingAxisValues as committed for the translate
            /// switch.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated=true)]
            public VL.Lib.Collections.Spread<VL.Lib.Collections.Spread<float>> TranslateValueOptions;
            
            /// <summary>
            /// This holds the same two option spreads, committed separately for the scale switch.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated=true)]
            public VL.Lib.Collections.Spread<VL.Lib.Collections.Spread<float>> ScaleValueOptions;
            
            /// <summary>
            /// This holds the rotation, translate and scale layers as last committed for
            /// GroupLayerPart.
            /// </summary>
            [VL.AppServices.CompilerServices.ElementAttribute(IsAutoGenerated=true)]
            public VL.Lib.Collections.Spread<VL.Skia.ILayer> TransformLayers;
            
            public TransformState()
            {
            }
            
            /// <summary>
            /// This is a shallow copy, so the drawer parts and spreads are shared with other until
            /// Update replaces them.
            /// </summary>
            public TransformState(GizmoView2.TransformState other)
            {
                this.DrawScalePart = other.DrawScalePart;
                this.DrawTranslatePart = other.DrawTranslatePart;
                this.DrawRotationPart = other.DrawRotationPart;
                this.GroupLayerPart = other.GroupLayerPart;
                this.RotationValues = other.RotationValues;
                this.TranslateValueOptions = other.TranslateValueOptions;
                this.ScaleValueOptions = other.ScaleValueOptions;
                this.TransformLayers = other.TransformLayers;
            }
            
            /// <summary>
            /// Disposes only the four parts through ShieldedDisposeForManagedFields; the four value
            /// and layer spreads are not handed over.
            /// </summary>
            void System.IDisposable.Dispose()
            {
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.DrawScalePart);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.DrawTranslatePart);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.DrawRotationPart);
                VL.AppServices.CompilationHelper.ShieldedDisposeForManagedFields(this.GroupLayerPart);
            }
        }
    }
}
