// Stand-in for the host runtime's Skia Console node: a layer that draws nothing and takes the
// notifications the renderer passes to the layer tree, handing them to the mouse and keyboard it
// outputs and to its notification stream.
using System;
using System.Reactive.Subjects;
using SkiaSharp;
using VL.Core;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;

namespace VL.Skia
{
    public sealed class Console : ILayer
    {
        private readonly Subject<INotification> notifications = new Subject<INotification>();
        public Mouse Mouse { get; } = new Mouse();
        public Keyboard Keyboard { get; } = new Keyboard();
        public IObservable<INotification> Notifications => notifications;

        public void Render(SKCanvas canvas) { }

        public bool Notify(INotification notification)
        {
            if (notification is MouseNotification mouse)
                Mouse.Push(mouse);
            else if (notification is KeyNotification key)
                Keyboard.Push(key);
            notifications.OnNext(notification);
            return false;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Console
{
    public static partial class _Operations_
    {
        public static void Create_H(NodeContext context, out VL.Skia.Console output) => output = new VL.Skia.Console();

        public static void Update_H(VL.Skia.Console input, out VL.Skia.Console output, out VL.Skia.ILayer layer, out IMouse mouse,
            out IKeyboard keyboard, out ITouchDevice touchDevice, out IObservable<INotification> notifications)
        {
            output = input ?? new VL.Skia.Console();
            layer = output;
            mouse = output.Mouse;
            keyboard = output.Keyboard;
            touchDevice = null;
            notifications = output.Notifications;
        }
    }
}
