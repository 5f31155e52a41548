// Stand-in for the InputSimulator package (namespace WindowsInput, not served): a keyboard that sends keystrokes
// and text to the focused program through SendInput; only the members PhonoWriter calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WindowsInput
{
    /// <summary>
    /// Simulated input
    /// </summary>
    public class InputSimulator
    {
        /// <summary>
        /// Value put with every input this simulator sends (dwExtraInfo), so a hook can tell them from the user's
        /// </summary>
        public static readonly IntPtr ExtraInfo = new IntPtr(0x5057);

        /// <summary>
        /// Simulated keyboard
        /// </summary>
        public IKeyboardSimulator Keyboard { get; } = new KeyboardSimulator();
    }

    /// <summary>
    /// Keystrokes and text sent to the focused program
    /// </summary>
    public interface IKeyboardSimulator
    {
        /// <summary>
        /// Presses and releases a key
        /// </summary>
        IKeyboardSimulator KeyPress(VirtualKeyCode keyCode);

        /// <summary>
        /// Presses a key while a modifier is held (e.g. Ctrl+C)
        /// </summary>
        IKeyboardSimulator ModifiedKeyStroke(VirtualKeyCode modifierKeyCode, VirtualKeyCode keyCode);

        /// <summary>
        /// Types the text, character by character, whatever the keyboard layout
        /// </summary>
        IKeyboardSimulator TextEntry(string text);
    }

    /// <summary>
    /// Windows virtual-key codes used
    /// </summary>
    public enum VirtualKeyCode : ushort
    {
        BACK = 0x08,
        CONTROL = 0x11,
        VK_C = 0x43
    }

    internal class KeyboardSimulator : IKeyboardSimulator
    {
        private const uint INPUT_KEYBOARD = 1;
        private const uint KEYEVENTF_KEYUP = 0x2;
        private const uint KEYEVENTF_UNICODE = 0x4;

        [StructLayout(LayoutKind.Sequential)]
        private struct Input
        {
            public uint Type;
            public InputData Data;
        }

        // Sized like the Win32 union, whose largest member is the mouse input
        [StructLayout(LayoutKind.Explicit)]
        private struct InputData
        {
            [FieldOffset(0)] public MouseInput Mouse;
            [FieldOffset(0)] public KeyboardInput Keyboard;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MouseInput
        {
            public int X;
            public int Y;
            public uint Data;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct KeyboardInput
        {
            public ushort VirtualKey;
            public ushort ScanCode;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint count, Input[] inputs, int size);

        public IKeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            Send(Key((ushort)keyCode, 0, 0), Key((ushort)keyCode, 0, KEYEVENTF_KEYUP));
            return this;
        }

        public IKeyboardSimulator ModifiedKeyStroke(VirtualKeyCode modifierKeyCode, VirtualKeyCode keyCode)
        {
            Send(Key((ushort)modifierKeyCode, 0, 0), Key((ushort)keyCode, 0, 0),
                Key((ushort)keyCode, 0, KEYEVENTF_KEYUP), Key((ushort)modifierKeyCode, 0, KEYEVENTF_KEYUP));
            return this;
        }

        public IKeyboardSimulator TextEntry(string text)
        {
            var inputs = new List<Input>();
            foreach (var character in text)
            {
                // A Unicode input carries the character in place of a key
                inputs.Add(Key(0, character, KEYEVENTF_UNICODE));
                inputs.Add(Key(0, character, KEYEVENTF_UNICODE | KEYEVENTF_KEYUP));
            }
            Send(inputs.ToArray());
            return this;
        }

        private static Input Key(ushort virtualKey, ushort scanCode, uint flags)
        {
            return new Input
            {
                Type = INPUT_KEYBOARD,
                Data = new InputData
                {
                    Keyboard = new KeyboardInput { VirtualKey = virtualKey, ScanCode = scanCode, Flags = flags, ExtraInfo = InputSimulator.ExtraInfo }
                }
            };
        }

        private static void Send(params Input[] inputs)
        {
            SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(Input)));
        }
    }
}
