using Gma.System.MouseKeyHook;
using Jalmebex.PhonoWriter.Client.Classes;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Core.Services.Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Text;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Threading;
using WindowsInput;
using Clipboard = System.Windows.Forms.Clipboard;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;
using MouseButtons = System.Windows.Forms.MouseButtons;
using SendKeys = System.Windows.Forms.SendKeys;
using SystemInformation = System.Windows.Forms.SystemInformation;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService
{
    /// <summary>
    /// Spy of the keyboard and mouse in the other programs: follows the word typed in the focused program through its
    /// handler (ProcessesRegistry), raises the text events, keeps the blocked keys for the App and applies predictions.
    /// Hook callbacks only update the word and post the events to the UI thread: anything that sends keys and waits
    /// for the focused program runs outside them, while the hooks keep being served.
    /// </summary>
    public class SpyService : ISpyService, ITextProvider
    {
        #region Private variables
        private const uint PM_NOREMOVE = 0x0;
        private const uint GA_ROOT = 2;

        /// <summary>
        /// Time given to a program to move its caret or selection after a click, before it is read (ms)
        /// </summary>
        private const int ReadDelay = 100;

        /// <summary>
        /// Longest wait for the focused program to copy or to take the focus (ms)
        /// </summary>
        private const int WaitTimeout = 500;

        /// <summary>
        /// Characters read on each side of the caret through UI Automation
        /// </summary>
        private const int Span = 64;

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr window);

        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr window, out int processId);

        [DllImport("user32.dll")]
        private static extern IntPtr WindowFromPoint(System.Drawing.Point point);

        [DllImport("user32.dll")]
        private static extern IntPtr GetAncestor(IntPtr window, uint flags);

        [DllImport("user32.dll")]
        private static extern uint GetClipboardSequenceNumber();

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out MSG message, IntPtr window, uint min, uint max, uint remove);

        private readonly ProcessesRegistry _registry;
        private readonly Dispatcher _dispatcher;
        private readonly int _processId;

        private readonly HashSet<Keys> _blockedKeys = new HashSet<Keys>();
        private readonly List<IntPtr> _blockedWindows = new List<IntPtr>();

        // Blocked keys kept from the program at key down, whose key up is kept too
        private readonly HashSet<Keys> _swallowedKeys = new HashSet<Keys>();

        // Keys down that wrote text or came with Ctrl, Alt or Shift; the others (Escape, F-keys, arrows...) are raised at key up
        private readonly HashSet<Keys> _textKeys = new HashSet<Keys>();
        private Keys _lastKey;

        private bool _limited;

        // Window followed, and the last one of another program
        private IntPtr _window;
        private IntPtr _lastWindow;

        // Keys sent by SendKeys (TryGetTextByCaret) are not followed
        private bool _sending;

        // Left button down outside PhonoWriter
        private bool _clicking;
        private System.Drawing.Point _downLocation;
        private int _clicks;
        #endregion

        #region Public events
        public event EventHandler<KeyEventArgs> KeyDown;
        public event EventHandler<KeyEventArgs> KeyUp;
        public event EventHandler PunctuationFound;
        public event EventHandler<SeparatorFoundArgs> SeparatorFound;
        public event EventHandler<TextFoundArgs> TextFound;
        #endregion

        #region Properties
        public FetchTypeEnum FetchType { get; set; }

        public bool IsPaused { get; private set; }

        public Log Log { get; }

        /// <summary>
        /// Hooks, from Start to Stop
        /// </summary>
        public IKeyboardMouseEvents GlobalEvents { get; private set; }

        /// <summary>
        /// Handler of the followed program
        /// </summary>
        private ISpyProcess Current => _registry.Current;
        #endregion

        #region Constructor
        /// <summary>
        /// The hooks are installed by Start
        /// </summary>
        public SpyService()
        {
            Log = new Log(((App)Application.Current).LogService, GetType().Name);
            _dispatcher = Application.Current.Dispatcher;
            _processId = Process.GetCurrentProcess().Id;
            _registry = new ProcessesRegistry();
        }
        #endregion

        #region Start / Stop
        /// <summary>
        /// Installs the hooks on the calling (UI) thread and starts with a new word
        /// </summary>
        /// <param name="limited">Keyboard only: clicks and selections are not followed</param>
        public void Start(bool limited = false)
        {
            Stop();
            Clear();

            _limited = limited;

            GlobalEvents = Hook.GlobalEvents();
            GlobalEvents.KeyDown += GlobalEvents_KeyDown;
            GlobalEvents.KeyPress += GlobalEvents_KeyPress;
            GlobalEvents.KeyUp += GlobalEvents_KeyUp;

            if (!limited)
            {
                GlobalEvents.MouseDown += GlobalEvents_MouseDown;
                GlobalEvents.MouseUp += GlobalEvents_MouseUp;
            }

            Log.Info("Started{0}", limited ? " (keyboard only)" : "");
        }

        /// <summary>
        /// Removes the hooks
        /// </summary>
        public void Stop()
        {
            if (GlobalEvents == null)
            {
                return;
            }

            GlobalEvents.Dispose();
            GlobalEvents = null;
        }

        /// <summary>
        /// The hooks are removed until Resume
        /// </summary>
        public void Pause()
        {
            IsPaused = true;
            Stop();
        }

        public void Resume()
        {
            IsPaused = false;
            Start(_limited);
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Forgets the followed window and word, and the keys held
        /// </summary>
        public void Clear()
        {
            FetchType = FetchTypeEnum.Typing;
            _window = IntPtr.Zero;
            _swallowedKeys.Clear();
            _textKeys.Clear();
            Current.Activate();
        }
        #endregion

        #region Blocking
        public void Block(Keys key)
        {
            _blockedKeys.Add(key);
        }

        public void BlockKeys(List<Keys> keys)
        {
            _blockedKeys.UnionWith(keys);
        }

        public void Unblock(Keys key)
        {
            _blockedKeys.Remove(key);
        }

        public void UnblockKeys(List<Keys> keys)
        {
            _blockedKeys.ExceptWith(keys);
        }

        /// <summary>
        /// Typing in the window is not followed (it is its own text provider); the blocked keys still work there
        /// </summary>
        public void BlockWindow(Window window)
        {
            _blockedWindows.Add(new WindowInteropHelper(window).Handle);
        }
        #endregion

        #region Apply
        /// <summary>
        /// Puts the focus back in the program written to, lets its handler replace the text, then reports what now
        /// precedes the caret: the prediction as the previous word after the space typed, else a punctuation
        /// </summary>
        public void Apply(string text, string prediction)
        {
            Log.Debug("Apply [text : '{0}', prediction : '{1}', fetch : {2}]", text, prediction, FetchType);

            FocusLastWindow();
            Current.Replace(FetchType, text, prediction);
            Raise(string.Empty, FetchTypeEnum.Typing);
        }

        public void FocusLastWindow()
        {
            if (_lastWindow == IntPtr.Zero || GetForegroundWindow() == _lastWindow)
            {
                return;
            }

            SetForegroundWindow(_lastWindow);
            Wait(() => GetForegroundWindow() == _lastWindow, WaitTimeout);
        }

        public string GetPreviousWord()
        {
            return Current.GetPreviousWord();
        }

        /// <summary>
        /// Sends the keystrokes of a replacement to the focused program: one backspace per letter to erase, then the text
        /// </summary>
        internal virtual void Send(int erase, string text)
        {
            for (var i = 0; i < erase; i++)
            {
                InputUtil.Keyboard.KeyPress(VirtualKeyCode.BACK);
            }
            InputUtil.Keyboard.TextEntry(text);
        }

        /// <summary>
        /// Waits until done or the timeout while the hooks keep being served (PeekMessage runs the pending hook
        /// calls), so the keys sent reach the focused program meanwhile
        /// </summary>
        protected static void Wait(Func<bool> done, int timeout)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeout)
            {
                PeekMessage(out _, IntPtr.Zero, 0, 0, PM_NOREMOVE);
                Thread.Sleep(5);
            }
        }
        #endregion

        #region Reading text
        /// <summary>
        /// The selected text of the focused field
        /// </summary>
        public string TryGetPreviousWordByUIAutomation()
        {
            return ReadCaret(caret => caret.GetText(-1));
        }

        /// <summary>
        /// The whole word the caret is in
        /// </summary>
        public string TryGetTextByUIAutomationClick()
        {
            return ReadCaret(caret => Tail(Before(caret)) + Head(After(caret)));
        }

        /// <summary>
        /// The word before the one at the caret, separated from it by spaces or line breaks only
        /// </summary>
        public string TryGetTextByUIAutomationSelection()
        {
            return ReadCaret(caret =>
            {
                var before = Before(caret);
                // The letters of the current word and the spaces before them are passed over; a punctuation sign
                // there leaves no word
                before = before.Substring(0, before.Length - Tail(before).Length).TrimEnd();
                return Tail(before);
            });
        }

        /// <summary>
        /// Selects the whole word the caret is in
        /// </summary>
        public void TrySelectCurrentWordByAutomation()
        {
            ReadCaret<object>(caret =>
            {
                var word = caret.Clone();
                word.MoveEndpointByUnit(TextPatternRangeEndpoint.Start, TextUnit.Character, -Tail(Before(caret)).Length);
                word.MoveEndpointByUnit(TextPatternRangeEndpoint.End, TextUnit.Character, Head(After(caret)).Length);
                word.Select();
                return null;
            });
        }

        /// <summary>
        /// Ctrl+C in the focused program, then the clipboard
        /// </summary>
        public string TryGetTextByClipboard()
        {
            return Copy(() => InputUtil.Keyboard.ModifiedKeyStroke(VirtualKeyCode.CONTROL, VirtualKeyCode.VK_C));
        }

        public string TryGetTextByClipboardWithSelection()
        {
            // The current word is selected to be copied, then the caret is put back
            var caret = ReadCaret(c => c);
            TrySelectCurrentWordByAutomation();
            var text = TryGetTextByClipboard();
            ReadCaret<object>(c =>
            {
                caret?.Select();
                return null;
            });

            return text;
        }

        public string TryGetTextByCaret(bool select = false)
        {
            _sending = true;
            try
            {
                // Ctrl+Shift+Left selects back to the start of the word at the caret, Ctrl+C copies, Right puts the caret back
                var text = Copy(() => SendKeys.SendWait(select ? "^c" : "^+{LEFT}^c"));
                if (!select)
                {
                    SendKeys.SendWait("{RIGHT}");
                    Wait(() => false, ReadDelay);
                }
                return text;
            }
            finally
            {
                _sending = false;
            }
        }

        /// <summary>
        /// Runs the copy and reads the clipboard once the focused program has filled it
        /// </summary>
        /// <returns>The copied text, null if nothing was copied</returns>
        private string Copy(Action copy)
        {
            var sequence = GetClipboardSequenceNumber();
            copy();
            Wait(() => GetClipboardSequenceNumber() != sequence, WaitTimeout);

            try
            {
                return GetClipboardSequenceNumber() != sequence && Clipboard.ContainsText() ? Clipboard.GetText() : null;
            }
            catch (ExternalException ex)
            {
                Log.Debug("Clipboard not readable : {0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads through the caret (or selection) range of the focused text field
        /// </summary>
        /// <returns>What read returns, null if the field gives no text through UI Automation</returns>
        private T ReadCaret<T>(Func<TextPatternRange, T> read) where T : class
        {
            try
            {
                var element = AutomationElement.FocusedElement;
                object pattern;

                if (element == null || !element.TryGetCurrentPattern(TextPattern.Pattern, out pattern))
                {
                    return null;
                }

                var ranges = ((TextPattern)pattern).GetSelection();
                return ranges.Length > 0 ? read(ranges[0]) : null;
            }
            catch (Exception ex) when (ex is ElementNotAvailableException || ex is InvalidOperationException || ex is COMException)
            {
                Log.Debug("UI Automation : {0}", ex.Message);
                return null;
            }
        }

        private static string Before(TextPatternRange caret)
        {
            var range = caret.Clone();
            range.MoveEndpointByRange(TextPatternRangeEndpoint.End, caret, TextPatternRangeEndpoint.Start);
            range.MoveEndpointByUnit(TextPatternRangeEndpoint.Start, TextUnit.Character, -Span);
            return range.GetText(-1);
        }

        private static string After(TextPatternRange caret)
        {
            var range = caret.Clone();
            range.MoveEndpointByRange(TextPatternRangeEndpoint.Start, caret, TextPatternRangeEndpoint.End);
            range.MoveEndpointByUnit(TextPatternRangeEndpoint.End, TextUnit.Character, Span);
            return range.GetText(-1);
        }

        /// <summary>
        /// Letters and digits ending the text
        /// </summary>
        private static string Tail(string text)
        {
            return text.Substring(text.Length - TextBoxUtil.CountWordCharacters(text, LogicalDirection.Backward));
        }

        /// <summary>
        /// Letters and digits starting the text
        /// </summary>
        private static string Head(string text)
        {
            return text.Substring(0, TextBoxUtil.CountWordCharacters(text, LogicalDirection.Forward));
        }
        #endregion

        #region Hooks
        private void GlobalEvents_KeyDown(object sender, KeyEventArgsExt e)
        {
            if (e.ExtraInfo == InputSimulator.ExtraInfo || _sending)
            {
                return;
            }

            var window = _window;
            var follow = Follow();

            // Kept from the focused program and raised for the App, unless the foreground window just changed: the
            // predictions shown then are those of the window left
            if (_blockedKeys.Contains(e.KeyData) && _window == window)
            {
                e.SuppressKeyPress = true;
                _swallowedKeys.Add(e.KeyCode);
                Post(() => KeyDown?.Invoke(this, e));
                return;
            }

            _lastKey = e.KeyCode;

            // A key pressed with Ctrl, Alt or Shift is left to the program
            if (e.Modifiers != Keys.None)
            {
                _textKeys.Add(e.KeyCode);
            }

            if (follow)
            {
                Current.KeyDown(e);
            }
        }

        private void GlobalEvents_KeyPress(object sender, KeyPressEventArgsExt e)
        {
            if (e.ExtraInfo == InputSimulator.ExtraInfo || _sending)
            {
                return;
            }

            if (!char.IsControl(e.KeyChar) || e.KeyChar == '\b' || e.KeyChar == '\r' || e.KeyChar == '\t')
            {
                _textKeys.Add(_lastKey);
            }

            if (Follow())
            {
                Raise(Current.KeyPress(e), FetchTypeEnum.Typing);
            }
        }

        private void GlobalEvents_KeyUp(object sender, KeyEventArgsExt e)
        {
            if (e.ExtraInfo == InputSimulator.ExtraInfo || _sending)
            {
                return;
            }

            if (_swallowedKeys.Remove(e.KeyCode))
            {
                e.Handled = true;
                Post(() => KeyUp?.Invoke(this, e));
                return;
            }

            if (Follow())
            {
                Raise(Current.KeyUp(e), FetchTypeEnum.Typing);
            }

            // A key that wrote no text (Escape, F-keys...) is raised as well, and left to the program
            if (!_textKeys.Remove(e.KeyCode))
            {
                Post(() => KeyUp?.Invoke(this, e));
            }
        }

        private void GlobalEvents_MouseDown(object sender, MouseEventExtArgs e)
        {
            // Clicks in PhonoWriter's own windows (the predictions, the editor) leave the word as it is
            _clicking = e.Button == MouseButtons.Left && !IsOwnWindow(e.Location);

            if (_clicking)
            {
                _downLocation = e.Location;
                _clicks = e.Clicks;
                Current.MouseDown(e);
            }
        }

        private void GlobalEvents_MouseUp(object sender, MouseEventExtArgs e)
        {
            if (!_clicking || e.Button != MouseButtons.Left)
            {
                return;
            }

            _clicking = false;
            Current.MouseUp(e);

            var drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - _downLocation.X) > drag.Width / 2 || Math.Abs(e.Y - _downLocation.Y) > drag.Height / 2)
            {
                ReadLater(() => Current.Selection(), FetchTypeEnum.Selection);
            }
            else if (_clicks == 2)
            {
                ReadLater(() => Current.DoubleClick(), FetchTypeEnum.Selection);
            }
            else
            {
                ReadLater(() => Current.Click(), FetchTypeEnum.Click);
            }
        }

        /// <summary>
        /// The program handles a click after the hook saw it: its text is read a moment later, on the UI thread
        /// </summary>
        private void ReadLater(Func<string> read, FetchTypeEnum fetchType)
        {
            Task.Delay(ReadDelay).ContinueWith(t => Post(() =>
            {
                if (GlobalEvents != null && Follow())
                {
                    Raise(read(), fetchType);
                }
            }));
        }

        /// <summary>
        /// Follows the foreground window: a new window gets the handler of its program, which starts a new word, and
        /// the predictions of the window left are cleared as a punctuation clears them
        /// </summary>
        /// <returns>False in a blocked window or another of PhonoWriter's own windows</returns>
        private bool Follow()
        {
            var window = GetForegroundWindow();
            int processId;
            GetWindowThreadProcessId(window, out processId);

            if (_blockedWindows.Contains(window) || processId == _processId)
            {
                return false;
            }

            if (window != _window)
            {
                _window = window;
                _lastWindow = window;

                Current.Deactivate();
                _registry.Set(Process.GetProcessById(processId).ProcessName);
                Current.Activate();
                // The new word is empty and has no previous word: a punctuation is raised
                Raise(string.Empty, FetchTypeEnum.Typing);
            }

            return true;
        }

        private bool IsOwnWindow(System.Drawing.Point location)
        {
            int processId;
            GetWindowThreadProcessId(GetAncestor(WindowFromPoint(location), GA_ROOT), out processId);

            return processId == _processId;
        }

        /// <summary>
        /// Raises what the handler read: a word, else a separator after a previous word, else a punctuation
        /// </summary>
        /// <param name="text">Word read; null when nothing is to be raised</param>
        private void Raise(string text, FetchTypeEnum fetchType)
        {
            if (text == null)
            {
                return;
            }

            var previous = Current.GetPreviousWord();

            Post(() =>
            {
                if (text.Length > 0)
                {
                    FetchType = fetchType;
                    TextFound?.Invoke(this, new TextFoundArgs(text, fetchType));
                }
                else if (!string.IsNullOrWhiteSpace(previous))
                {
                    FetchType = FetchTypeEnum.Separator;
                    SeparatorFound?.Invoke(this, new SeparatorFoundArgs(previous));
                }
                else
                {
                    FetchType = FetchTypeEnum.Typing;
                    PunctuationFound?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Runs the action on the UI thread once the current hook call returned
        /// </summary>
        private void Post(Action action)
        {
            _dispatcher.BeginInvoke(action);
        }
        #endregion
    }
}
