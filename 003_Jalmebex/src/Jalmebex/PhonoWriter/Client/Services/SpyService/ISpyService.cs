using Gma.System.MouseKeyHook;
using Jalmebex.PhonoWriter.Client.Classes;
using Jalmebex.PhonoWriter.Core.Services.Log;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService {
    /// <summary>
    /// Represent the spy service used to detect text and run predictions, correction, and more
    /// </summary>
    public interface ISpyService {

        /// <summary>
        /// Current edit mode; it decides how Apply replaces text in the external application.
        /// </summary>
        FetchTypeEnum FetchType { get; set; }
        /// <summary>
        /// True between Pause and Resume; passive mode uses this state.
        /// </summary>
        bool IsPaused { get; }

        /// <summary>
        /// Used when a special key is pressed
        /// </summary>
        event EventHandler<KeyEventArgs> KeyDown;

        /// <summary>
        /// Event used when a special key is released
        /// </summary>
        event EventHandler<KeyEventArgs> KeyUp;
        /// <summary>
        /// Logger shared by the spy components.
        /// </summary>
        Log Log { get; }
        /// <summary>
        /// Global keyboard and mouse hook source for the spy.
        /// </summary>
        IKeyboardMouseEvents GlobalEvents { get; }

        /// <summary>
        /// Event used when a special character (punctuation and more) is entered
        /// </summary>
        event EventHandler PunctuationFound;

        /// <summary>
        /// Event used when a separator character (space) is entered
        /// </summary>
        event EventHandler<SeparatorFoundArgs> SeparatorFound;

        /// <summary>
        /// Event used when text is found
        /// </summary>
        event EventHandler<TextFoundArgs> TextFound;

        /// <summary>
        /// Applyin results of the prediction : Copy paste parts of the text in the external text processor.
        /// </summary>
        void Apply(string text, string prediction);

        /// <summary>
        /// Used to add a key to the list of blocked key. When a key is blocked, the program stops listening and then resume listening.
        /// </summary>
        /// <param name="key">Key to block</param>
        void Block(System.Windows.Forms.Keys key);

        /// <summary>
        /// Used to add keys to the list of blocked key. When a key is blocked, the program stops listening and then resume listening.
        /// </summary>
        /// <param name="keys">Key to block</param>
        void BlockKeys(List<System.Windows.Forms.Keys> keys);

        /// <summary>
        /// Used to add a window to the list of blocked window. When a window is blocked, the program stops listening and then resume listening.
        /// </summary>
        /// <param name="window">Window to block</param>
        void BlockWindow(Window window);

        /// <summary>
        /// Used to clear the whole state of SpyService to restart a prediction.
        /// </summary>
        void Clear();

        /// <summary>
        /// Used to diapose.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Take the focus back on the last externa application we were writing to.
        /// </summary>
        void FocusLastWindow();

        /// <summary>
        /// Used in edit mode, indicate we want to go backgward and restore the previous word.
        /// </summary>
        string GetPreviousWord();

        /// <summary>
        /// Pause the spy, used when passive mode is enabled for the additional performance boost it create.
        /// </summary>
        void Pause();

        /// <summary>
        /// Resume the spy.
        /// </summary>
        void Resume();

        /// <summary>
        /// Start spy and reset events.
        /// </summary>
        void Start(bool limited = false);

        /// <summary>
        /// Stop spy and reset events.
        /// </summary>
        void Stop();

        /// <summary>
        /// Get the text currently selected by an external application, using UI Automation API.
        /// </summary>
        string TryGetPreviousWordByUIAutomation();

        /// <summary>
        /// Get the text at the insertion point, or the selection contents, using SendKeys. Not recommended to use as it will call the keyboard in the input delay.
        /// </summary>
        /// <param name="select">True if we want to get the selection</param>
        string TryGetTextByCaret(bool select = false);

        /// <summary>
        /// Get the text currently selected by an external application, using clipboard.
        /// </summary>
        string TryGetTextByClipboard();

        /// <summary>
        /// Get the text currently selected by an external application, using clipboard and libreoffice layered selection tool.
        /// </summary>
        string TryGetTextByClipboardWithSelection();

        /// <summary>
        /// Alternative method to get text using UIAutomation.
        /// </summary>
        string TryGetTextByUIAutomationClick();

        /// <summary>
        /// Get the previous/last word in the textbox using UI Automation API.
        /// </summary>
        string TryGetTextByUIAutomationSelection();

        /// <summary>
        /// Get the current word as a selection using UIAutomation.
        /// </summary>
        void TrySelectCurrentWordByAutomation();

        /// <summary>
        /// Used to remove a key from the list of blocked key. When a key is blocked, the program stops listening and then resume listening.
        /// </summary>
        /// <param name="key">Key to unblock</param>
        void Unblock(System.Windows.Forms.Keys key);

        /// <summary>
        /// Used to remove keys from the list of blocked key. When a key is blocked, the program stops listening and then resume listening.
        /// </summary>
        /// <param name="keys">Keys to unblock</param>
        void UnblockKeys(List<System.Windows.Forms.Keys> keys);
    }
}
