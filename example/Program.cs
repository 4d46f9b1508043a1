// The host's part: loads the library as the host runtime does (runs its initializer), creates the
// application node and a PointEditor with a root node context, and runs frames as standard input
// commands them. Each frame updates the application node, hands the notifications given since the
// last frame to the editor's layer, then updates the editor with its pins. Coordinates are in the
// view's space, -1 to 1 on both axes, y growing downward. Commands, one a line:
//   move|down|up|double X Y, key|keyup NAME, set PIN VALUE, frame [N], render FILE, print
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SkiaSharp;
using Stride.Core.Mathematics;
using VL.AppServices;
using VL.AppServices.CompilerServices;
using VL.Core;
using VL.Core.Import;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using _VL_EditingFramework_Skia_;
using _VL_EditingFramework_Skia_.Graphics.Skia;

var factory = new VLFactory();
H6rm2cLj0UALqDyqHSchlsInitializer.Default.Init(factory);
foreach (var (name, path) in factory.Paths)
    Console.WriteLine($"initializer registered {name} at '{path}'");

var app = VL_EditingFramework_SkiaApplication_P.Create(NodeContext.CurrentRoot);
var editor = PointEditor_P.Create(NodeContext.CurrentRoot);
Console.WriteLine($"created {app.GetType().Name} #{app.Identity} and {editor.GetType().Name} #{editor.Identity}");

// The pins of PointEditor_P.Update by name without spaces, each holding its default until set:
// the serialized one, else the type's as the runtime makes it (an RGBA's is opaque white).
var update = typeof(PointEditor_P).GetMethod(nameof(PointEditor_P.Update));
var parameters = update.GetParameters();
var pinValues = new object[parameters.Length];
var pins = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
foreach (var p in parameters.Where(p => !p.IsOut))
{
    pins[p.GetCustomAttribute<PinAttribute>().Name.Replace(" ", "")] = p.Position;
    var serialized = p.GetCustomAttribute<SerializedDefaultValueAttribute>();
    pinValues[p.Position] = serialized != null ? Read(p.ParameterType, serialized.Value)
        : p.ParameterType == typeof(Color4) ? _CoreLibBasics_.Color.RGBA._Operations_.CreateDefault()
        : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
}

var firstOut = pins.Count;
VL.Skia.ILayer layer = null;
var pending = new List<INotification>();
var frames = 0;

void Frame()
{
    app = app.Update();
    foreach (var notification in pending)
        layer?.Notify(notification);
    pending.Clear();
    editor = (PointEditor_P)update.Invoke(editor, pinValues);
    layer = (VL.Skia.ILayer)pinValues[firstOut];
    frames++;
}

void Print()
{
    Console.WriteLine("points: " + string.Join(" ", ((Spread<Vector2>)pinValues[firstOut + 1]).Select(p => FormattableString.Invariant($"({p.X:0.###}, {p.Y:0.###})"))));
    Console.WriteLine("ids: " + string.Join(" ", (Spread<int>)pinValues[firstOut + 2]));
    Console.WriteLine($"idle: {pinValues[firstOut + 3]}");
}

Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#"))
        continue;
    Vector2 At() => ReadAs<Vector2>(words[1] + "," + words[2]);
    switch (words[0])
    {
        case "move": pending.Add(new MouseMoveNotification(At())); break;
        case "down": pending.Add(new MouseDownNotification(At(), MouseButtons.Left)); break;
        case "up": pending.Add(new MouseUpNotification(At(), MouseButtons.Left)); break;
        case "double": pending.Add(new MouseDoubleClickNotification(At(), MouseButtons.Left)); break;
        case "key": pending.Add(new KeyDownNotification(Enum.Parse<Keys>(words[1]))); break;
        case "keyup": pending.Add(new KeyUpNotification(Enum.Parse<Keys>(words[1]))); break;
        case "set":
            var pin = pins[words[1]];
            pinValues[pin] = Read(parameters[pin].ParameterType, words.Length > 2 ? words[2] : "");
            break;
        case "frame":
            var count = words.Length > 1 ? int.Parse(words[1]) : 1;
            for (var i = 0; i < count; i++)
                Frame();
            Console.WriteLine($"frame {frames}");
            break;
        case "render": Render(words[1]); break;
        case "print": Print(); break;
        default: Console.WriteLine($"unknown command: {line}"); break;
    }
}

Print();
((IDisposable)editor).Dispose();
((IDisposable)app).Dispose();
Console.WriteLine($"disposed {editor.GetType().Name} and {app.GetType().Name} after {frames} frames");

// The renderer's part: the view space onto a 512×512 PNG over a dark background.
void Render(string file)
{
    using var bitmap = new SKBitmap(512, 512);
    using (var canvas = new SKCanvas(bitmap))
    {
        canvas.Clear(new SKColor(0x20, 0x20, 0x20));
        canvas.Translate(256, 256);
        canvas.Scale(256);
        layer?.Render(canvas);
    }
    using (var stream = System.IO.File.Create(file))
        bitmap.Encode(stream, SKEncodedImageFormat.Png, 100);
    Console.WriteLine($"rendered {file}");
}

static T ReadAs<T>(string text) => (T)Read(typeof(T), text);

// A pin value as text: points as "x,y x,y", other types as the runtime reads serialized pin values.
static object Read(Type type, string text) => type == typeof(Spread<Vector2>)
    ? text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(ReadAs<Vector2>).ToSpread()
    : typeof(CompilationHelper).GetMethod(nameof(CompilationHelper.Deserialize)).MakeGenericMethod(type).Invoke(null, new object[] { text, false, "", "" });
