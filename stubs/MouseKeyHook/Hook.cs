// Stand-in for the MouseKeyHook package (namespace Gma.System.MouseKeyHook, not served): global keyboard and
// mouse events on the Windows low-level hooks (WH_KEYBOARD_LL, WH_MOUSE_LL); only the members the spy service uses.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Gma.System.MouseKeyHook
{
    /// <summary>
    /// Keyboard and mouse events of the whole session. The hooks run on the thread that subscribes, which must pump
    /// messages; a hook is installed with the first handler of its kind and removed by Dispose.
    /// </summary>
    public interface IKeyboardMouseEvents : IDisposable
    {
        /// <summary>
        /// A key goes down; Handled (or SuppressKeyPress) keeps it from the focused program, and no KeyPress follows
        /// </summary>
        event EventHandler<KeyEventArgsExt> KeyDown;

        /// <summary>
        /// The character(s) the key down writes in the keyboard layout of the focused program
        /// </summary>
        event EventHandler<KeyPressEventArgsExt> KeyPress;

        /// <summary>
        /// A key goes up; Handled keeps it from the focused program
        /// </summary>
        event EventHandler<KeyEventArgsExt> KeyUp;

        event EventHandler<MouseEventExtArgs> MouseDown;

        event EventHandler<MouseEventExtArgs> MouseUp;
    }

    /// <summary>
    /// Factory of the hooks
    /// </summary>
    public static class Hook
    {
        /// <summary>
        /// Events of every program of the session
        /// </summary>
        public static IKeyboardMouseEvents GlobalEvents()
        {
            return new GlobalEvents();
        }
    }

    internal sealed class GlobalEvents : IKeyboardMouseEvents
    {
        private const int WH_KEYBOARD_LL = 13;
        private const int WH_MOUSE_LL = 14;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int VK_SHIFT = 0x10;
        private const int VK_CONTROL = 0x11;
        private const int VK_MENU = 0x12;
        private const int VK_CAPITAL = 0x14;
        // ToUnicodeEx flag (Windows 10 1607 and later): the keyboard state is left as it is, so a dead key
        // still waits for its letter in the focused program
        private const uint KEEP_KEYBOARD_STATE = 0x4;

        private delegate IntPtr HookProc(int code, IntPtr message, IntPtr data);

        [StructLayout(LayoutKind.Sequential)]
        private struct KeyboardData
        {
            public int VirtualKey;
            public int ScanCode;
            public int Flags;
            public int Time;
            public IntPtr ExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MouseData
        {
            public Point Point;
            public int Data;
            public int Flags;
            public int Time;
            public IntPtr ExtraInfo;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowsHookEx(int id, HookProc proc, IntPtr module, int threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hook);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr message, IntPtr data);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetModuleHandle(string name);

        [DllImport("user32.dll")]
        private static extern short GetAsyncKeyState(int key);

        [DllImport("user32.dll")]
        private static extern short GetKeyState(int key);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr window, IntPtr processId);

        [DllImport("user32.dll")]
        private static extern IntPtr GetKeyboardLayout(int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int ToUnicodeEx(int key, int scanCode, byte[] state, [Out] StringBuilder buffer, int size, uint flags, IntPtr layout);

        // The delegates are kept in fields so the collector leaves them alive while Windows calls them
        private readonly HookProc _keyboardProc;
        private readonly HookProc _mouseProc;
        private IntPtr _keyboardHook;
        private IntPtr _mouseHook;

        private EventHandler<KeyEventArgsExt> _keyDown;
        private EventHandler<KeyPressEventArgsExt> _keyPress;
        private EventHandler<KeyEventArgsExt> _keyUp;
        private EventHandler<MouseEventExtArgs> _mouseDown;
        private EventHandler<MouseEventExtArgs> _mouseUp;

        // Dead key (accent) waiting for the next character
        private char _deadKey;

        // Last button down, to count double clicks
        private MouseButtons _lastButton;
        private int _lastTime;
        private Point _lastPoint;
        private int _lastClicks;

        public GlobalEvents()
        {
            _keyboardProc = KeyboardProc;
            _mouseProc = MouseProc;
        }

        public event EventHandler<KeyEventArgsExt> KeyDown { add { HookKeyboard(); _keyDown += value; } remove { _keyDown -= value; } }

        public event EventHandler<KeyPressEventArgsExt> KeyPress { add { HookKeyboard(); _keyPress += value; } remove { _keyPress -= value; } }

        public event EventHandler<KeyEventArgsExt> KeyUp { add { HookKeyboard(); _keyUp += value; } remove { _keyUp -= value; } }

        public event EventHandler<MouseEventExtArgs> MouseDown { add { HookMouse(); _mouseDown += value; } remove { _mouseDown -= value; } }

        public event EventHandler<MouseEventExtArgs> MouseUp { add { HookMouse(); _mouseUp += value; } remove { _mouseUp -= value; } }

        public void Dispose()
        {
            if (_keyboardHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_keyboardHook);
                _keyboardHook = IntPtr.Zero;
            }
            if (_mouseHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_mouseHook);
                _mouseHook = IntPtr.Zero;
            }
        }

        private void HookKeyboard()
        {
            if (_keyboardHook == IntPtr.Zero)
            {
                _keyboardHook = Install(WH_KEYBOARD_LL, _keyboardProc);
            }
        }

        private void HookMouse()
        {
            if (_mouseHook == IntPtr.Zero)
            {
                _mouseHook = Install(WH_MOUSE_LL, _mouseProc);
            }
        }

        private static IntPtr Install(int id, HookProc proc)
        {
            var hook = SetWindowsHookEx(id, proc, GetModuleHandle(null), 0);
            if (hook == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            return hook;
        }

        private IntPtr KeyboardProc(int code, IntPtr message, IntPtr data)
        {
            if (code >= 0)
            {
                var key = (KeyboardData)Marshal.PtrToStructure(data, typeof(KeyboardData));
                var args = new KeyEventArgsExt((Keys)key.VirtualKey | Modifiers(), key.ExtraInfo);
                var kind = message.ToInt32();

                if (kind == WM_KEYDOWN || kind == WM_SYSKEYDOWN)
                {
                    _keyDown?.Invoke(this, args);

                    // Keys pressed with Alt alone (WM_SYSKEYDOWN) call menus and write nothing
                    if (kind == WM_KEYDOWN && !args.Handled && _keyPress != null)
                    {
                        foreach (var character in Characters(key))
                        {
                            _keyPress(this, new KeyPressEventArgsExt(character, key.ExtraInfo));
                        }
                    }
                }
                else if (kind == WM_KEYUP || kind == WM_SYSKEYUP)
                {
                    _keyUp?.Invoke(this, args);
                }

                if (args.Handled)
                {
                    // A non-zero result keeps the key from the focused program
                    return new IntPtr(1);
                }
            }
            return CallNextHookEx(IntPtr.Zero, code, message, data);
        }

        private IntPtr MouseProc(int code, IntPtr message, IntPtr data)
        {
            if (code >= 0)
            {
                var mouse = (MouseData)Marshal.PtrToStructure(data, typeof(MouseData));
                var kind = message.ToInt32();

                switch (kind)
                {
                    case WM_LBUTTONDOWN:
                        _mouseDown?.Invoke(this, new MouseEventExtArgs(MouseButtons.Left, Clicks(MouseButtons.Left, mouse), mouse.Point));
                        break;
                    case WM_RBUTTONDOWN:
                        _mouseDown?.Invoke(this, new MouseEventExtArgs(MouseButtons.Right, Clicks(MouseButtons.Right, mouse), mouse.Point));
                        break;
                    case WM_MBUTTONDOWN:
                        _mouseDown?.Invoke(this, new MouseEventExtArgs(MouseButtons.Middle, Clicks(MouseButtons.Middle, mouse), mouse.Point));
                        break;
                    case WM_LBUTTONUP:
                        _mouseUp?.Invoke(this, new MouseEventExtArgs(MouseButtons.Left, _lastClicks, mouse.Point));
                        break;
                    case WM_RBUTTONUP:
                        _mouseUp?.Invoke(this, new MouseEventExtArgs(MouseButtons.Right, _lastClicks, mouse.Point));
                        break;
                    case WM_MBUTTONUP:
                        _mouseUp?.Invoke(this, new MouseEventExtArgs(MouseButtons.Middle, _lastClicks, mouse.Point));
                        break;
                }
            }
            return CallNextHookEx(IntPtr.Zero, code, message, data);
        }

        private static Keys Modifiers()
        {
            var modifiers = Keys.None;
            if (GetAsyncKeyState(VK_SHIFT) < 0)
            {
                modifiers |= Keys.Shift;
            }
            if (GetAsyncKeyState(VK_CONTROL) < 0)
            {
                modifiers |= Keys.Control;
            }
            if (GetAsyncKeyState(VK_MENU) < 0)
            {
                modifiers |= Keys.Alt;
            }
            return modifiers;
        }

        /// <summary>
        /// Characters the key writes, read from the keyboard layout of the focused program; a dead key writes
        /// nothing and is put together with the next character (^ then e gives ê)
        /// </summary>
        private string Characters(KeyboardData key)
        {
            var state = new byte[256];
            state[VK_SHIFT] = (byte)(GetAsyncKeyState(VK_SHIFT) < 0 ? 0x80 : 0);
            state[VK_CONTROL] = (byte)(GetAsyncKeyState(VK_CONTROL) < 0 ? 0x80 : 0);
            state[VK_MENU] = (byte)(GetAsyncKeyState(VK_MENU) < 0 ? 0x80 : 0);
            state[VK_CAPITAL] = (byte)(GetKeyState(VK_CAPITAL) & 1);

            var layout = GetKeyboardLayout(GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero));
            var buffer = new StringBuilder(8);
            var count = ToUnicodeEx(key.VirtualKey, key.ScanCode, state, buffer, buffer.Capacity, KEEP_KEYBOARD_STATE, layout);

            if (count < 0)
            {
                _deadKey = buffer[0];
                return string.Empty;
            }
            if (count == 0)
            {
                return string.Empty;
            }

            var text = buffer.ToString(0, count);
            if (_deadKey != '\0')
            {
                text = Compose(_deadKey, text);
                _deadKey = '\0';
            }
            return text;
        }

        /// <summary>
        /// Accent of a dead key put on the character typed after it
        /// </summary>
        private static string Compose(char deadKey, string text)
        {
            char accent;
            switch (deadKey)
            {
                case '^': accent = '\u0302'; break;
                case '¨': case '"': accent = '\u0308'; break;
                case '`': accent = '\u0300'; break;
                case '´': case '\'': accent = '\u0301'; break;
                case '~': accent = '\u0303'; break;
                case '¸': accent = '\u0327'; break;
                default: return deadKey + text;
            }

            if (text[0] == deadKey || text.Normalize(NormalizationForm.FormD).IndexOf(accent) >= 0)
            {
                // The dead key is pending in the keyboard state that the focused program shares: the layout
                // composed the text already (ê, or the accent itself before a space or a letter without it)
                return text;
            }

            if (text == " ")
            {
                // A space after a dead key writes the accent itself
                return deadKey.ToString();
            }

            var composed = (text + accent).Normalize(NormalizationForm.FormC);
            // Without a letter bearing that accent, the accent and the character are both written
            return composed.Length == 1 ? composed : deadKey + text;
        }

        private int Clicks(MouseButtons button, MouseData mouse)
        {
            var size = SystemInformation.DoubleClickSize;
            var second = button == _lastButton && _lastClicks == 1
                && unchecked(mouse.Time - _lastTime) <= SystemInformation.DoubleClickTime
                && Math.Abs(mouse.Point.X - _lastPoint.X) <= size.Width / 2
                && Math.Abs(mouse.Point.Y - _lastPoint.Y) <= size.Height / 2;

            _lastButton = button;
            _lastTime = mouse.Time;
            _lastPoint = mouse.Point;
            _lastClicks = second ? 2 : 1;

            return _lastClicks;
        }
    }
}
