using Gma.System.MouseKeyHook;
using Jalmebex.PhonoWriter.Client.Classes;
using System.Windows.Forms;

namespace Jalmebex.PhonoWriter.Client.Services.SpyService.Processes
{
    /// <summary>
    /// Handler of every program that has no handler of its own: the word follows the typed characters, clicks and
    /// selections are read through the spy service, and a prediction replaces the text with keystrokes.
    /// </summary>
    internal class Default : SpyProcess, ISpyProcess
    {
        /// <summary>
        /// Letters typed since the last separator
        /// </summary>
        private string _word = string.Empty;

        /// <summary>
        /// Word before the last separator (empty after a punctuation sign)
        /// </summary>
        private string _previousWord = string.Empty;

        /// <summary>
        /// A program that becomes current starts with a new word
        /// </summary>
        public void Activate()
        {
            Reset();
        }

        /// <summary>
        /// A click moves the caret: the word is the one the click put it in
        /// </summary>
        public string Click()
        {
            _word = App.SpyService.TryGetTextByUIAutomationClick() ?? string.Empty;
            _previousWord = App.SpyService.TryGetTextByUIAutomationSelection() ?? string.Empty;

            return _word;
        }

        public void Deactivate()
        {
            // Nothing is held for the program left; Activate starts the next one afresh
        }

        /// <summary>
        /// A double click selects a word
        /// </summary>
        public string DoubleClick()
        {
            return Selection();
        }

        public string GetPreviousWord()
        {
            return _previousWord;
        }

        public void KeyDown(KeyEventArgs e)
        {
            // The word follows the characters (KeyPress) and the caret moves (KeyUp)
        }

        /// <summary>
        /// Letters and digits make the word, a backspace takes its last letter back, a space, tab or line break
        /// ends it, anything else (punctuation, Ctrl+V...) leaves no word to follow.
        /// </summary>
        /// <returns>The word being typed, empty after a separator or a punctuation sign</returns>
        public string KeyPress(KeyPressEventArgs e)
        {
            var character = e.KeyChar;

            if (char.IsLetterOrDigit(character))
            {
                _word += character;
            }
            else if (character == '\b')
            {
                if (_word.Length > 0)
                {
                    _word = _word.Substring(0, _word.Length - 1);
                }
                else
                {
                    // The separator is erased: the caret is back at the end of the previous word
                    _word = _previousWord;
                    _previousWord = string.Empty;
                }
            }
            else if (char.IsWhiteSpace(character))
            {
                if (_word.Length > 0)
                {
                    _previousWord = _word;
                    _word = string.Empty;
                }
            }
            else
            {
                Reset();
            }

            return _word;
        }

        /// <summary>
        /// A navigation key moves the caret away from the word
        /// </summary>
        /// <returns>Empty after a navigation key, otherwise null</returns>
        public string KeyUp(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    Reset();
                    return string.Empty;
                default:
                    return null;
            }
        }

        public void MouseDown(MouseEventExtArgs e)
        {
            // Clicks are read once done (Click, DoubleClick, Selection)
        }

        public void MouseMove(MouseEventExtArgs e)
        {
            // Clicks are read once done (Click, DoubleClick, Selection)
        }

        public void MouseUp(MouseEventExtArgs e)
        {
            // Clicks are read once done (Click, DoubleClick, Selection)
        }

        /// <summary>
        /// Typing and Separator: one backspace per typed letter, then the prediction and a space.
        /// Click: the clicked word is selected, then the prediction is typed over it.
        /// Selection: the prediction is typed over the selection.
        /// </summary>
        public void Replace(FetchTypeEnum fetchType, string text, string prediction)
        {
            var spy = (SpyService)App.SpyService;

            switch (fetchType)
            {
                case FetchTypeEnum.Click:
                    App.SpyService.TrySelectCurrentWordByAutomation();
                    spy.Send(0, prediction);
                    break;
                case FetchTypeEnum.Selection:
                    spy.Send(0, prediction);
                    break;
                default:
                    spy.Send(text.Length, prediction + " ");
                    break;
            }

            // The caret now follows the prediction: after the space typed, it is the previous word; after a click or a
            // selection no space was typed, and it is the word being typed
            var spaced = fetchType != FetchTypeEnum.Click && fetchType != FetchTypeEnum.Selection;
            _previousWord = spaced ? prediction : string.Empty;
            _word = spaced ? string.Empty : prediction;
        }

        /// <summary>
        /// The selected text, read through UI Automation, else through the clipboard; typing replaces a selection,
        /// so the next word starts empty
        /// </summary>
        public string Selection()
        {
            Reset();

            return (App.SpyService.TryGetPreviousWordByUIAutomation() ?? App.SpyService.TryGetTextByClipboard() ?? string.Empty).Trim();
        }

        private void Reset()
        {
            _word = string.Empty;
            _previousWord = string.Empty;
        }
    }
}
