// Stand-in for the MouseKeyHook package (namespace Gma.System.MouseKeyHook, not served): arguments of the
// hook events; only the members the spy service uses.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gma.System.MouseKeyHook
{
    /// <summary>
    /// Key of a low-level keyboard event
    /// </summary>
    public class KeyEventArgsExt : KeyEventArgs
    {
        /// <summary>
        /// Value the sender of an injected key put with it (0 for the keyboard)
        /// </summary>
        public IntPtr ExtraInfo { get; }

        public KeyEventArgsExt(Keys keyData, IntPtr extraInfo) : base(keyData)
        {
            ExtraInfo = extraInfo;
        }
    }

    /// <summary>
    /// Character written by a low-level keyboard event
    /// </summary>
    public class KeyPressEventArgsExt : KeyPressEventArgs
    {
        /// <summary>
        /// Value the sender of an injected key put with it (0 for the keyboard)
        /// </summary>
        public IntPtr ExtraInfo { get; }

        public KeyPressEventArgsExt(char keyChar, IntPtr extraInfo) : base(keyChar)
        {
            ExtraInfo = extraInfo;
        }
    }

    /// <summary>
    /// Button and screen position of a low-level mouse event; Clicks is 2 for the second click of a double click
    /// </summary>
    public class MouseEventExtArgs : MouseEventArgs
    {
        public MouseEventExtArgs(MouseButtons button, int clicks, Point point) : base(button, clicks, point.X, point.Y, 0)
        {
        }
    }
}
