// The host's part: loads the library as the host runtime does (runs its initializer), creates the
// application node with a root node context, updates it once a frame and disposes it at the end.
using System;
using VL.Core;
using _VL_EditingFramework_Skia_;
using _VL_EditingFramework_Skia_.Graphics.Skia;

var factory = new VLFactory();
H6rm2cLj0UALqDyqHSchlsInitializer.Default.Init(factory);
foreach (var (name, path) in factory.Paths)
    Console.WriteLine($"initializer registered {name} at '{path}'");

var app = VL_EditingFramework_SkiaApplication_P.Create(NodeContext.CurrentRoot);
Console.WriteLine($"created {app.GetType().Name} #{app.Identity}");
var frames = 0;
for (; frames < 3; frames++)
    app = app.Update();
Console.WriteLine($"updated {app.GetType().Name} #{app.Identity} for {frames} frames");
((IDisposable)app).Dispose();
Console.WriteLine($"disposed {app.GetType().Name}");
