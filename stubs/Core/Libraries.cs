// Stand-ins for the initializers of the three libraries this one depends on (core library, Skia
// and the editing framework). Each registers its own path when the host starts it.
using VL.Core;

namespace _VL_CoreLib_
{
    public sealed class LMFQrbYrtQvO4pn4vSywS3Initializer : AssemblyInitializer<LMFQrbYrtQvO4pn4vSywS3Initializer>
    {
        protected override void RegisterServices(IVLFactory factory) => VL.AppServices.CompilationHelper.RegisterPath(factory, "", "VL.CoreLib");
    }
}

namespace _VL_Skia_
{
    public sealed class M1XXME8bUtmNxzMxVHhNawInitializer : AssemblyInitializer<M1XXME8bUtmNxzMxVHhNawInitializer>
    {
        protected override void RegisterServices(IVLFactory factory) => VL.AppServices.CompilationHelper.RegisterPath(factory, "", "VL.Skia");
    }
}

namespace _VL_EditingFramework_
{
    public sealed class Tbxvcw7pDmdQapVBYd69LtInitializer : AssemblyInitializer<Tbxvcw7pDmdQapVBYd69LtInitializer>
    {
        protected override void RegisterServices(IVLFactory factory) => VL.AppServices.CompilationHelper.RegisterPath(factory, "", "VL.EditingFramework");
    }
}
