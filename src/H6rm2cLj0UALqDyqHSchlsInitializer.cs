/*
 * Registers this assembly's services on a VL factory by running three other initializers first and
 * then registering the VL.EditingFramework.Skia path on that same factory.
 */
using VL.Core;
using VL.Core.CompilerServices;
using _VL_CoreLib_;
using _VL_Skia_;
using _VL_EditingFramework_;
#nullable enable
namespace _VL_EditingFramework_Skia_ 
{
    public sealed class H6rm2cLj0UALqDyqHSchlsInitializer : AssemblyInitializer<H6rm2cLj0UALqDyqHSchlsInitializer>
    {
        protected sealed override void RegisterServices(IVLFactory factory)
        {
            // These three initializers run in this order, each on the same factory, before this
            // assembly's own registration.
            LMFQrbYrtQvO4pn4vSywS3Initializer.Default.Init(factory);
            M1XXME8bUtmNxzMxVHhNawInitializer.Default.Init(factory);
            Tbxvcw7pDmdQapVBYd69LtInitializer.Default.Init(factory);

            VL.AppServices.CompilationHelper.RegisterPath(factory, "", "VL.EditingFramework.Skia");
            // The value of OnlyStaticServices is read and discarded.
            _ = factory.OnlyStaticServices;
        }
    }
}
#nullable disable
