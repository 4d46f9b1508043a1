/*
 * Defines a VL node type named SkiaApplication in the Graphics.Skia category that holds no state
 * of its own: Create, CreateDefault, Update and both init helpers all hand back the same instance
 * unchanged. Create attaches definition ids to the given node context before building the
 * instance, while CreateDefault builds from the current root context and uses a thread-static
 * field to catch recursive default construction on one thread. Disposal does no work beyond making
 * the app host current around the public Dispose.
 */
using VL.AppServices.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Core.Import;

namespace _VL_EditingFramework_Skia_.Graphics.Skia
{
    [System.Serializable]
    [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "DIBIk9nmikTV2FWe8As0gu", Name = "VL.EditingFramework.SkiaApplication")]
    [VL.Core.CompilerServices.NameAttribute("VL.EditingFramework.SkiaApplication")]
    [VL.Core.Import.CategoryAttribute("Graphics.Skia")]
    [VL.Core.Import.Smell(VL.Core.SymbolSmell.Internal)]
    public sealed class VL_EditingFramework_SkiaApplication_P: PatchedObject<VL_EditingFramework_SkiaApplication_P> , global::System.IDisposable
    {
        
        /// <summary>
        /// Each thread has its own slot, so only a nested CreateDefault on the same thread is seen
        /// as recursive; construction on other threads does not trip it.
        /// </summary>
        [global::System.ThreadStaticAttribute()]
        private static VL_EditingFramework_SkiaApplication_P __instanceBeingConstructed__ = null;
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "UOonBSfiXbAL4Kkxy3H91L", Name = "Create")]
        [VL.Core.CompilerServices.CreateNewAttribute()]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.Core.Import.Smell(VL.Core.SymbolSmell.Experimental | VL.Core.SymbolSmell.Internal)]
        [return: VL.Core.Import.Pin(IsState = true)]
        public static VL_EditingFramework_SkiaApplication_P Create([VL.Core.Import.Pin(Name = "Node Context",Visibility = VL.Model.PinVisibility.Hidden)] NodeContext Node_Context)
        {
            // Stamps the context with this element's document and persistent ids so the instance
            // is tied to its definition before __Create__ runs.
            Node_Context = Node_Context.WithDefinitionId("H6rm2cLj0UALqDyqHSchls", "DIBIk9nmikTV2FWe8As0gu");
            var instance = new VL_EditingFramework_SkiaApplication_P(Node_Context, NewIdentity());
            return instance.__Create__(Node_Context);
        }
        
        [VL.Core.CompilerServices.CreateDefaultAttribute()]
        [VL.AppServices.CompilerServices.ElementAttribute(Name = "CreateDefault")]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.Core.Import.Smell(VL.Core.SymbolSmell.Experimental | VL.Core.SymbolSmell.Internal)]
        [return: VL.Core.Import.Pin(IsState = true)]
        public static VL_EditingFramework_SkiaApplication_P CreateDefault()
        {
            // A non-null field means a CreateDefault call is already running further up this
            // thread's stack; ReportRecursive handles that case instead of building again without
            // end.
            if (__instanceBeingConstructed__ != null)
                return VL.AppServices.CompilationHelper.ReportRecursive(__instanceBeingConstructed__);
            try
            {
                // The field is assigned before __CreateDefault__ runs, so any nested CreateDefault
                // reached from it sees the instance and is reported as recursive.
                return (__instanceBeingConstructed__ = new VL_EditingFramework_SkiaApplication_P(NodeContext.CurrentRoot.WithDefinitionId("H6rm2cLj0UALqDyqHSchls", "DIBIk9nmikTV2FWe8As0gu"), NewIdentity())).__CreateDefault__();
            }
            finally
            {
                // Runs even when construction throws, so a failed build leaves no stale instance
                // that would make later calls on this thread look recursive.
                __instanceBeingConstructed__ = null;
            }
        }
        
        [VL.AppServices.CompilerServices.ElementAttribute(DocumentId = "H6rm2cLj0UALqDyqHSchls", PersistentId = "GTbAKAQhlRZL5kClyDNZx1", Name = "Update")]
        [VL.Core.CompilerServices.ShowCategoryAttribute(true)]
        [VL.Core.Import.Smell(VL.Core.SymbolSmell.Experimental | VL.Core.SymbolSmell.Internal)]
        [return: VL.Core.Import.Pin(IsState = true)]
        public VL_EditingFramework_SkiaApplication_P Update()
        {
            // Update has no inputs and no state to change, so it only returns this.
            var Dummy_Node_ = this;
            return Dummy_Node_;
        }
        
        [VL.Core.Import.Smell(VL.Core.SymbolSmell.Experimental | VL.Core.SymbolSmell.Internal)]
        [return: VL.Core.Import.Pin(IsState = true)]
        public VL_EditingFramework_SkiaApplication_P __Create__([VL.Core.Import.Pin(Name = "Node Context",Visibility = VL.Model.PinVisibility.Hidden)] NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly used up, turning
            // runaway recursion into an exception that can be caught instead of a process crash.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var Dummy_Node_ = this;
            return Dummy_Node_;
        }
        
        [VL.Core.Import.Smell(VL.Core.SymbolSmell.Experimental | VL.Core.SymbolSmell.Internal)]
        [return: VL.Core.Import.Pin(IsState = true)]
        public VL_EditingFramework_SkiaApplication_P __CreateDefault__()
        {
            var Dummy_Node_ = this;
            return Dummy_Node_;
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// MakeCurrentIfNone makes this object's app host current only when none is, and the using
        /// block ends that frame once the public Dispose returns.
        /// </summary>
        void global::System.IDisposable.Dispose()
        {
            using (var __frame__ = this.__GetAppHost__().MakeCurrentIfNone())
            {
                this.Dispose();
            }

        }
        
        public VL_EditingFramework_SkiaApplication_P() : 
                base()
        {
        }
        
        public VL_EditingFramework_SkiaApplication_P(VL.Core.NodeContext context, uint identity) : 
                base(context, identity)
        {
        }
        
        public VL_EditingFramework_SkiaApplication_P(VL_EditingFramework_SkiaApplication_P other) : 
                base(other)
        {
        }
        
        /// <summary>
        /// The values dictionary is ignored because the type has no properties, so a with-copy is
        /// always this same instance.
        /// </summary>
        protected override VL.Core.IVLObject __With__(global::System.Collections.Generic.IReadOnlyDictionary<string, object> values)
        {
            return __WITH__();
        }
        
        internal VL_EditingFramework_SkiaApplication_P __WITH__()
        {
            var returnValue = this;
            return returnValue;
        }
        
        /// <summary>
        /// No key matches a property, so every lookup falls to the default branch and yields null.
        /// </summary>
        protected override object __ReadProperty__(string key)
        {
            switch (key)
            {
                default:
                    return null;
            }
        }
    }
}
