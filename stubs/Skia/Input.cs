// Stand-in for the host runtime's Skia input nodes (_VL_Skia_.IO.Mouse, _VL_Skia_.IO.Keyboard): the
// state a mouse and a keyboard are left in by their notifications, read once a frame, and a key
// named by text matched against the keys held.
using System;
using System.Collections.Immutable;
using Stride.Core.Mathematics;
using VL.Core;
using VL.Lib.IO;

namespace _VL_Skia_.IO.Mouse
{
    public sealed class MouseState_P
    {
        public static MouseState_P Create(NodeContext context) => new MouseState_P();
        public static MouseState_P CreateDefault() => new MouseState_P();

        /// <summary>Gives the pointer position (first output) and whether the left button is held (fourth); the other outputs keep what they were given.</summary>
        public MouseState_P Update(IMouse mouse, ref Vector2 position, ref Vector2 output2, ref Vector2 output3, ref bool leftButton, ref bool button2, ref bool button3,
            ref Vector2 output7, ref int wheel, ref Vector2 output9, ref object output10)
        {
            position = mouse.Position;
            leftButton = (mouse.PressedButtons & MouseButtons.Left) != 0;
            return this;
        }
    }
}

namespace _VL_Skia_.IO.Keyboard
{
    public sealed class KeyboardState_P
    {
        public static KeyboardState_P Create(NodeContext context) => new KeyboardState_P();
        public static KeyboardState_P CreateDefault() => new KeyboardState_P();

        /// <summary>The keys held now.</summary>
        public KeyboardState_P Update(IKeyboard keyboard, out ImmutableHashSet<Keys> pressedKeys)
        {
            pressedKeys = keyboard.PressedKeys;
            return this;
        }
    }

    public sealed class KeyMatch_P
    {
        public static KeyMatch_P Create(NodeContext context) => new KeyMatch_P();
        public static KeyMatch_P CreateDefault() => new KeyMatch_P();

        /// <summary>True while the key of that name is among the keys held, whatever else is held.</summary>
        public KeyMatch_P Update(ImmutableHashSet<Keys> pressedKeys, string keyName, out bool match)
        {
            match = Enum.TryParse<Keys>(keyName, out var key) && pressedKeys.Contains(key);
            return this;
        }
    }
}
