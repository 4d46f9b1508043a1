/*
 * Checks that the initializer registers paths in dependency order without duplicates when run
 * twice, and that the application node's Update returns the node itself both before and after
 * disposal.
 */
using System;
using System.Linq;
using VL.Core;
using Xunit;
using _VL_EditingFramework_Skia_;
using _VL_EditingFramework_Skia_.Graphics.Skia;

public class LoadTests
{
    [Fact]
    public void InitializerStartsEachDependencyOnceThenRegistersTheLibraryPath()
    {
        var factory = new VLFactory();
        H6rm2cLj0UALqDyqHSchlsInitializer.Default.Init(factory);
        H6rm2cLj0UALqDyqHSchlsInitializer.Default.Init(factory);

        // Two Init calls still give four names: the second call adds nothing, and the library's
        // own path comes last.
        Assert.Equal(new[] { "VL.CoreLib", "VL.Skia", "VL.EditingFramework", "VL.EditingFramework.Skia" }, factory.Paths.Select(p => p.Name));
    }

    [Fact]
    public void ApplicationNodeLivesThroughCreateUpdateAndDispose()
    {
        var app = VL_EditingFramework_SkiaApplication_P.Create(NodeContext.CurrentRoot);

        Assert.Same(app, app.Update());
        ((IDisposable)app).Dispose();
        Assert.Same(app, app.Update());
    }
}
