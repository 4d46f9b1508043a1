/*
 * Defines the VL node type VL.EditingFramework.SkiaApplication as a patched object that adds no
 * fields of its own. Create and CreateDefault each build an instance with a fresh identity and the
 * given or default node context, then pass it through __Create__ or __CreateDefault__, which hand
 * back that same instance. Update and Dispose do nothing but call __GetContext__, and disposal
 * through IDisposable first enters a service scope from the object's registry. __With__ ignores
 * the values it is given and returns the instance itself, since there is no field to replace.
 */
namespace _VL_EditingFramework_Skia_.__auto
{
    using global::System;
    using global::VL.Core;
    using global::VL.Core.Import;
    using pinattribute = global::VL.Core.CompilerServices.PinAttribute;
    using System.Runtime.CompilerServices;
    using global::VL.Lib.Animation;
    using global::VL.Lib.Basics.Imaging;
    using global::VL.Lib.Basics.Resources;
    using global::VL.Lib.Basics.Audio;
    using global::VL.GlobalizationExtensions;
    using global::VL.EditingFramework.Import;
    using global::VL.EditingFramework.Interaction;

    #nullable enable
    /// <summary>
    /// The Element, Name and Category attributes place this type in VL as the node
    /// VL.EditingFramework.SkiaApplication under Graphics.Skia.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::VL.AppServices.CompilerServices.ElementAttribute(TracingId = 165455U, DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "DIFJp9qmxpCO3GWz2Qb5ou", Name = "VL.EditingFramework.SkiaApplication")]
    [global::VL.Core.CompilerServices.NameAttribute("VL.EditingFramework.SkiaApplication")]
    [global::VL.Core.CompilerServices.CategoryAttribute("Graphics.Skia")]
    [global::VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)8)]
    public sealed class VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou : global::VL.Core.PatchedObject, global::System.IDisposable
    {
        
        /// <summary>
        /// Marked as the creation entry point; the Node Context pin is shown only in the inspector.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "UOonBSfiXbAL4Kkxy3H91L", Name = "Create")]
        [global::VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)10)]
        [return: pinattribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public static VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou Create([pinattribute("Node Context", VL.Model.PinVisibility.OnlyInspector, false, VL.Model.PinGroupKind.None, 0)] VL.Core.NodeContext Node_Context)
        {
            // Each created instance draws a new identity from NewIdentity and keeps the caller's
            // node context.
            var instance = new VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou(Node_Context, NewIdentity());
            // The result is whatever __Create__ returns, which is this same instance after a stack
            // depth check.
            return instance.__Create__(Node_Context);
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        [global::VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [global::VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)10)]
        [return: pinattribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public static VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou CreateDefault()
        {
            // Without a caller context, NodeContext.Default is used.
            var instance = new VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou(VL.Core.NodeContext.Default, NewIdentity());
            return instance.__CreateDefault__();
        }
        
        [global::VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "GTbAKAQhlRZL5kClyDNZx1", Name = "Update")]
        [global::VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)10)]
        [return: pinattribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou Update()
        {
            // Update computes nothing beyond this call and returns the unchanged instance as its
            // output.
            this.__GetContext__();
            return this;
        }
        
        [global::VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)10)]
        [return: pinattribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou __Create__([pinattribute("Node Context", VL.Model.PinVisibility.OnlyInspector, false, VL.Model.PinGroupKind.None, 0)] VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when too little stack remains, so deeply
            // nested creation fails early instead of overflowing the stack.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return this;
        }
        
        [global::VL.Core.CompilerServices.SmellAttribute((VL.Core.SymbolSmell)10)]
        [return: pinattribute("Output", VL.Model.PinVisibility.Visible, true, VL.Model.PinGroupKind.None, 0)]
        public VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou __CreateDefault__()
        {
            var Node_Context = VL.Core.NodeContext.Default;
            return this;
        }
        
        public void Dispose()
        {
            // Disposal releases nothing of its own; it only calls __GetContext__.
            this.__GetContext__();
        }
        
        void global::System.IDisposable.Dispose()
        {
            // Dispose runs inside a service scope taken from this object's registry, and the using
            // block disposes that scope once Dispose returns.
            using (var serviceScope = __GetServiceRegistry__().MakeCurrentIfNone())
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Initialization is left to PatchedObject's parameterless constructor, while the Create
        /// paths go through the context constructor below.
        /// </summary>
        public VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou()
        {
        }
        
        public VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou(VL.Core.NodeContext context, uint identity) : 
                base(context, identity)
        {
        }
        
        /// <summary>
        /// Since the class adds no fields, base(other) carries all of the copied state.
        /// </summary>
        public VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou(VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou other) : 
                base(other)
        {
        }
        
        protected override VL.Core.IVLObject __With__(System.Collections.Generic.IReadOnlyDictionary<string, object?> values)
        {
            // The values dictionary is ignored because there are no fields to change, so any With
            // call yields this very instance.
            return this.__WITH__();
        }
        
        internal VL_EditingFramework_SkiaApplication_DIFJp9qmxpCO3GWz2Qb5ou __WITH__()
        {
            return this;
        }
    }
    #nullable disable
}
