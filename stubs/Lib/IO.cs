// Stand-in for the host runtime's VL.Lib.IO devices and notifications: a mouse and a keyboard that
// carry the notifications the renderer gives them, keep the state those notifications leave (pointer
// position, buttons and keys held) and pass each notification on to their subscribers.
using System;
using System.Collections.Immutable;
using System.Reactive.Subjects;
using Stride.Core.Mathematics;
using VL.Lib.IO.Notifications;

namespace VL.Lib.IO
{
    [Flags]
    public enum MouseButtons { None = 0, Left = 1, Right = 2, Middle = 4 }

    public enum Keys { None, Back, Space, Delete, ShiftKey, ControlKey, A, C, Q, V, X, Z }

    public interface IMouse
    {
        Vector2 Position { get; }
        MouseButtons PressedButtons { get; }
        IObservable<MouseNotification> Notifications { get; }
    }

    public interface IKeyboard
    {
        ImmutableHashSet<Keys> PressedKeys { get; }
        IObservable<KeyNotification> Notifications { get; }
    }

    public interface ITouchDevice { }

    public sealed class Mouse : IMouse
    {
        private readonly Subject<MouseNotification> notifications = new Subject<MouseNotification>();
        public Vector2 Position { get; private set; }
        public MouseButtons PressedButtons { get; private set; }
        public IObservable<MouseNotification> Notifications => notifications;

        public void Push(MouseNotification notification)
        {
            Position = notification.Position;
            if (notification is MouseDownNotification down)
                PressedButtons |= down.Buttons;
            else if (notification is MouseUpNotification up)
                PressedButtons &= ~up.Buttons;
            notifications.OnNext(notification);
        }
    }

    public sealed class Keyboard : IKeyboard
    {
        private readonly Subject<KeyNotification> notifications = new Subject<KeyNotification>();
        public ImmutableHashSet<Keys> PressedKeys { get; private set; } = ImmutableHashSet<Keys>.Empty;
        public IObservable<KeyNotification> Notifications => notifications;

        public void Push(KeyNotification notification)
        {
            PressedKeys = notification is KeyDownNotification ? PressedKeys.Add(notification.KeyCode) : PressedKeys.Remove(notification.KeyCode);
            notifications.OnNext(notification);
        }
    }
}

namespace VL.Lib.IO.Notifications
{
    public interface INotification { }

    public abstract class MouseNotification : INotification
    {
        protected MouseNotification(Vector2 position) { Position = position; }
        public Vector2 Position { get; }
    }

    public sealed class MouseMoveNotification : MouseNotification
    {
        public MouseMoveNotification(Vector2 position) : base(position) { }
    }

    public abstract class MouseButtonNotification : MouseNotification
    {
        protected MouseButtonNotification(Vector2 position, MouseButtons buttons) : base(position) { Buttons = buttons; }
        public MouseButtons Buttons { get; }
    }

    public sealed class MouseDownNotification : MouseButtonNotification
    {
        public MouseDownNotification(Vector2 position, MouseButtons buttons) : base(position, buttons) { }
    }

    public sealed class MouseUpNotification : MouseButtonNotification
    {
        public MouseUpNotification(Vector2 position, MouseButtons buttons) : base(position, buttons) { }
    }

    public sealed class MouseDoubleClickNotification : MouseButtonNotification
    {
        public MouseDoubleClickNotification(Vector2 position, MouseButtons buttons) : base(position, buttons) { }
    }

    public abstract class KeyNotification : INotification
    {
        protected KeyNotification(Keys keyCode) { KeyCode = keyCode; }
        public Keys KeyCode { get; }
    }

    public sealed class KeyDownNotification : KeyNotification
    {
        public KeyDownNotification(Keys keyCode) : base(keyCode) { }
    }

    public sealed class KeyUpNotification : KeyNotification
    {
        public KeyUpNotification(Keys keyCode) : base(keyCode) { }
    }

    public static class NotificationHelpers
    {
        public static bool IsMouseDoubleClick(MouseNotification notification) => notification is MouseDoubleClickNotification;
    }
}
