/*
 * Turns one frame of mouse and keyboard input into a PointEditorControlsData_R record for a point
 * editor, and keeps the key matchers and edge detectors it needs from one frame to the next. Each
 * Join call updates the mouse state, the selection rectangle and the keyboard state, and matches
 * the pressed keys against the key-name strings. It combines those flags with boolean operations
 * and edge detection, then passes the results to the record's own Join when enabled. A node is
 * built through Create or CreateDefault, driven by repeated Join calls and released with Dispose.
 * Whether Join and __WITH__ return a new copy or change the instance in place depends on whether
 * the node context is immutable.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using VL.AppServices;
using VL.Core;
using VL.Lib.IO;
using _CoreLibBasics_.Primitive.Boolean;
using _VL_Editors_.Editors;

namespace _VL_EditingFramework_Skia_.Graphics.Skia
{
    /// <summary>
    /// Holds twenty sub-nodes, the last output record and one bool. All of them are state that must
    /// carry over from one Join call to the next.
    /// </summary>
    public sealed class PointEditorControls : PatchedObject, System.IDisposable
    {
        /// <summary>
        /// Passed to CreateSubContext in __Create__ together with each sub-node's own id string and
        /// number, so every sub-node gets a context under this same document id.
        /// </summary>
        const string DocumentId = "H6rm2cLj0UALqDyqHSchls";

        /// <summary>
        /// Key names compared against the keyboard's pressed keys in Join. They are mutable statics
        /// read on every Join call, so reassigning one changes the matched key for all instances
        /// from the next call on.
        /// </summary>
        public static string ControlKeyName = "ControlKey";
        public static string CKeyName = "C";
        public static string XKeyName = "X";
        public static string ShiftKeyName = "ShiftKey";
        public static string AKeyName = "A";
        public static string DeleteKeyName = "Delete";
        /// <summary>
        /// Holds the same name as ControlKeyName. It feeds a second matcher, ControlKeyAltMatch,
        /// whose result is used only for the Z chord. ControlKeyMatch feeds the control flag and
        /// the Control plus A combination.
        /// </summary>
        public static string ControlKeyAltName = "ControlKey";
        public static string ZKeyName = "Z";
        public static string VKeyName = "V";
        public static string SpaceKeyName = "Space";
        public static string QKeyName = "Q";
        public static string BackKeyName = "Back";

        /// <summary>
        /// Record produced by the last Join. The next Join starts from it and, when enabled,
        /// replaces it with the result of the record's own Join.
        /// </summary>
        public PointEditorControlsData_R PointEditorControlsData;
        /// <summary>
        /// Stores the Q-with-Shift result of the last Join. It is written on every Join and is read
        /// only by the change check in the immutable branch, so a change in that flag alone still
        /// yields a new instance.
        /// </summary>
        public bool PreviousCombinedState;

        public _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState MouseState;
        public SelectionRect SelectionRect;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyboardState KeyboardState;
        /// <summary>
        /// Each KeyMatch reports whether its key name is among the pressed keys, and each TogEdge
        /// turns a held flag into edge outputs. Both keep state between calls, so every key or
        /// combination has its own instance.
        /// </summary>
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch DeleteKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch BackKeyMatch;
        public _CoreLibBasics_.Control.TogEdge DeleteOrBackEdge;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch ControlKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch ShiftKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch SpaceKeyMatch;
        public _CoreLibBasics_.Control.TogEdge SpaceEdge;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch QKeyMatch;
        public _CoreLibBasics_.Control.TogEdge QEdge;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch AKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch XKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch CKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch VKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch ZKeyMatch;
        public _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch ControlKeyAltMatch;
        /// <summary>
        /// Edge detectors for the Z chord. ChordEdge watches Control with Z and no Shift, and
        /// BackChordEdge watches Control with Z and Shift.
        /// </summary>
        public _CoreLibBasics_.Control.TogEdge ChordEdge;
        public _CoreLibBasics_.Control.TogEdge BackChordEdge;

        /// <summary>
        /// Leaves every field at its default value. The fields are filled later, for example by
        /// __Create__ or __CreateDefault__.
        /// </summary>
        public PointEditorControls()
        {
        }

        public PointEditorControls(NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// Copies each field from other by assignment. The immutable paths in Join and __WITH__
        /// start from this copy and then overwrite the fields that change.
        /// </summary>
        public PointEditorControls(PointEditorControls other) : base(other)
        {
            PointEditorControlsData = other.PointEditorControlsData;
            PreviousCombinedState = other.PreviousCombinedState;
            MouseState = other.MouseState;
            SelectionRect = other.SelectionRect;
            KeyboardState = other.KeyboardState;
            DeleteKeyMatch = other.DeleteKeyMatch;
            BackKeyMatch = other.BackKeyMatch;
            DeleteOrBackEdge = other.DeleteOrBackEdge;
            ControlKeyMatch = other.ControlKeyMatch;
            ShiftKeyMatch = other.ShiftKeyMatch;
            SpaceKeyMatch = other.SpaceKeyMatch;
            SpaceEdge = other.SpaceEdge;
            QKeyMatch = other.QKeyMatch;
            QEdge = other.QEdge;
            AKeyMatch = other.AKeyMatch;
            XKeyMatch = other.XKeyMatch;
            CKeyMatch = other.CKeyMatch;
            VKeyMatch = other.VKeyMatch;
            ZKeyMatch = other.ZKeyMatch;
            ControlKeyAltMatch = other.ControlKeyAltMatch;
            ChordEdge = other.ChordEdge;
            BackChordEdge = other.BackChordEdge;
        }

        /// <summary>
        /// Compares with the type's default equality comparer. Every change check in Join and
        /// __WITH__ goes through it.
        /// </summary>
        static bool Same<T>(T a, T b) => EqualityComparer<T>.Default.Equals(a, b);

        /// <summary>
        /// Gives the instance a new identity, then builds all sub-nodes from sub-contexts of
        /// Node_Context.
        /// </summary>
        public static PointEditorControls Create(NodeContext Node_Context)
        {
            var instance = new PointEditorControls(Node_Context, PatchedObject.NewIdentity());
            return instance.__Create__(Node_Context);
        }

        /// <summary>
        /// Uses NodeContext.Default and each sub-node's own CreateDefault, so no sub-context is
        /// made.
        /// </summary>
        public static PointEditorControls CreateDefault()
        {
            var instance = new PointEditorControls(NodeContext.Default, PatchedObject.NewIdentity());
            return instance.__CreateDefault__();
        }

        public PointEditorControls __Create__(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException if too little stack is left, before the
            // nested Create calls below go deeper.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            var context = Node_Context;
            // Each sub-node gets a sub-context made from DocumentId and its own id string and
            // number. These calls run in a different order from the field declarations, and none
            // of them reads another's result.
            MouseState = _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState.Create(context.CreateSubContext(DocumentId, "C9p8YyHdJkiPVvbiRRAHE2", 164631u));
            KeyboardState = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyboardState.Create(context.CreateSubContext(DocumentId, "NMomCTbCzLPQQMrZxDx8ft", 164643u));
            ControlKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "AkYdp0nFFK7O3J4ogZgTHB", 164646u));
            SelectionRect = SelectionRect.Create(context.CreateSubContext(DocumentId, "Bb0mhglSvz1Mm8ftmuUmaQ", 164650u));
            CKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "DphbUjzKNx0Pp5MbA7zsJj", 164654u));
            XKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "RgxWmMQqHOWNNa7iLToQYq", 164658u));
            ShiftKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "Qn0gGl7R1m3MwuLPd4Z5ps", 164662u));
            AKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "CfkizBISqAQMTqTod6kDkZ", 164669u));
            DeleteKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "ChdIZz7iDoLLy6MGoNeobw", 164691u));
            ControlKeyAltMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "KRFWxehawb3Ng63sKtGGkT", 164695u));
            ZKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "ABi9NR9Ob08NCcTGbRFD99", 164699u));
            ChordEdge = _CoreLibBasics_.Control.TogEdge.Create(context.CreateSubContext(DocumentId, "QQWq4PK23FgNcHODIbfxRt", 164715u));
            BackChordEdge = _CoreLibBasics_.Control.TogEdge.Create(context.CreateSubContext(DocumentId, "BwI8xZurfyAOufcSmX4GbS", 164719u));
            VKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "S4kCHIvQPT9N9LpAL3A4qv", 164723u));
            SpaceKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "HpZjfJEA9pHL0uA70O4Luw", 164732u));
            SpaceEdge = _CoreLibBasics_.Control.TogEdge.Create(context.CreateSubContext(DocumentId, "TfOhES2og7ZMDaLrYXUkOU", 164736u));
            QKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "QYHcnJPdGjNOKmBalh6bVm", 164741u));
            QEdge = _CoreLibBasics_.Control.TogEdge.Create(context.CreateSubContext(DocumentId, "KTClKTU29Q9PUFdfoiaPbF", 164752u));
            BackKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.Create(context.CreateSubContext(DocumentId, "BQqGQtEfT7QM3tNTRWs6jw", 164761u));
            DeleteOrBackEdge = _CoreLibBasics_.Control.TogEdge.Create(context.CreateSubContext(DocumentId, "FQYQJCtznSUPJjlN6KUmFe", 164769u));
            // The output record and the Q-with-Shift flag start from defaults, so the first Join
            // builds on a default record and a false previous flag.
            PointEditorControlsData = PointEditorControlsData_R.CreateDefault();
            PreviousCombinedState = false;
            return this;
        }

        /// <summary>
        /// Sets the same fields as __Create__, but through each type's CreateDefault and without
        /// using the context.
        /// </summary>
        public PointEditorControls __CreateDefault__()
        {
            PointEditorControlsData = PointEditorControlsData_R.CreateDefault();
            PreviousCombinedState = false;
            MouseState = _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState.CreateDefault();
            SelectionRect = SelectionRect.CreateDefault();
            KeyboardState = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyboardState.CreateDefault();
            DeleteKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            BackKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            DeleteOrBackEdge = _CoreLibBasics_.Control.TogEdge.CreateDefault();
            ControlKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            ShiftKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            SpaceKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            SpaceEdge = _CoreLibBasics_.Control.TogEdge.CreateDefault();
            QKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            QEdge = _CoreLibBasics_.Control.TogEdge.CreateDefault();
            AKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            XKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            CKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            VKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            ZKeyMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            ControlKeyAltMatch = _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch.CreateDefault();
            ChordEdge = _CoreLibBasics_.Control.TogEdge.CreateDefault();
            BackChordEdge = _CoreLibBasics_.Control.TogEdge.CreateDefault();
            return this;
        }

        /// <summary>
        /// Runs one input step. Every sub-node is updated on every call whether or not Enabled_In
        /// is set, so key and edge state keep following the devices; only the record update is
        /// gated. The record goes out through PointEditor_Controls_Out, and the node itself is
        /// returned either as this or as a new copy.
        /// </summary>
        public PointEditorControls Join(IMouse Mouse_Device_In, IKeyboard Keyboard_Device_In, bool Enabled_In, out PointEditorControlsData_R PointEditor_Controls_Out)
        {
            // The result is discarded here. The context is fetched again further down for the
            // immutability check.
            base.__GetContext__();

            // Snapshot of the record before this step. It is the base for the record's Join and
            // the value passed out when disabled.
            var __state__ = this.PointEditorControlsData;

            // Of the ten mouse outputs only the position and the left-button flag are used. Both
            // also drive the selection rectangle in the next step, which yields the rectangle
            // passed on.
            var mouseState = MouseState.Update(Mouse_Device_In, out var position, out _, out _, out var leftButtonPressed, out _, out _, out _, out _, out _, out _);
            var selectionRect = SelectionRect.Update(position, leftButtonPressed, out var rectangle);
            // pressedKeys feeds every KeyMatch below, so all matches in one call see the same
            // snapshot of keys.
            var keyboardState = KeyboardState.Update(Keyboard_Device_In, out var pressedKeys);
            var deleteKeyMatch = DeleteKeyMatch.Update(pressedKeys, DeleteKeyName, out var deletePressed);
            var backKeyMatch = BackKeyMatch.Update(pressedKeys, BackKeyName, out var backPressed);
            // Delete and Back are ORed before edge detection, so either key drives the same single
            // delete-or-back edge.
            _Operations_.OR(deletePressed, backPressed, out var deleteOrBackPressed);
            var deleteOrBackEdge = DeleteOrBackEdge.Update(deleteOrBackPressed, out var deleteOrBackUpEdge, out _);
            var controlKeyMatch = ControlKeyMatch.Update(pressedKeys, ControlKeyName, out var controlPressed);
            var shiftKeyMatch = ShiftKeyMatch.Update(pressedKeys, ShiftKeyName, out var shiftPressed);
            var spaceKeyMatch = SpaceKeyMatch.Update(pressedKeys, SpaceKeyName, out var spacePressed);
            var spaceEdge = SpaceEdge.Update(spacePressed, out var spaceUpEdge, out _);
            // Shift splits the Q edge in two: with Shift up only qWithoutShift can be true, and
            // with Shift down only qWithShift can be. For example, in a call where QEdge reports
            // its up edge while Shift is held, qUpEdge and shiftPressed are both true, so
            // qWithShift is true and qWithoutShift is false.
            _Operations_.NOT(shiftPressed, out var shiftReleased);
            var qKeyMatch = QKeyMatch.Update(pressedKeys, QKeyName, out var qPressed);
            var qEdge = QEdge.Update(qPressed, out var qUpEdge, out _);
            _Operations_.AND(shiftReleased, qUpEdge, out var qWithoutShift);
            _Operations_.AND(shiftPressed, qUpEdge, out var qWithShift);
            var aKeyMatch = AKeyMatch.Update(pressedKeys, AKeyName, out var aPressed);
            // Control plus A is a held state that stays true on every call while both keys are
            // down. It is not an edge.
            _Operations_.AND(aPressed, controlPressed, out var controlA);
            // X, C and V are passed on as held states, without a Control check and without edge
            // detection.
            var xKeyMatch = XKeyMatch.Update(pressedKeys, XKeyName, out var xPressed);
            var cKeyMatch = CKeyMatch.Update(pressedKeys, CKeyName, out var cPressed);
            var vKeyMatch = VKeyMatch.Update(pressedKeys, VKeyName, out var vPressed);
            var zKeyMatch = ZKeyMatch.Update(pressedKeys, ZKeyName, out var zPressed);
            var controlKeyAltMatch = ControlKeyAltMatch.Update(pressedKeys, ControlKeyAltName, out var controlAltPressed);
            // Control for the Z chord comes from ControlKeyAltMatch, a separate matcher on the
            // same key name.
            _Operations_.AND(zPressed, controlAltPressed, out var controlZ);
            // Shift splits the chord again: Control+Z without Shift feeds ChordEdge, and Control+Z
            // with Shift feeds BackChordEdge. With Control, Shift and Z all held, controlZ is true
            // and chordShiftReleased is false, so only BackChordEdge sees a true input. The two
            // inputs can never both be true in one call.
            _Operations_.NOT(shiftPressed, out var chordShiftReleased);
            _Operations_.AND(controlZ, chordShiftReleased, out var controlZWithoutShift);
            var chordEdge = ChordEdge.Update(controlZWithoutShift, out var chordUpEdge, out _);
            _Operations_.AND(controlZ, shiftPressed, out var controlZWithShift);
            var backChordEdge = BackChordEdge.Update(controlZWithShift, out var backChordUpEdge, out _);

            // When disabled, the record passes through unchanged even though every sub-node above
            // has already advanced.
            var __local__ = __state__;
            if (Enabled_In)
            {
                // The arguments are mostly bools, so their order must match the record's Join; the
                // compiler would not catch two swapped flags.
                __local__ = __state__.Join(position, leftButtonPressed, rectangle, deleteOrBackUpEdge, controlPressed, shiftPressed, spaceUpEdge, qWithoutShift, qWithShift, controlA, xPressed, cPressed, vPressed, chordUpEdge, backChordUpEdge);
            }
            PointEditor_Controls_Out = __local__;

            PointEditorControls original = this;
            // In an immutable context this instance is never changed. If every new sub-state, the
            // Q-with-Shift flag and the record all equal the stored ones, this same instance is
            // returned; otherwise a copy carries the new values.
            if (base.__GetContext__().IsImmutable)
            {
                var unchanged = Same(mouseState, MouseState) && Same(selectionRect, SelectionRect) && Same(keyboardState, KeyboardState) && Same(deleteKeyMatch, DeleteKeyMatch) && Same(backKeyMatch, BackKeyMatch) && Same(deleteOrBackEdge, DeleteOrBackEdge) && Same(controlKeyMatch, ControlKeyMatch) && Same(shiftKeyMatch, ShiftKeyMatch) && Same(spaceKeyMatch, SpaceKeyMatch) && Same(spaceEdge, SpaceEdge) && Same(qKeyMatch, QKeyMatch) && Same(qEdge, QEdge) && Same(aKeyMatch, AKeyMatch) && Same(xKeyMatch, XKeyMatch) && Same(cKeyMatch, CKeyMatch) && Same(vKeyMatch, VKeyMatch) && Same(zKeyMatch, ZKeyMatch) && Same(controlKeyAltMatch, ControlKeyAltMatch) && Same(chordEdge, ChordEdge) && Same(backChordEdge, BackChordEdge) && qWithShift == PreviousCombinedState && Same(__local__, PointEditorControlsData);
                if (unchanged)
                    return original;
                // Built from this through the copy constructor, then each field is overwritten
                // with the value computed above.
                var result = new PointEditorControls(this);
                result.MouseState = mouseState;
                result.SelectionRect = selectionRect;
                result.KeyboardState = keyboardState;
                result.DeleteKeyMatch = deleteKeyMatch;
                result.BackKeyMatch = backKeyMatch;
                result.DeleteOrBackEdge = deleteOrBackEdge;
                result.ControlKeyMatch = controlKeyMatch;
                result.ShiftKeyMatch = shiftKeyMatch;
                result.SpaceKeyMatch = spaceKeyMatch;
                result.SpaceEdge = spaceEdge;
                result.QKeyMatch = qKeyMatch;
                result.QEdge = qEdge;
                result.AKeyMatch = aKeyMatch;
                result.XKeyMatch = xKeyMatch;
                result.CKeyMatch = cKeyMatch;
                result.VKeyMatch = vKeyMatch;
                result.ZKeyMatch = zKeyMatch;
                result.ControlKeyAltMatch = controlKeyAltMatch;
                result.ChordEdge = chordEdge;
                result.BackChordEdge = backChordEdge;
                result.PreviousCombinedState = qWithShift;
                result.PointEditorControlsData = __local__;
                return result;
            }
            else
            {
                // In a mutable context the new values are written into this instance, which is
                // then returned. Callers may keep using the same reference.
                this.MouseState = mouseState;
                this.SelectionRect = selectionRect;
                this.KeyboardState = keyboardState;
                this.DeleteKeyMatch = deleteKeyMatch;
                this.BackKeyMatch = backKeyMatch;
                this.DeleteOrBackEdge = deleteOrBackEdge;
                this.ControlKeyMatch = controlKeyMatch;
                this.ShiftKeyMatch = shiftKeyMatch;
                this.SpaceKeyMatch = spaceKeyMatch;
                this.SpaceEdge = spaceEdge;
                this.QKeyMatch = qKeyMatch;
                this.QEdge = qEdge;
                this.AKeyMatch = aKeyMatch;
                this.XKeyMatch = xKeyMatch;
                this.CKeyMatch = cKeyMatch;
                this.VKeyMatch = vKeyMatch;
                this.ZKeyMatch = zKeyMatch;
                this.ControlKeyAltMatch = controlKeyAltMatch;
                this.ChordEdge = chordEdge;
                this.BackChordEdge = backChordEdge;
                this.PreviousCombinedState = qWithShift;
                this.PointEditorControlsData = __local__;
                return this;
            }
        }

        /// <summary>
        /// Disposes the twenty sub-nodes through the shielded helper. The output record and the
        /// bool are not passed to it.
        /// </summary>
        public void Dispose()
        {
            base.__GetContext__();
            CompilationHelper.ShieldedDisposeForManagedFields(MouseState);
            CompilationHelper.ShieldedDisposeForManagedFields(SelectionRect);
            CompilationHelper.ShieldedDisposeForManagedFields(KeyboardState);
            CompilationHelper.ShieldedDisposeForManagedFields(DeleteKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(BackKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(DeleteOrBackEdge);
            CompilationHelper.ShieldedDisposeForManagedFields(ControlKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(ShiftKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(SpaceKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(SpaceEdge);
            CompilationHelper.ShieldedDisposeForManagedFields(QKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(QEdge);
            CompilationHelper.ShieldedDisposeForManagedFields(AKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(XKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(CKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(VKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(ZKeyMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(ControlKeyAltMatch);
            CompilationHelper.ShieldedDisposeForManagedFields(ChordEdge);
            CompilationHelper.ShieldedDisposeForManagedFields(BackChordEdge);
        }

        /// <summary>
        /// Disposing through the interface runs inside the scope returned by MakeCurrentIfNone on
        /// the object's service registry, and that scope ends when Dispose returns.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            using (base.__GetServiceRegistry__().MakeCurrentIfNone())
            {
                Dispose();
            }
        }

        /// <summary>
        /// Reads each of the twenty-two fields by name from values; GetValueOrExisting supplies
        /// either the dictionary entry or the current field. All of them are handed to __WITH__,
        /// whose immutability rule decides between a copy and an in-place change.
        /// </summary>
        protected override IVLObject __With__(IReadOnlyDictionary<string, object> values)
        {
            return __WITH__(
                CompilationHelper.GetValueOrExisting(values, nameof(PointEditorControlsData), ref PointEditorControlsData),
                CompilationHelper.GetValueOrExisting(values, nameof(PreviousCombinedState), ref PreviousCombinedState),
                CompilationHelper.GetValueOrExisting(values, nameof(MouseState), ref MouseState),
                CompilationHelper.GetValueOrExisting(values, nameof(SelectionRect), ref SelectionRect),
                CompilationHelper.GetValueOrExisting(values, nameof(KeyboardState), ref KeyboardState),
                CompilationHelper.GetValueOrExisting(values, nameof(DeleteKeyMatch), ref DeleteKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(BackKeyMatch), ref BackKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(DeleteOrBackEdge), ref DeleteOrBackEdge),
                CompilationHelper.GetValueOrExisting(values, nameof(ControlKeyMatch), ref ControlKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(ShiftKeyMatch), ref ShiftKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(SpaceKeyMatch), ref SpaceKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(SpaceEdge), ref SpaceEdge),
                CompilationHelper.GetValueOrExisting(values, nameof(QKeyMatch), ref QKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(QEdge), ref QEdge),
                CompilationHelper.GetValueOrExisting(values, nameof(AKeyMatch), ref AKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(XKeyMatch), ref XKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(CKeyMatch), ref CKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(VKeyMatch), ref VKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(ZKeyMatch), ref ZKeyMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(ControlKeyAltMatch), ref ControlKeyAltMatch),
                CompilationHelper.GetValueOrExisting(values, nameof(ChordEdge), ref ChordEdge),
                CompilationHelper.GetValueOrExisting(values, nameof(BackChordEdge), ref BackChordEdge));
        }

        /// <summary>
        /// Applies a full set of field values by the same rule as the end of Join. In an immutable
        /// context it returns this when all twenty-two values equal the current ones and a changed
        /// copy otherwise; in a mutable context it writes the values in place.
        /// </summary>
        internal PointEditorControls __WITH__(
            PointEditorControlsData_R pointEditorControlsData,
            bool previousCombinedState,
            _VL_Skia_.Graphics.Skia.IO.Mouse.MouseState mouseState,
            SelectionRect selectionRect,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyboardState keyboardState,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch deleteKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch backKeyMatch,
            _CoreLibBasics_.Control.TogEdge deleteOrBackEdge,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch controlKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch shiftKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch spaceKeyMatch,
            _CoreLibBasics_.Control.TogEdge spaceEdge,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch qKeyMatch,
            _CoreLibBasics_.Control.TogEdge qEdge,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch aKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch xKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch cKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch vKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch zKeyMatch,
            _VL_Skia_.Graphics.Skia.IO.Keyboard.KeyMatch controlKeyAltMatch,
            _CoreLibBasics_.Control.TogEdge chordEdge,
            _CoreLibBasics_.Control.TogEdge backChordEdge)
        {
            if (base.__GetContext__().IsImmutable)
            {
                // Unlike the check in Join, every value here comes from the caller, including
                // previousCombinedState and the record.
                var unchanged = Same(pointEditorControlsData, PointEditorControlsData) && previousCombinedState == PreviousCombinedState && Same(mouseState, MouseState) && Same(selectionRect, SelectionRect) && Same(keyboardState, KeyboardState) && Same(deleteKeyMatch, DeleteKeyMatch) && Same(backKeyMatch, BackKeyMatch) && Same(deleteOrBackEdge, DeleteOrBackEdge) && Same(controlKeyMatch, ControlKeyMatch) && Same(shiftKeyMatch, ShiftKeyMatch) && Same(spaceKeyMatch, SpaceKeyMatch) && Same(spaceEdge, SpaceEdge) && Same(qKeyMatch, QKeyMatch) && Same(qEdge, QEdge) && Same(aKeyMatch, AKeyMatch) && Same(xKeyMatch, XKeyMatch) && Same(cKeyMatch, CKeyMatch) && Same(vKeyMatch, VKeyMatch) && Same(zKeyMatch, ZKeyMatch) && Same(controlKeyAltMatch, ControlKeyAltMatch) && Same(chordEdge, ChordEdge) && Same(backChordEdge, BackChordEdge);
                if (unchanged)
                    return this;
                var result = new PointEditorControls(this);
                result.PointEditorControlsData = pointEditorControlsData;
                result.PreviousCombinedState = previousCombinedState;
                result.MouseState = mouseState;
                result.SelectionRect = selectionRect;
                result.KeyboardState = keyboardState;
                result.DeleteKeyMatch = deleteKeyMatch;
                result.BackKeyMatch = backKeyMatch;
                result.DeleteOrBackEdge = deleteOrBackEdge;
                result.ControlKeyMatch = controlKeyMatch;
                result.ShiftKeyMatch = shiftKeyMatch;
                result.SpaceKeyMatch = spaceKeyMatch;
                result.SpaceEdge = spaceEdge;
                result.QKeyMatch = qKeyMatch;
                result.QEdge = qEdge;
                result.AKeyMatch = aKeyMatch;
                result.XKeyMatch = xKeyMatch;
                result.CKeyMatch = cKeyMatch;
                result.VKeyMatch = vKeyMatch;
                result.ZKeyMatch = zKeyMatch;
                result.ControlKeyAltMatch = controlKeyAltMatch;
                result.ChordEdge = chordEdge;
                result.BackChordEdge = backChordEdge;
                return result;
            }
            else
            {
                // The mutable branch writes all twenty-two fields without comparing them first.
                this.PointEditorControlsData = pointEditorControlsData;
                this.PreviousCombinedState = previousCombinedState;
                this.MouseState = mouseState;
                this.SelectionRect = selectionRect;
                this.KeyboardState = keyboardState;
                this.DeleteKeyMatch = deleteKeyMatch;
                this.BackKeyMatch = backKeyMatch;
                this.DeleteOrBackEdge = deleteOrBackEdge;
                this.ControlKeyMatch = controlKeyMatch;
                this.ShiftKeyMatch = shiftKeyMatch;
                this.SpaceKeyMatch = spaceKeyMatch;
                this.SpaceEdge = spaceEdge;
                this.QKeyMatch = qKeyMatch;
                this.QEdge = qEdge;
                this.AKeyMatch = aKeyMatch;
                this.XKeyMatch = xKeyMatch;
                this.CKeyMatch = cKeyMatch;
                this.VKeyMatch = vKeyMatch;
                this.ZKeyMatch = zKeyMatch;
                this.ControlKeyAltMatch = controlKeyAltMatch;
                this.ChordEdge = chordEdge;
                this.BackChordEdge = backChordEdge;
                return this;
            }
        }
    }
}
