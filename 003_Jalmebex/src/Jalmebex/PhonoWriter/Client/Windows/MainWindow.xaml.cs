/*
 * Main editor window: it watches the caret in `rtbText` and raises `TextFound`, `SeparatorFound`
 * or `PunctuationFound` for the prediction side, which writes a chosen word back through `Apply`
 * and `UpdateWord`. The `_capture` flag silences those events while the window rewrites text
 * itself or while a mouse button is held. Configuration changes run `UpdateComponents` to reapply
 * language and font, and a clipboard callback pastes new clipboard text when `AutomaticPaste` is
 * on. Open, save, print and the close prompt drop the predictions window's `Topmost` while their
 * dialogs show. `_textChanged` marks unsaved edits for the prompt on closing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;
using Jalmebex.PhonoWriter.Client.Resources;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Client.Values;
using Jalmebex.PhonoWriter.Client.Managers;
using Jalmebex.PhonoWriter.Client.Classes;
using Jalmebex.PhonoWriter.Client.Windows.Controls;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, ITextProvider
    {
        #region Private variables
        private App _app;
        private Core.Services.Log.Log _log;
        private Configuration _config;

        /// <summary>
        /// True while a mouse button is down over the text or while `Apply` writes a prediction;
        /// `rtbText_SelectionChanged` raises no events while it is set.
        /// </summary>
        private bool _capture;
        /// <summary>
        /// Set by every TextChanged and cleared only by a successful open or save; when it is true,
        /// closing asks whether to save.
        /// </summary>
        private bool _textChanged;
        /// <summary>
        /// Shared by two writers: the clipboard handler stores the text it pasted, and the
        /// selection handler stores the current word, so whichever ran last decides what
        /// `OnClipboardUpdated` treats as already seen.
        /// </summary>
        private String _lastText;

        private readonly List<Key> _navigationKeys = new List<Key> {  Key.Up, Key.Down, Key.Left, Key.Right,Key.PageUp,Key.PageDown,Key.Home,Key.End,Key.Back };
        #endregion

        #region Public events
        /// <summary>
        /// Raised only from `rtbText_SelectionChanged`, which picks exactly one of these three each
        /// time it runs without `_capture`.
        /// </summary>
        public event EventHandler<TextFoundArgs> TextFound;
        public event EventHandler<SeparatorFoundArgs> SeparatorFound;
        public event EventHandler PunctuationFound;
        #endregion

        #region Constructor / Destructor
        public MainWindow()
        {
            // Must run first, because `InitializeComponents` and `UpdateComponents` use the named
            // controls (`rtbText`, `cboFont`, `lblLangStatus`) that it creates.
            InitializeComponent();

            // Retrieve application properties
            _app = (App)Application.Current;
            // Log entries from this window are tagged with the type name `MainWindow`.
            _log = new Core.Services.Log.Log(_app.LogService,this.GetType().Name);
            LoadConfiguration();
            InitializeClipboardManager();
            InitializeComponents();
        }
        
        // Called when the prediction window acquires focus
        public void Apply(string input, string prediction)
        {
           // Raising `_capture` around `UpdateWord` and `Activate` keeps the selection changes
           // they cause from sending the half-replaced word back out as `TextFound`.
           _capture = true;
            UpdateWord(prediction);
            Activate();
            _capture = false;

            // Check if last character was whitespace
            var left = rtbText.Selection.Start.GetTextInRun(LogicalDirection.Forward);
            // After `UpdateWord` the caret sits just after the inserted word. If the next
            // character in the run is already a space, the caret steps over it; otherwise one
            // space is typed. An empty run (end of paragraph) counts as no space.
            if (left.Length > 0 && left[0] == ' ')
            {
                rtbText.CaretPosition = rtbText.CaretPosition.GetPositionAtOffset(1);
            }
            else
            {
                // The space goes in as simulated keyboard input rather than a direct insert, and
                // `_capture` is already false, so it passes through the normal TextChanged and
                // SelectionChanged handlers.
                Utils.InputUtil.Keyboard.TextEntry(" ");
            }
        }

        /// <summary>
        /// Disables Clipboard usage
        /// </summary>
        private void DisableClipboard()
        {
            ClipboardService.Instance.ReleaseClipboard(OnClipboardUpdated);
        }

        /// <summary>
        /// Displays the overlay icon in the taskbar
        /// </summary>
        private void DisplayBusyOverlay()
        {
            TaskbarItemInfo.Overlay = Resources["OverlayImage"] as ImageSource;
        }

        /// <summary>
        /// Enables Clipboard Usage
        /// </summary>
        private void EnableClipboard()
        {
            ClipboardService.Instance.AcquireClipboard(OnClipboardUpdated);
        }

        /// <summary>
        /// Gets the preceding word
        /// </summary>
        /// <returns></returns>
        public String GetPreviousWord()
        {
            string text = "";
            // `Dispatcher.Invoke` runs the lookup synchronously on the UI thread, so callers on
            // other threads can read `rtbText`; the result comes back through the captured local.
            Dispatcher.Invoke(() =>
            {
                text = TextBoxUtil.GetPreviousWord(rtbText);
            });

            return text;
        }

        /// <summary>
        /// Hides the overlay icon in the taskbar
        /// </summary>
        private void HideBusyOverlay()
        {
            TaskbarItemInfo.Overlay = null;
        }

        /// <summary>
        /// Initializes ClipboardService
        /// </summary>
        private void InitializeClipboardManager()
        {
            // Registers `OnClipboardUpdated` with the clipboard service; `MainWindow_Closed`
            // releases the same handler.
            ClipboardService.Instance.AcquireClipboard(OnClipboardUpdated);
        }

        /// <summary>
        /// Initializes components
        /// </summary>
        private void InitializeComponents()
        {
            // Set position from settings if they are present
            if (Client.Properties.Settings.Default.MainWindowX != 0 && Client.Properties.Settings.Default.MainWindowY != 0)
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
            }
            Left = Client.Properties.Settings.Default.MainWindowX;
            Top = Client.Properties.Settings.Default.MainWindowY;
            Width = Client.Properties.Settings.Default.MainWindowWidth;
            Height = Client.Properties.Settings.Default.MainWindowHeight;
            // Font names come from the `System.Drawing` installed-font list as plain strings, and
            // `cboFont` is preselected by matching `Configuration.Font` against them.
            var installedFonts = new InstalledFontCollection();
            foreach (var family in installedFonts.Families)
            {
                cboFont.Items.Add(family.Name);
            }
            cboFont.SelectedValue = _app.Configuration.Font;
            cboFontColor.SelectedColor = Brushes.Black;
            mnuToolsActivateLogs.IsChecked = _app.Configuration.ActivateLogs;

            UpdateComponents();
        }

        /// <summary>
        /// Loads the configuration
        /// </summary>
        private void LoadConfiguration()
        {
            _config = _app.Configuration;
            _config.ConfigurationChanged += Config_ConfigChanged;
        }

        /// <summary>
        /// Updates components
        /// </summary>
        public void UpdateComponents()
        {
            // Update the status bar with the language information
            var lang = LanguageUtils.ConvertLanguageToString(_app.Configuration.Language, false);
            // The `false` form of the language string feeds `XmlLanguage.GetLanguage`; the `true`
            // form, upper-cased, is only the status-bar label.
            lblLangStatus.Text = LanguageUtils.ConvertLanguageToString(_app.Configuration.Language, true).ToUpper();

            // update the richtext component to take in consideration the current language
            rtbText.Language = XmlLanguage.GetLanguage(lang);
            // `PWRichTextBox` copies `Document.Language` onto every changed range, so text typed
            // after a language change takes the new language.
            rtbText.Document.Language = XmlLanguage.GetLanguage(lang);

            // update the richtext component to take in consideration the current font app the size
            var converter = new FontFamilyConverter();
            // A string that doesn't convert to a `FontFamily` makes the `as` cast yield null.
            rtbText.FontFamily = converter.ConvertFromString(_app.Configuration.Font) as FontFamily;
            rtbText.FontSize = _app.Configuration.FontSize;
        }

        /// <summary>
        /// Updates the word
        /// </summary>
        /// <param name="words"></param>
        public void UpdateWord(String words)
        {
            if (rtbText.Selection.IsEmpty)
            {
                // The returned pair is used as a symbol offset from `ContentStart` (index 0) and
                // the number of symbols to delete there (index 1).
                var wordPos = TextBoxUtil.GetCurrentWordPosition(rtbText);
                var tp = rtbText.Document.ContentStart.GetPositionAtOffset(wordPos[0]);
                tp.DeleteTextInRun(wordPos[1]);
                tp.InsertTextInRun(words);
                // The caret lands right after the inserted prediction, `words.Length` symbols past
                // the word start.
                rtbText.CaretPosition = tp.GetPositionAtOffset(words.Length);
            }
            else
            {
                var start = rtbText.Selection.Start;
                var end = rtbText.Selection.End;
                var idxStart = rtbText.Document.ContentStart.GetOffsetToPosition(start);
                var idxEnd = rtbText.Document.ContentStart.GetOffsetToPosition(end);
                var selectionLength = idxEnd - idxStart;
                // `DeleteTextInRun` removes only what lies inside the start position's run and
                // returns that count; the rest is removed backward from the end. For example, a
                // 10-symbol selection whose start run holds 6 loses 6 forward, then 4 from the
                // end.
                var actualLength= selectionLength - start.DeleteTextInRun(selectionLength);
                if (actualLength > 0)
                {
                    end.DeleteTextInRun(-actualLength);
                }
                start.InsertTextInRun(words);
                // The caret goes to the selection's end pointer after the new text has been
                // inserted at its start.
                rtbText.CaretPosition = end;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Triggered when the font selection box loses focus. Applies the selected font to the selection,
        /// or to the next letters if no text is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFont_DropDownClosed(object sender, EventArgs e)
        {
            var selectedItem = (String)cboFont.SelectedItem;
            if (selectedItem != null)
            {
                // The emptiness test below looks at the text from the document start to the caret,
                // not at the selection. It holds only when no text precedes the caret, and then
                // the font is also set on the whole control.
                var start = rtbText.Document.ContentStart;
                var end = rtbText.CaretPosition;
                var textRange = new TextRange(start, end);

                // No text selected
                if (textRange.Text.Length <= 0)
                {
                    var f = new FontFamily(selectedItem);
                    rtbText.FontFamily = f;
                    rtbText.Focus();
                    rtbText.Selection.ApplyPropertyValue(FontFamilyProperty, selectedItem);
                    return;
                }

                rtbText.Selection.ApplyPropertyValue(FontFamilyProperty, selectedItem);
                rtbText.Focus();
            }
        }

        /// <summary>
        /// Triggered when the color selection changed. Applies the selected color to the selection,
        /// or to the next letters if no text is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFontColor_SelectChanged(object sender, EventArgs e)
        {
            // Both branches apply the colour to the current selection and return focus to the text
            // box.
            var selectedItem = cboFontColor.SelectedColor;
            if (selectedItem != null)
            {
                var end = rtbText.Selection.End;
                var textRange = new TextRange(rtbText.Selection.Start, end);

                // No texte selected
                if (textRange.Text.Length == 0)
                {
                    // With an empty selection, the colour applies to the next letters typed.
                    rtbText.Selection.ApplyPropertyValue(TextElement.ForegroundProperty, selectedItem);
                    rtbText.Focus();
                    return;
                }

                rtbText.Selection.ApplyPropertyValue(TextElement.ForegroundProperty, selectedItem);
                rtbText.Focus();
            }
        }

        private void Config_ConfigChanged(object sender, EventArgs e)
        {
            // Subscribed in `LoadConfiguration`, so any configuration change reapplies the
            // language, status label, font and size.
            UpdateComponents();
        }

        /// <summary>
        /// Triggered when the window is activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            // Reruns the caret analysis with null args whenever the window regains focus, so the
            // prediction side gets the word under the caret again; the handler doesn't read its
            // args.
            rtbText_SelectionChanged(this,null);
        }

        /// <summary>
        /// Triggered when the window is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            // Releases the clipboard callback registered at start-up, then shuts down the whole
            // application with this window.
            ClipboardService.Instance.ReleaseClipboard(OnClipboardUpdated);
            _app.Shutdown();
        }

        /// <summary>
        /// Triggered when the window is closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Save position
            Client.Properties.Settings.Default.MainWindowX = Left;
            // Geometry is saved before the unsaved-text check, so it is stored even when the user
            // cancels the close.
            Client.Properties.Settings.Default.MainWindowY = Top;
            Client.Properties.Settings.Default.MainWindowWidth = Width;
            Client.Properties.Settings.Default.MainWindowHeight = Height;
            Client.Properties.Settings.Default.Save();

            if (!_textChanged)
            {
                return;
            }

            // The predictions window loses `Topmost` so the prompt can show above it. Only Cancel
            // and Yes restore it here (Yes through `OnSaveDocument`); No closes as is.
            _app.PredictionsWindow.Topmost = false;
            var dialog = MessageBox.Show(Strings.SaveBeforeClosing,Strings.Quit,MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (dialog == MessageBoxResult.Cancel)
            {
                _app.PredictionsWindow.Topmost = true;
                e.Cancel = true;
            }
            // If yes, then save
            else if (dialog == MessageBoxResult.Yes)
            {
                // A save cancelled in its file dialog leaves the text changed and keeps the window open.
                OnSaveDocument(sender,new RoutedEventArgs());
                e.Cancel = _textChanged;
            }
        }

        private void MainWindow_SourceInitialized(object sender, System.EventArgs e)
        {
            _app.SpyService.BlockWindow(this); // Excludes the window from the spy
        }

        private void mnuFileConfig_Click(object sender, RoutedEventArgs e)
        {
            _app.ShowConfigurationWindow();
        }

        private void mnuFileExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void mnuFileUpdate_Click(object sender, RoutedEventArgs e)
        {
            _app.CheckForUpdateAsync(true);
        }

        private void mnuHelpAbout_Click(object sender, RoutedEventArgs e)
        {
            _app.ShowAboutWindow();
        }

        private void mnuHelpManual_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The manual path is `APPLICATION_PATH/Documents/Manual_<interface language>.pdf`,
                // opened through the shell's default handler; any failure, such as a missing file,
                // is only logged.
                Process.Start(System.IO.Path.Combine(Constants.APPLICATION_PATH, "Documents", "Manual_" + LanguageUtils.ConvertLanguageToString(_app.Configuration.InterfaceLanguage, true) + ".pdf"));
            } catch (Exception ex)
            {
                _log.Error(ex.Message);
            }
        }

        private void mnuToolsActivateLogs_Click(object sender, RoutedEventArgs e)
        {
            var mnu = (MenuItem) sender;
            // The handler flips the check state itself. The warning appears only when logs are
            // being turned on, and the new value is saved to the configuration at once.
            mnu.IsChecked = !mnu.IsChecked;
            if (mnu.IsChecked)
            {
                _app.PredictionsWindow.Topmost = false;
                MessageBox.Show(Strings.LogsWarning, Strings.Information,
                  MessageBoxButton.OK, MessageBoxImage.Warning);
                _app.PredictionsWindow.Topmost = true;
            }
            _app.Configuration.ActivateLogs = mnu.IsChecked;
            _app.Configuration.Save();
        }
        private void mnuToolsRelationshipsLearner_Click(object sender, RoutedEventArgs e)
        {
            _app.ShowRelationshipsLearnerWindow();
        }

        private void mnuToolsWordManagement_Click(object sender, RoutedEventArgs e)
        {
            // Opens the word manager with an empty string as its argument.
            _app.ShowWordManagerWindow("");
        }
        /// <summary>
        /// Triggered when the clipboard changes. Will act upon this change depending on user settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClipboardUpdated(object sender, EventArgs e)
        {
            // if set to false, ignore
            if (!_app.Configuration.AutomaticPaste)
            {
                return;
            }

            var text = ClipboardService.Instance.GetText();

            // If same text, ignore
            if (text == _lastText || text.Length == 0)
            {
                return;
            }

            // The taskbar overlay stays up only for the synchronous span of writing the clipboard
            // and sending the paste keys.
            DisplayBusyOverlay();
            // `_lastText` is updated before `SetText`, so if writing the clipboard raises this
            // handler again, the equality check above stops it.
            _lastText = text;
            ClipboardService.Instance.SetText(text);

            if (_app.Configuration.AutomaticPaste)
            {
                // Sends Ctrl+V to whichever window has keyboard focus and waits until that input
                // has been processed.
                System.Windows.Forms.SendKeys.SendWait("^(v)");
            }
            HideBusyOverlay();
        }

        /// <summary>
        /// Triggered when the Clear text button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewDocument(object sender, RoutedEventArgs e)
        {
            // Clearing the blocks raises TextChanged, so `_textChanged` ends up true after a new
            // document.
            rtbText.Document.Blocks.Clear();
            cboFontColor.superCombo.SelectedItem = null;
        }

        private void OnOpenDocument(object sender, RoutedEventArgs e)
        {
            // Every exit path reaches the `Topmost` restore at the end, including a cancelled
            // dialog or a failed load.
            _app.PredictionsWindow.Topmost = false;
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.FileName = "";
            dialog.DefaultExt = ".rtf";
            dialog.Filter = "RichText documents (.rtf)|*.rtf|Text documents (.txt)|*.txt";

            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filename = dialog.FileName;
                if (File.Exists(filename))
                {
                    try
                    {
                        cboFontColor.superCombo.SelectedItem = null;
                        // The range spans the whole document, so `Load` replaces all existing
                        // content.
                        var textRange = new TextRange(
                                rtbText.Document.ContentStart,
                                rtbText.Document.ContentEnd);
                        // OpenOrCreate never creates a file here because File.Exists was checked
                        // first; the stream is closed even when Load throws.
                        using (var fStream = new FileStream(filename, FileMode.OpenOrCreate))
                        {
                            // A .txt file is loaded as plain text, any other as RTF.
                            var format = System.IO.Path.GetExtension(filename).Equals(".txt", StringComparison.OrdinalIgnoreCase) ? DataFormats.Text : DataFormats.Rtf;
                            textRange.Load(fStream, format);
                        }
                        // `Load` raises TextChanged, which sets `_textChanged`, so the reset must
                        // come after it for a freshly opened file to count as unchanged.
                        _textChanged = false;
                    } catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, Strings.Error, MessageBoxButton.OK,
                                MessageBoxImage.Error);
                    }
                }
            }
            _app.PredictionsWindow.Topmost = true;
        }

        private void OnPrintDocument(object sender, RoutedEventArgs e)
        {
            _app.PredictionsWindow.Topmost = false;
            var printDlg = new System.Windows.Controls.PrintDialog()
            {
                PageRangeSelection = PageRangeSelection.AllPages,
                UserPageRangeEnabled = true
            };
            var dialog = printDlg.ShowDialog();
            if (dialog == true)
            {
                // Prints the `FlowDocument` through its paginator; the string is the print job's
                // description.
                printDlg.PrintDocument(((IDocumentPaginatorSource)rtbText.Document).DocumentPaginator, "printing as paginator");
            }
            _app.PredictionsWindow.Topmost = true;
        }

        private void OnSaveDocument(object sender, RoutedEventArgs e)
        {
            _app.PredictionsWindow.Topmost = false;
            var dialog = new Microsoft.Win32.SaveFileDialog()
            {
                FileName = "",
                DefaultExt = ".rtf",
                Filter = "RichText documents (.rtf)|*.rtf|Text documents (.txt)|*.txt",
            };

            var result = dialog.ShowDialog();
            if (result == true)
            {
                var filename = dialog.FileName;
                // Save as .rtf
                var ext = System.IO.Path.GetExtension(filename);
                // The extension chosen in the dialog decides the format. A name with any other
                // extension writes nothing and leaves `_textChanged` set, so a close that
                // requested this save stays cancelled.
                if (ext.Equals(".rtf", StringComparison.OrdinalIgnoreCase))
                {
                    var textRange = new TextRange(
                            rtbText.Document.ContentStart,
                            rtbText.Document.ContentEnd);
                    // `FileMode.Create` overwrites an existing file.
                    var fStream = new FileStream(filename, FileMode.Create);
                    textRange.Save(fStream, DataFormats.Rtf);
                    fStream.Close();
                    _textChanged = false;
                } else if (ext.Equals(".txt", StringComparison.OrdinalIgnoreCase))
                {
                    var textRange = new TextRange(
                            rtbText.Document.ContentStart,
                            rtbText.Document.ContentEnd);
                    var fStream = new FileStream(filename, FileMode.Create);
                    textRange.Save(fStream, DataFormats.Text);
                    fStream.Close();
                    _textChanged = false;
                }
            }
            _app.PredictionsWindow.Topmost = true;
        }

        private void rtbText_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Holding `_capture` while the button is down stops a drag selection from emitting
            // events on every move.
            _capture = true;
        }

        private void rtbText_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            _capture = false;
            // On release, a single analysis runs on the final caret position.
            rtbText_SelectionChanged(sender, e);
        }

        private void rtbText_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (!_capture)
            {
                // Order of checks: a non-blank current word gives `TextFound` with `Typing`.
                // Otherwise a non-blank previous word gives `SeparatorFound`, and when both are
                // blank, `PunctuationFound` is raised.
                String currentWord = TextBoxUtil.GetCurrentWord(rtbText);
                if (!String.IsNullOrWhiteSpace(currentWord))
                {
                    TextFound?.Invoke(this, new TextFoundArgs(currentWord, FetchTypeEnum.Typing));
                }
                else
                {
                    // Check if just finished typing a space or a punctuation sign
                    var prevWord = TextBoxUtil.GetPreviousWord(rtbText);
                    if (!string.IsNullOrWhiteSpace(prevWord))
                    {
                        SeparatorFound?.Invoke(this, new SeparatorFoundArgs(prevWord));
                    } else { 
                      PunctuationFound?.Invoke(this, new EventArgs());
                    }
                }

                // Stored even when blank, and the clipboard handler compares against this value.
                _lastText = currentWord;
            }
        }

        private void rtbText_TextChanged(object sender, TextChangedEventArgs e)
        {
            _textChanged = true;
        }

        private void tbMain_Loaded(object sender, RoutedEventArgs e)
        {
            ToolBar toolBar = sender as ToolBar;

            // Hides the toolbar's overflow area when the template contains a part named
            // `OverflowGrid`; otherwise nothing changes.
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }
        }

        private void tbMainAlignLeft_Click(object sender, RoutedEventArgs e)
        {
            // These three handlers only keep the alignment toggles exclusive: checking one clears
            // the other two, while unchecking one leaves all three unchecked.
            if (tbMainAlignLeft.IsChecked==true)
            {
                tbMainAlignCenter.IsChecked = false;
                tbMainAlignRight.IsChecked = false;
            }
        }

        private void tbMainAlignCenter_Click(object sender, RoutedEventArgs e)
        {
            if (tbMainAlignCenter.IsChecked == true)
            {
                tbMainAlignLeft.IsChecked = false;
                tbMainAlignRight.IsChecked = false;
            }
        }

        private void tbMainAlignRight_Click(object sender, RoutedEventArgs e)
        {
            if (tbMainAlignRight.IsChecked == true)
            {
                tbMainAlignCenter.IsChecked = false;
                tbMainAlignLeft.IsChecked = false;
            }
        }

        private void tbMainStrikeout_Click(object sender, RoutedEventArgs e)
        {
            TextRange selectedRange = new TextRange(rtbText.Selection.Start, rtbText.Selection.End);
            // A selection with mixed decorations gives UnsetValue instead of a collection, read as
            // null so that strikethrough is set.
            var currentTextDecoration = rtbText.Selection.GetPropertyValue(Inline.TextDecorationsProperty) as TextDecorationCollection;
            if (currentTextDecoration == null || !currentTextDecoration.Equals(TextDecorations.Strikethrough))
            {
                // Set option
                currentTextDecoration = TextDecorations.Strikethrough;
            }
            else
            {
                // Reset option
                currentTextDecoration = new TextDecorationCollection();
            }
            // Applying a new empty collection removes every decoration on the selection, underline
            // included, not just strikethrough.
            selectedRange.ApplyPropertyValue(Inline.TextDecorationsProperty, currentTextDecoration);
        }

        #endregion
    }
}
