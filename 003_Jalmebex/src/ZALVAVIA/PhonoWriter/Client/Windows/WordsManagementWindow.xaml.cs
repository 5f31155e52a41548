/*
 * Lets the user search one dictionary's words by prefix, edit their balancing, correction,
 * definition and picture, add a typed word that is missing, and delete stored words. The language
 * box sets the dictionary field, and every search rebuilds the grid from it, appending a
 * placeholder word flagged "N" when no word matches exactly. Edits change only the Word objects
 * and their flags in memory, with picture paths and definition text held in two side dictionaries
 * until Save writes them. Save and Delete also keep the DictionariesManager's words and images
 * maps in step. Closing only hides the window, so one instance and its state are reused by Show.
 */
using Microsoft.Win32;
using ZALVAVIA.PhonoWriter.Client.Enumerations;
using ZALVAVIA.PhonoWriter.Client.Managers;
using ZALVAVIA.PhonoWriter.Client.Predictions.Algorithms;
using ZALVAVIA.PhonoWriter.Client.Resources;
using ZALVAVIA.PhonoWriter.Client.Utils;
using SQLite.Model;
using SQLite.Persistance.Factories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALVAVIA.PhonoWriter.Client.Windows
{
    //============================================================================\\

    public partial class WordsManagementWindow : Window
    {
        //------------------------------------------------------------------------\\

        private App _app;

        private List<SQLite.Model.Word> words;

        /// <summary>
        /// Holds the picture file chosen for each word, keyed by the Word object itself, until Save
        /// uploads it; Search clears it, so a new search drops unsaved pictures.
        /// </summary>
        private Dictionary<SQLite.Model.Word, string> images;

        /// <summary>
        /// Holds the definition text typed for each word, which ShowWord reads ahead of the stored
        /// definition; Save removes an entry once it is created, while Search leaves it.
        /// </summary>
        private Dictionary<SQLite.Model.Word, string> definitions;

        /// <summary>
        /// The dictionary chosen in cboLanguage; Search, Save and Delete all read it, so a
        /// selection must set it before they run.
        /// </summary>
        private SQLite.Model.Dictionary dictionary;

        //------------------------------------------------------------------------\\

        public WordsManagementWindow()
        {
            InitializeComponent();

            _app = (App)Application.Current;

            words = new List<SQLite.Model.Word>();
            images = new Dictionary<SQLite.Model.Word, string>();
            definitions = new Dictionary<SQLite.Model.Word, string>();

            cboLanguage.ItemsSource = _app.DictionariesManager.Dictionaries;

            tbxWord.Focus();

            // The handler keeps the language box on the app's current dictionary; because the
            // window is only hidden, this subscription stays in place.
            _app.Configuration.ConfigurationChanged += new EventHandler(Configuration_Changed);
        }

        //------------------------------------------------------------------------\\

        public new void Close()
        {
            // Hides instead of closing so the window can be shown again through Show(string).
            // Being new rather than an override, a call through a Window reference reaches
            // Window.Close, which Window_Closing turns back into this Hide.
            Hide();
        }

        //------------------------------------------------------------------------\\

        public void Delete(SQLite.Model.Word word)
        {
            // A word flagged "N" was never written to the dictionary, so only stored words are
            // deleted there; the manager's maps are checked either way.
            if (!word.Flag.Contains("N"))
            {
                dictionary.Delete(word);
            }
    
            DictionariesManager dictionariesManager = ((App)Application.Current).DictionariesManager;
            // The manager maps word text to a position and that position to an image, so the
            // position is read first and then both entries are removed.
            if (dictionariesManager.words.ContainsKey(word.Text))
            {
                int value = dictionariesManager.words[word.Text];
                dictionariesManager.words.Remove(word.Text);
                dictionariesManager.images.Remove(value);
            }
        }

        //------------------------------------------------------------------------\\

        private void MarkAsChanged(SQLite.Model.Word word)
        {
            // Keeps the first flag letter and appends "U": a stored "C" becomes "CU", which Save
            // writes back as "C", and a new "N" becomes "NU", which Save still treats as new. Flag
            // must not be empty.
            word.Flag = word.Flag.Substring(0, 1) + "U";

            // Layout is forced so that the grid has generated the word's row container before it
            // is looked up.
            dgWords.UpdateLayout();

            DataGridRow row = (DataGridRow)dgWords.ItemContainerGenerator.ContainerFromItem(word);

            if (row == null)
            {
                // With no row visible the word is flagged but not highlighted.
                return;
            }

            row.Background = new SolidColorBrush(SystemColors.InfoColor);
            row.FontWeight = FontWeights.Bold;
        }

        //------------------------------------------------------------------------\\

        private void MarkAsNew(SQLite.Model.Word word)
        {
            dgWords.UpdateLayout();
            // The row is found by SelectedIndex rather than by the word, so Search must select the
            // new word before calling this.
            dgWords.ScrollIntoView(word);

            DataGridRow row = (DataGridRow)dgWords.ItemContainerGenerator.ContainerFromIndex(dgWords.SelectedIndex);

            if (row == null)
            {
                return;
            }

            // The flag is set only when a row was found; Search has already flagged the
            // placeholder "N", so a missing row changes only the highlighting.
            word.Flag = "N";
            row.Background = new SolidColorBrush(SystemColors.InfoColor);
            row.FontStyle = FontStyles.Italic;
        }

        //------------------------------------------------------------------------\\

        private void Save(SQLite.Model.Word word)
        {
            // A pending picture becomes a new image record named after the word, the file is
            // uploaded to it and the word takes its number; the images entry stays until the next
            // Search clears it.
            if (images.Keys.Contains(word))
            {
                SQLite.Model.Image image = new SQLite.Model.Image();
                image.Name = word.Text;
                image.Flag = "C";
                image.Category = 3;
                image.Number = AbstractDAOFactory.GetDAOFactory().GetImageDAO().Create(image);
                ImageUtil.Upload(images[word], image);
                word.Image = image.Number;
            }

            if (definitions.Keys.Contains(word))
            {
                // The created definition's id replaces the word's; removing the entry stops the
                // same text from being created again on the next save.
                word.Definition = AbstractDAOFactory.GetDAOFactory().GetDefinitionDAO().Create(definitions[word]);
                definitions.Remove(word);
            }

            // A stored word flagged "U" is updated with only its first letter kept; stored words
            // without "U" are left untouched, so saving every row writes only the edited ones.
            if (!word.Flag.Contains("N") && word.Flag.Contains("U"))
            {
                word.Flag = word.Flag.Substring(0, 1);
                dictionary.Update(word);
            }
            else if (word.Flag.Contains("N"))
            {
                MessageBoxResult dialogResult = MessageBox.Show(this, string.Format(Strings.WordManagementAddWord, word.Text), Strings.WordManagement, MessageBoxButton.YesNo, MessageBoxImage.Question);
                // Answering No skips the word, edited or not.
                if (dialogResult == MessageBoxResult.No)
                {
                    return;
                }

                // A new word gets its hash from the current algorithm for the dictionary's
                // language, the dictionary's number and the flag "C" before it is created.
                word.Hash = Algorithms.Current(word.Text, (LanguageEnum)dictionary.Number);
                word.Dictionary = dictionary.Number;
                word.Flag = "C";
                dictionary.Create(word);

                DictionariesManager dictionariesManager = ((App)Application.Current).DictionariesManager;
                // New words take a position that no word holds (after a removal, words.Count still
                // is), so with positions 0 to 119 indexed the word gets 120 and its image key 120.
                int count = dictionariesManager.images.Keys.DefaultIfEmpty(-1).Max() + 1;
                dictionariesManager.words[word.Text] = count;
                dictionariesManager.images[count] = word.Image;
            }
        }

        //------------------------------------------------------------------------\\

        public void Search(string word)
        {
            // The grid, pending pictures and shown picture are reset first, so even an empty
            // search leaves a blank grid, with Add/Save enabled only for text that is not blank.
            dgWords.ItemsSource = null;
            images.Clear();
            imgWord.Source = null;

            btnAddSave.IsEnabled = !string.IsNullOrWhiteSpace(word);
            btnPicture.IsEnabled = false;
            btnRemove.IsEnabled = false;

            if (word.Length < 1)
            {
                return;
            }

            // Matching uses StartsWith, so typing "ca" with "cat" and "car" stored lists both and
            // then appends a new "ca" row, since neither equals the text exactly.
            List<SQLite.Model.Word> wordsTemp = dictionary.Words.Where(w => w.Text.StartsWith(word)).ToList();
            List<SQLite.Model.Word> wordsEquals = wordsTemp.Where(w => w.Text == word).ToList();

            // A placeholder word is always built, but it reaches the grid only when no stored word
            // equals the typed text.
            SQLite.Model.Word newWord = new SQLite.Model.Word(dictionary.Number, word);
            newWord.Flag = "N";

            if (wordsEquals.Count == 0)
            {
                wordsTemp.Add(newWord);
            }

            dgWords.ItemsSource = wordsTemp;
            if (dgWords.Items.Count > 0)
            {
                if (wordsEquals.Count == 0)
                {
                    // The placeholder is last in the list, so selecting the last index before
                    // MarkAsNew lets that method find its row through SelectedIndex.
                    dgWords.SelectedIndex = dgWords.Items.Count - 1;
                    MarkAsNew(newWord);
                }
                else
                {
                    // With an exact match the stored word is selected instead, and no placeholder
                    // is added.
                    dgWords.SelectedItem = wordsEquals[0];
                }

                dgWords.ScrollIntoView(dgWords.SelectedItem);
            }
        }

        //------------------------------------------------------------------------\\

        public void SelectDictionary(SQLite.Model.Dictionary dictionary)
        {
            // Setting SelectedItem raises cboLanguage_SelectionChanged when the selection changes,
            // which reloads the grid.
            if (cboLanguage.Items.Count > 0)
            {
                cboLanguage.SelectedItem = dictionary;
            }
        }

        //------------------------------------------------------------------------\\

        public void Show(string word)
        {
            // Selecting the current dictionary can start a search with the old box text; the
            // explicit Search then runs with the new word, untrimmed.
            cboLanguage.SelectedItem = _app.DictionariesManager.CurrentDictionary;
            tbxWord.Text = word;
            Search(word);
        }

        //------------------------------------------------------------------------\\

        public void ShowWord(SQLite.Model.Word word)
        {
            // The fields are cleared and the picture button enabled before the null check; pending
            // edits in definitions and images then take precedence over what the word holds in
            // storage.
            tbxDefinition.Text = "";
            imgWord.Source = null;
            btnPicture.IsEnabled = true;

            if (word == null)
            {
                return;
            }

            if (definitions.Keys.Contains(word))
            {
                tbxDefinition.Text = definitions[word];
            }
            else
            {
                Definition definition = word.GetDefinition();
                if (definition != null)
                {
                    tbxDefinition.Text = definition.Text;
                }
            }

            if (images.Keys.Contains(word))
            {
                imgWord.Source = ImageUtil.ToImageSource(images[word]);
            }
            else if (word.Image > 0)
            {
                imgWord.Source = ImageUtil.ToImageSource(word.GetImage());
            }
        }

        //------------------------------------------------------------------------\\

        private void btnAddSave_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
            {
                return;
            }

            // Every row in the grid is passed to Save, not just the selected one; Save writes only
            // rows with pending edits or the new placeholder, which asks for confirmation.
            foreach (SQLite.Model.Word word in dgWords.Items)
            {
                Save(word);
            }

            // Searching again rebuilds the grid from the dictionary, so saved words show with
            // their reset flags and no highlighting.
            Search(tbxWord.Text);
        }

        //------------------------------------------------------------------------\\

        private void btnPicture_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
            {
                return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image (*.jpg;*.png;*.gif) | *.jpg;*.png;*.gif";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == false)
            {
                return;
            }

            // The current picture is detached, and a layout pass and a garbage collection run,
            // before the new file is loaded into the control.
            imgWord.Source = null;
            this.UpdateLayout();
            
            GC.Collect();

            SQLite.Model.Word word = (SQLite.Model.Word)dgWords.SelectedItem;
            // The path is only remembered here; the file is uploaded when Save runs.
            images[word] = openFileDialog.FileName;
            imgWord.Source = ImageUtil.ToImageSource(images[word]);

            MarkAsChanged(word);
        }

        //------------------------------------------------------------------------\\

        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //------------------------------------------------------------------------\\

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (dgWords.SelectedItem == null)
            {
                return;
            }

            // Yes is the default button, so pressing Enter confirms the deletion.
            MessageBoxResult dialogResult = MessageBox.Show(this, Strings.WordManagementDeleteWord, Strings.WordManagement, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (dialogResult != MessageBoxResult.Yes)
            {
                return;
            }

            SQLite.Model.Word word = (SQLite.Model.Word)dgWords.SelectedItem;
            Delete(word);
            // Searching again refreshes the grid; if the deleted word equalled the typed text, it
            // comes back as a new placeholder row.
            Search(tbxWord.Text);
        }

        //------------------------------------------------------------------------\\

        private void cboLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is the only place the dictionary field is set, and the search that follows uses
            // the trimmed box text.
            dictionary = (SQLite.Model.Dictionary)cboLanguage.SelectedItem;
            Search(tbxWord.Text.Trim());
        }

        //------------------------------------------------------------------------\\

        private void Configuration_Changed(object sender, EventArgs e)
        {
            if (cboLanguage.Items.Count > 0)
            {
                // Setting SelectedItem raises cboLanguage_SelectionChanged when the dictionary
                // differs, so the grid follows the configured language.
                cboLanguage.SelectedItem = _app.DictionariesManager.CurrentDictionary;
            }
        }

        //------------------------------------------------------------------------\\

        private void dgWords_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // An edit cancelled with Escape changes nothing.
            if (e.EditAction == DataGridEditAction.Cancel)
            {
                return;
            }

            SQLite.Model.Word word = (SQLite.Model.Word)e.Row.Item;
            // The editing element is cast to TextBox, so any column edited here must be a text
            // column.
            string text = ((TextBox)e.EditingElement).Text;

            // Columns are matched by display position, with 1 holding balancing and 2 holding
            // correction; an edit in any other column still marks the word changed.
            switch (e.Column.DisplayIndex)
            {
                case 1:
                    int balanceValue;

                    if (int.TryParse(text, out balanceValue))
                    {
                        word.Balancing = balanceValue;
                    }
                    else
                    {
                        // A value that is not an integer, such as "1.5", shows an error and
                        // returns before the word is marked changed.
                        MessageBox.Show(string.Format(Strings.WrongFormat, Strings.Balancing), Strings.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    break;

                case 2:
                    word.Correction = text;
                    break;
            }

            MarkAsChanged(word);
        }

        //------------------------------------------------------------------------\\

        private void dgWords_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            SQLite.Model.Word word = (SQLite.Model.Word)dgWords.SelectedItem;
            if (word == null)
            {
                return;
            }

            // Remove stays disabled for any word whose flag contains "N", including "NU", because
            // such words exist only in the grid.
            btnRemove.IsEnabled = !word.Flag.Contains("N");
            ShowWord(word);
        }

        //------------------------------------------------------------------------\\

        private void tbxDefinition_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgWords.SelectedItem == null)
            {
                return;
            }

            SQLite.Model.Word word = (SQLite.Model.Word)dgWords.SelectedItem;
            // Each key release stores the whole text as the pending definition and marks the word,
            // even for keys that change nothing.
            definitions[word] = tbxDefinition.Text;

            MarkAsChanged(word);
        }

        //------------------------------------------------------------------------\\

        private void tbxWord_TextChanged(object sender, TextChangedEventArgs e)
        {
            Search(tbxWord.Text.Trim());
        }

        //------------------------------------------------------------------------\\

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps the window alive, and the Close called here is the hiding version
            // above.
            e.Cancel = true;
            Close();
        }

        //------------------------------------------------------------------------\\

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Because this is a preview handler on the window, it sees Escape before the focused
            // child control handles the key.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        //------------------------------------------------------------------------\\
    }
    
    //============================================================================\\
}
