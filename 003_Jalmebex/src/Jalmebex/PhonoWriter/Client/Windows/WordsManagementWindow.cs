/*
 * Lets the user look up words of a language by prefix, edit their balance, text, hidden flag,
 * definition, picture and alternatives, and write every change back in one pass. Typing in the
 * word box or changing the language runs Search. Search fills the grid with the words that start
 * with the text and appends an unsaved row when no word matches exactly. Edits change the Word
 * objects in memory and flag them IsUpdated, while chosen pictures and typed definitions wait in
 * the images and definitions maps until btnAddSave_Click calls Save for every row and alternative.
 * Saves and deletions also keep the LanguagesManager's text-to-code and code-to-image maps in
 * step, and closing only hides the window so it can be shown again.
 */
using Jalmebex.PhonoWriter.Client.Managers;
using Jalmebex.PhonoWriter.Client.Predictions.Algorithms;
using Jalmebex.PhonoWriter.Client.Resources;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Enumerations;
using Jalmebex.PhonoWriter.Core.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour WordsManagementWindow.xaml
    /// </summary>
    public partial class WordsManagementWindow
    {
        #region Attributes

        private readonly App              _app;
        private          List<Word>       words;
        /// <summary>
        /// Pending picture source per word, either a local file path or a web URL, which only Save
        /// turns into an image record; Search clears it, so unsaved choices are dropped when the
        /// search changes.
        /// </summary>
        private          Dictionary<Word, string> images;
        /// <summary>
        /// Pending definition text per word; Save turns it into a new record and removes the entry,
        /// and Search leaves it in place.
        /// </summary>
        private Dictionary<Word, string> definitions;
        /// <summary>
        /// Selected language, set only by cboLanguage_SelectionChanged; Search, Save, Delete and
        /// ShowWord dereference it, so a language has to be selected before they run.
        /// </summary>
        private          Language         language;


        /// <summary>
        /// Picto chooser last opened by ShowPictosWindow; each picture search replaces it with a
        /// new window.
        /// </summary>
        public PictosWindow PictosWindow { get; set; }
        #endregion

        #region Constructers

        public WordsManagementWindow()
        {
            InitializeComponent();

            _app        = (App)Application.Current;

            words = new List<Word>();
            images = new Dictionary<Word, string>();
            definitions = new Dictionary<Word, string>();

            cboLanguage.ItemsSource = _app.LanguagesManager.Languages;
            tbxWord.Focus();

            // Keeps the language combo following the application's current language for as long as
            // the window lives.
            _app.Configuration.ConfigurationChanged += Configuration_Changed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hides the window so the instance keeps its state for the next Show. Because new hides
        /// the base method rather than overriding it, a caller holding a plain Window reaches the
        /// base Close, which Window_Closing turns back into a hide.
        /// </summary>
        public new void Close()
        {
            Hide();
        }

        /// <summary>
        /// Removes the word from the language store and drops its entries from the
        /// LanguagesManager's text-to-code and code-to-image maps; words not flagged IsUpdated are
        /// left untouched. Lookups use the lowercased text, matching the keys Save writes.
        /// </summary>
        public void Delete(Word word)
        {
            if (!word.IsUpdated)
                return;

            language.Delete(word);

            var manager = ((App)Application.Current).LanguagesManager;

            if (manager.words.ContainsKey(word.Text.ToLower()))
            {
                int tagWordId = manager.words[word.Text.ToLower()];
                manager.words.Remove(word.Text.ToLower());
                manager.images.Remove(tagWordId);
            }
        }

        /// <summary>
        /// The word is flagged IsUpdated; UpdateLayout forces the row container to exist, and if
        /// the row is virtualized out of view it is only not highlighted.
        /// </summary>
        private void MarkAsChanged(Word word)
        {
            word.IsUpdated      = true;
            dgWords.UpdateLayout();
            var row = (DataGridRow)dgWords.ItemContainerGenerator.ContainerFromItem(word);

            if (row == null)
                return;

            row.Background = new SolidColorBrush(SystemColors.InfoColor);
            row.FontWeight = FontWeights.Bold;
        }

        private void MarkAsNew(Word word)
        {
            // Forces layout and scrolls so the row container exists. The row is taken by
            // SelectedIndex, so the caller must select the new word first, as Search does. A new
            // row is shown in italic where MarkAsChanged uses bold, and IsUpdated is set only when
            // the row is found.
            dgWords.UpdateLayout();
            dgWords.ScrollIntoView(word);
            var row = (DataGridRow)dgWords.ItemContainerGenerator.ContainerFromIndex(dgWords.SelectedIndex);

            if (row == null)
                return;

            word.IsUpdated      = true;
            row.Background = new SolidColorBrush(SystemColors.InfoColor);
            row.FontStyle = FontStyles.Italic;
        }

        private void Save(Word word)
        {
            var manager = ((App)Application.Current).LanguagesManager;

            // A pending picture first gets a fresh image record, so its Id and file name exist
            // before the picture is stored.
            if (images.Keys.Contains(word))
            {
                var imageModel = new Core.Database.Models.Image()
                {
                    FileName  = ImageUtil.GetNewFileName(),
                    IsUpdated = true
                };
                imageModel.Id = ((App)Application.Current).DatabaseController.ImagesController.Create(imageModel);
                
                // A source starting with "http" is downloaded and stored as JPEG; anything else is
                // treated as a local file and uploaded.
                if (images[word].StartsWith("http"))
                    ImageUtil.DownloadImage(images[word], ImageUtil.GetImagePath(imageModel), ImageFormat.Jpeg);
                else
                    ImageUtil.Upload(images[word], imageModel);

                word.Image = imageModel.Id;
                word.IsUpdated = true;
            }

            if (definitions.Keys.Contains(word))
            {
                // A pending definition always creates a new definition record rather than editing
                // the existing one; once saved it is no longer pending.
                word.Definition = _app.DatabaseController.DefinitionsController.Create(definitions[word], 1);
                definitions.Remove(word);
            }


            // Any result from the beginning-of-text search counts as an existing word, and this
            // decides between updating and creating below.
            var wordExist = _app.DatabaseController.WordsController.ResearchByBeginning(language, word.Text, word.Text.Length).Count >= 1;

            // An existing flagged word is updated and its cached image code refreshed; words never
            // flagged IsUpdated match neither branch and are skipped.
            if (word.IsUpdated && wordExist)
            {
                language.Update(word);
                //Updates
                if (manager.words.TryGetValue(word.Text.ToLower(), out var code))
                    manager.images[code] = word.Image;
                return;
            }

            if (word.IsUpdated && !wordExist)
            {
                // A new word is created only after the user confirms; answering No skips the word
                // creation.
                var result = MessageBox.Show(this, string.Format(Strings.WordManagementAddWord, word.Text), 
                    Strings.WordManagement, MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.No)
                    return;

                word.FuzzyHash = Algorithms.Current(word.Text, (LanguagesEnum)language.Id);
                word.Language = language.Id;
                word.IsUpdated = true;
                language.Create(word);

                //Updates: a code that no word holds (after a removal, words.Count still is), the text's entry replaced
                var id = manager.images.Keys.DefaultIfEmpty(-1).Max() + 1;
                // The manager maps are keyed by code: with existing codes 0, 2 and 5 the new word
                // gets 6, and with no codes it gets 0.
                manager.words[word.Text.ToLower()] = id;
                manager.images[id] = word.Image;
            }
        }

        private void Save(Alternative alternative)
        {
            // A positive Id means the alternative is already stored.
            if (alternative.Id > 0)
            {
                language.Update(alternative);
                return;
            }

            // An alternative without a word is attached to the word selected in the grid.
            if (alternative.Word == 0)
                alternative.Word = ((Word)dgWords.SelectedItem).Id;

            language.Create(alternative);
        }

        public void Search(string word)
        {
            // The view is reset first. The Add button is enabled only for non-blank text, and the
            // picture and remove buttons stay off until a row is selected.
            dgWords.ItemsSource = null;
            images.Clear();
            imgWord.Source = null;
            btnAddSave.IsEnabled     = !string.IsNullOrWhiteSpace(word);
            btnPicture.IsEnabled     = false;
            btnSearchPicture.IsEnabled = false;
            btnRemove.IsEnabled         = false;

            var manager = ((App)Application.Current).LanguagesManager;

            // Empty text leaves the grid empty.
            if (word.Length < 1)
                return;

            // Local list shadowing the field: the stored words of the language whose text starts
            // with the search text, e.g. "ca" matches "cat" and "car".
            var words = language.Words.Where(w => w.Text.StartsWith(word)).ToList();

            var exist = words.Where(w => w.Text == word).ToList();

            // The fuzzy hash is computed from the window's language, as Save does for a new word.
            var addWord = new Word(language.Id, word, Algorithms.Current(word, (LanguagesEnum)language.Id))
            {
                IsUpdated = true
            };

            // Without an exact match a new unsaved word is appended, so the grid always offers the
            // typed text itself.
            if (exist.Count == 0)
                words.Add(addWord);

            dgWords.ItemsSource = words;

            if (dgWords.Items.Count <= 0)
                return;

            // The appended word is the last row, so it is selected by index before MarkAsNew,
            // which reads SelectedIndex; otherwise the first exact match is selected.
            if (exist.Count == 0)
            {
                dgWords.SelectedIndex = dgWords.Items.Count - 1;
                MarkAsNew(addWord);
            }
            else
            {
                dgWords.SelectedItem = exist[0];
            }
            dgWords.ScrollIntoView(dgWords.SelectedItem);
        }

        public void SelectLanguage(Language language)
        {
            // Selecting the item raises cboLanguage_SelectionChanged, which stores the language
            // and searches again.
            if (cboLanguage.Items.Count > 0)
                cboLanguage.SelectedItem = language;
        }

        /// <summary>
        /// Selecting the language and setting the text can raise their change handlers, which
        /// search too; the explicit Search leaves the grid showing results for the given word.
        /// </summary>
        public new void Show(string word)
        {
            cboLanguage.SelectedItem = _app.LanguagesManager.CurrentLanguage;
            tbxWord.Text             = word;
            Search(word);
        }

        /// <summary>
        /// Resets the detail panel and enables both picture buttons before the null check. It then
        /// shows the word's alternatives, its pending definition or else the stored one, and its
        /// pending picture or else the stored image when Image is above 0.
        /// </summary>
        public void ShowWord(Word word)
        {
            tbxDefinition.Text = "";
            imgWord.Source     = null;
            btnPicture.IsEnabled = true;
            btnSearchPicture.IsEnabled = true;

            dgAlternatives.ItemsSource = null;

            if (word == null)
                return;

            dgWords.SelectedItem = word;
            cbxHideWord.IsChecked = word.IsHidden;

            var alternatives     = language.Alternatives.Where(a => a.Word == word.Id).ToList();
            dgAlternatives.ItemsSource = alternatives;

            if (definitions.Keys.Contains(word))
            {
                tbxDefinition.Text = definitions[word];
            } else
            {
                var definition = word.GetDefinition();
                if (definition != null)
                    tbxDefinition.Text = definition.Text;
            }

            if (images.Keys.Contains(word))
            {
                imgWord.Source = ImageUtil.ToImageSource(images[word]);
            } else
            {
                if (word.Image > 0)
                    imgWord.Source = ImageUtil.ToImageSource(_app.DatabaseController.ImagesController.Research(word.Image));
            }   
        }

        private void ShowPictosWindow(List<string> imageUrls)
        {
            // ShowDialog blocks until the chooser is closed, which PictosWindow_SelectedPicto does
            // once a picto is chosen.
            this.PictosWindow = new PictosWindow();
            this.PictosWindow.PictoSelected += PictosWindow_SelectedPicto;
            this.PictosWindow.ShowPictos(imageUrls);
            this.PictosWindow.ShowDialog();
        }

        #endregion

        #region EventHandlers

        private void btnAddSave_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
                return;

            // Every row in the grid is passed to Save, not only the selected one; Save itself
            // skips rows not flagged IsUpdated.
            foreach (Word word in dgWords.Items)
                Save(word);

            // While CanUserAddRows is true, Items includes the DataGrid's new-item placeholder,
            // which is not an Alternative and would break the cast in the loop.
            dgAlternatives.CanUserAddRows = false;

            foreach (Alternative alternative in dgAlternatives.Items)
                Save(alternative);

            dgAlternatives.CanUserAddRows = true;
            Close();
        }

        private void btnPicture_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
                return;

            var dlgImport = new OpenFileDialog
            {
                Filter      = "Image (*.jpg;*.png;*.gif) | *.jpg;*.png;*.gif",
                Multiselect = false
            };


            if (dlgImport.ShowDialog() == false)
                return;

            // The current picture is detached and the layout refreshed before a collection is
            // forced. The chosen path is then kept as pending and only previewed until Save stores
            // it.
            imgWord.Source = null;
            UpdateLayout();

            GC.Collect();

            var selectedWord = (Word)dgWords.SelectedItem;

            images[selectedWord] = dlgImport.FileName;

            imgWord.Source = ImageUtil.ToImageSource(images[selectedWord]);

            MarkAsChanged(selectedWord);
        }
        
        private void btnSearchPicture_Click(object sender, RoutedEventArgs e)
        {
             if (dgWords.SelectedItem == null)
                return;

             var selectedWord = (Word)dgWords.SelectedItem;

             // A word with empty text is not searched.
             if (selectedWord.Text == "")
                 return;

            // The URLs found are offered in the picto chooser, and the chosen one comes back
            // through PictosWindow_SelectedPicto; Save downloads a source that starts with http.
            var urlList = GoogleImageSearchUtil.Search(selectedWord.Text);

            ShowPictosWindow(urlList);
        }

        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
                return;

            // Yes is the default answer.
            var result = MessageBox.Show(this,  Strings.WordManagementDeleteWord, 
                Strings.WordManagement, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);

            if (result != MessageBoxResult.Yes)
                return;

            var word = (Word)dgWords.SelectedItem;

            Delete(word);
            // Searching again with the current text rebuilds the grid without the deleted word, or
            // re-adds it as a new row if its text was typed exactly.
            Search(tbxWord.Text);
        }

        private void btnDeleteAlternative_Click(object sender, RoutedEventArgs e)
        {
            // The alternative is deleted from the store at once rather than at save, and ShowWord
            // reloads the alternatives grid.
            var alternative = (Alternative)dgAlternatives.SelectedItem;
            language.Delete(alternative);
            ShowWord((Word)dgWords.SelectedItem);
        }

        private void cboLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The text is trimmed here as in the text-box handler, so surrounding spaces never
            // reach Search.
            language = (Language)cboLanguage.SelectedItem;
            Search(tbxWord.Text.Trim());
        }

        private void Configuration_Changed(object sender, EventArgs e)
        {
            // Skipped while the combo has no languages; otherwise the selection change runs the
            // search again.
            if (cboLanguage.Items.Count > 0)
                cboLanguage.SelectedItem = _app.LanguagesManager.CurrentLanguage;
        }

        private void dgWords_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // An edit cancelled with Escape changes nothing.
            if (e.EditAction == DataGridEditAction.Cancel)
                return;

            var word = (Word)e.Row.Item;
            string text = ((TextBox)e.EditingElement).Text;

            // Columns are told apart by display position. Column 1 is the balance, parsed as an
            // integer into Occurrence: "12" gives 12, while "1.5" is rejected with an error and
            // the word stays unmarked. Column 2 is the text, and edits of other columns only mark
            // the word.
            switch (e.Column.DisplayIndex)
            {
                //Balance
                case 1:
                    int value;

                    if (int.TryParse(text, out value))
                        word.Occurrence = value;
                    else
                    {
                        MessageBox.Show(string.Format(Strings.WrongFormat, Strings.Balancing),
                            Strings.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    break;

                //Word
                case 2:
                    word.Text = text;
                    break;
            }

            MarkAsChanged(word);
        }

        private void dgWords_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            var word = (Word)dgWords.SelectedItem;

            if (word == null)
                return;

            // Only words flagged IsUpdated can be removed, matching the check in Delete.
            btnRemove.IsEnabled = word.IsUpdated;

            ShowWord(word);

        }

        private void dgAlternatives_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var word        = (Word)dgWords.SelectedItem;
            var alternative = (Alternative)e.Row.Item;
            string text    = ((TextBox)e.EditingElement).Text;

            // Only the first column carries the text; the alternative is tied to the selected word
            // here and stays in memory until btnAddSave_Click saves it.
            switch (e.Column.DisplayIndex)
            {
                //Alternative
                case 0:
                    alternative.Text  = text;
                    alternative.Word = word.Id;
                    break;
            }
        }

        private void cbxHideWord_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
                return;

            var word = (Word)dgWords.SelectedItem;
            // The hidden flag follows the check box and is saved with the word.
            word.IsHidden = cbxHideWord.IsChecked.Value;
            MarkAsChanged(word);
        }

        private void tbxDefinition_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgWords.SelectedItem == null)
                return;

            var word = (Word)dgWords.SelectedItem;
            // Each key release stores the whole box text as the pending definition, so the last
            // text typed wins; a key that edits nothing still marks the word.
            definitions[word] = tbxDefinition.Text;
            MarkAsChanged(word);
        }

        private void tbxWord_TextChanged(object sender, TextChangedEventArgs e)
        {
            Search(tbxWord.Text.Trim());
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling turns any close, including the title-bar button, into a hide.
            e.Cancel = true;
            Close();
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Escape anywhere in the window hides it without saving.
            if (e.Key == Key.Escape)
                Close();
        }

        /// <summary>
        /// The picto window is emptied and closed before the choice is applied, even if no word is
        /// selected anymore.
        /// </summary>
        private void PictosWindow_SelectedPicto(object sender, string pictoUrl)
        {
            this.PictosWindow.ClearPictos();
            this.PictosWindow.Close();
            if (dgWords.SelectedItem == null)
                return;

            imgWord.Source = null;
            this.UpdateLayout();

            GC.Collect();

            var selectedWord = (Word)dgWords.SelectedItem;

            // The picto URL becomes the pending picture, previewed now and downloaded by Save.
            images[selectedWord] = pictoUrl;

            imgWord.Source = ImageUtil.ToImageSource(images[selectedWord]);

            MarkAsChanged(selectedWord);
        }

        #endregion
    }
}
