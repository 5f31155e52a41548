using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Jalmebex.PhonoWriter.Client.Utils
{
    /// <summary>
    /// Surveillance et accès au presse-papiers
    /// </summary>
    public class ClipboardService
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        private static ClipboardService _instance;

        // Message-only window that receives the clipboard notifications while a handler is registered
        private HwndSource _source;

        private event EventHandler ClipboardUpdated;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

        private ClipboardService()
        {
        }

        /// <summary>
        /// Single instance of the service
        /// </summary>
        public static ClipboardService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ClipboardService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Calls the handler on every clipboard change
        /// </summary>
        /// <param name="handler">Handler</param>
        public void AcquireClipboard(EventHandler handler)
        {
            if (_source == null)
            {
                _source = new HwndSource(new HwndSourceParameters("PhonoWriterClipboard") { ParentWindow = HWND_MESSAGE, WindowStyle = 0 });
                _source.AddHook(WndProc);
                AddClipboardFormatListener(_source.Handle);
            }
            ClipboardUpdated += handler;
        }

        /// <summary>
        /// Stops calling the handler; the listening window is closed with the last handler
        /// </summary>
        /// <param name="handler">Handler</param>
        public void ReleaseClipboard(EventHandler handler)
        {
            ClipboardUpdated -= handler;
            if (ClipboardUpdated == null && _source != null)
            {
                RemoveClipboardFormatListener(_source.Handle);
                _source.RemoveHook(WndProc);
                _source.Dispose();
                _source = null;
            }
        }

        /// <summary>
        /// Gets the text of the clipboard (empty when it holds no text)
        /// </summary>
        public string GetText()
        {
            return Clipboard.GetText();
        }

        /// <summary>
        /// Puts the text in the clipboard
        /// </summary>
        public void SetText(string text)
        {
            Clipboard.SetText(text);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
            {
                ClipboardUpdated?.Invoke(this, EventArgs.Empty);
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
