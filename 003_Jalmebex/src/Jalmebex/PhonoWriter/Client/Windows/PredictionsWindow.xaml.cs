/*
 * Hosts the word-prediction list. Callers pass predictions to ShowPredictions and move through
 * them with SelectNext and SelectPrevious. Each selection change loads the word's definition and
 * pictogram through ShowWord and ShowImage, then raises SelectionChanged. Toggle properties read
 * and write the shared App configuration, save it and notify bindings, and Configuration_Changed
 * reapplies everything when the configuration reports a change. The add-image path runs from
 * btnAddImage_Click through an image search and a modal PictosWindow to
 * PictosWindow_SelectedPicto, which stores the picture, links it to the selected word and reloads
 * it.
 */
using Jalmebex.PhonoWriter.Client.Managers;
using Jalmebex.PhonoWriter.Client.Resources;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Image = Jalmebex.PhonoWriter.Core.Database.Models.Image;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    public partial class PredictionsWindow : Window, INotifyPropertyChanged
    {
        #region CONSTRUCTOR
        public PredictionsWindow()
        {
            // _app must be set first because LoadConfiguration reads the configuration through it.
            // LoadConfiguration comes after InitializeComponent because Configure sets controls
            // that InitializeComponent creates.
            _app = (App)Application.Current;
            InitializeComponent();

            LoadConfiguration();

            this.SourceInitialized += new EventHandler(PredictionsWindow_SourceInitialized);

            // Set default position
            if (!_app.Configuration.CenterPredictionsAtStartup)
            {
                // A saved coordinate of 0 counts as never saved: manual placement is used only
                // when both are non-zero, so X = 0, Y = 250 keeps the existing
                // WindowStartupLocation even though Left and Top are still assigned.
                if (Properties.Settings.Default.PredictionsWindowX != 0 && Properties.Settings.Default.PredictionsWindowY != 0)
                {
                    this.WindowStartupLocation = WindowStartupLocation.Manual;
                }
                this.Left = Properties.Settings.Default.PredictionsWindowX;
                this.Top = Properties.Settings.Default.PredictionsWindowY;
            }
        }
        #endregion


        #region ELEMENTS 
        // GUI

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int value);
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Cached application instance, used for configuration, speech engine, database and
        /// language access.
        /// </summary>
        private App _app;
        /// <summary>
        /// Snapshots of configuration values, refreshed by Configure on each configuration change.
        /// </summary>
        private int PredictionsNumber;
        private int PredictionsMinChar;
        private int FuzzyPredictionNumber;
        private int PhoneticPredictionsMinChar;
        private int PhoneticPredictionMaxChar;
        private int PhoneticPredictionsNumber;
        
        // Configuration
        private bool PhoneticPredictions;
        private bool PictoPredictions;
        private bool VoiceReadingWord;
        /// <summary>
        /// Style index and system-menu bit used by PredictionsWindow_SourceInitialized.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;
        private string ListFont { get; set; }
        private int ListFontSize { get; set; }

        #endregion

        #region EVENTS    
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each carries the current SelectedPrediction: PredictionSelected on double-click,
        /// SelectionChanged after the selection moves and its word is shown, SelectionHighlighted
        /// on every mouse-up in the list.
        /// </summary>
        public event EventHandler<string> PredictionSelected;
        public event EventHandler<string> SelectionChanged;
        public event EventHandler<string> SelectionHighlighted;
        #endregion

        public PictosWindow PictosWindow { get; set; }

        // GUI
        public bool PredictionsPicture
        {
            get
            {
                return _app.Configuration.PictographicPrediction;
            }
            // Each toggle setter writes through to the shared configuration, saves it at once and
            // then notifies bindings.
            set
            {
                _app.Configuration.PictographicPrediction = value;
                _app.Configuration.Save();
                OnPropertyChanged("PredictionsPicture");
            }
        }
        public bool PredictionsAudition
        {
            get
            {
                // Reads false whenever no speech engine is available, whatever the stored flag
                // says.
                return _app.Configuration.PredictionsAudition && _app.EnginesManager.HasEngines;
            }
            set
            {
                _app.Configuration.PredictionsAudition = value;
                _app.Configuration.Save();
                OnPropertyChanged("PredictionsAudition");
            }
        }
        public bool PredictionsDefinition
        {
            get
            {
                return _app.Configuration.PredictionsDefinition;
            }
            set
            {
                _app.Configuration.PredictionsDefinition = value;
                _app.Configuration.Save();
                OnPropertyChanged("PredictionsDefinition");
            }

        }
        public bool Reading
        {
            get
            {
                // Like PredictionsAudition, false without a speech engine.
                return _app.Configuration.Reading && _app.EnginesManager.HasEngines;
            }
            set
            {
                _app.Configuration.Reading = value;
                _app.Configuration.Save();
                OnPropertyChanged("Reading");
            }
        }
        public bool HasSelection
        {
            get
            {
                return lvWords.SelectedItem != null;
            }
        }
        public bool ShowWordEditButton
        {
            get
            {
                return _app.Configuration.ShowWordEditbutton;
            }
        }
        public string SelectedPrediction
        {
            get
            {
                // Text of the selected row, kept by lvWords_SelectionChanged; empty when nothing
                // is selected.
                return _selectedPrediction;
            }
        }
        private string _selectedPrediction = string.Empty;
        #region METHODS

        /// <summary>
        /// Clears the list and word display first, so a null or empty list leaves the window blank.
        /// Otherwise it binds the items, sizes the columns and selects the first one, which fires
        /// lvWords_SelectionChanged to load that word.
        /// </summary>
        public void ShowPredictions(List<string> predictions)
        {
            lvWords.ItemsSource = null;
            ClearWord();
            if (predictions == null || predictions.Count == 0)
            {
                return;
            }

            lvWords.ItemsSource = predictions;

            if (lvWords.Items.Count == 0)
            {
                imgPicture.Source = null;
                txtDefinition.Text = "";
            }

            // Resize columns 
            ResizeColumns();

            lvWords.SelectedItem = predictions[0];
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.Activate();
        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }
        protected override void OnClosed(EventArgs e)
        {
            // Closing this window ends the whole application.
            base.OnClosed(e);
            _app.Shutdown();
        }

        /// <summary>
        /// Unlike ClearWord, also unbinds the list and drops the picture.
        /// </summary>
        public void Clear()
        {
            lvWords.ItemsSource = null;
            imgPicture.Source = null;
            ClearWord();
        }
        /// <summary>
        /// Resets the definition text and passes -1 to ShowImage, which hides the picture and may
        /// offer the add-image button.
        /// </summary>
        public void ClearWord()
        {
            txtDefinition.Text = Strings.NoDefinitionAvailable;
            ShowImage(-1);
        }

        /// <summary>
        /// Refreshes the field snapshots, then reapplies the visible state through ConfigureUI.
        /// </summary>
        private void Configure()
        {
            ListFont = _app.Configuration.Font;
            ListFontSize = _app.Configuration.FontSize;
            PredictionsMinChar = _app.Configuration.ClassicPredictionsMinCharNumber;
            PredictionsNumber = _app.Configuration.ClassicPredictionsNumber;
            FuzzyPredictionNumber = _app.Configuration.FuzzyPredictionNumber;
            PhoneticPredictionsMinChar = _app.Configuration.PhoneticMinCharNumber;
            PhoneticPredictionMaxChar = _app.Configuration.PhoneticMaxCharNumber;
            PhoneticPredictionsNumber = _app.Configuration.PhoneticPredictionNumber;
            PhoneticPredictions = _app.Configuration.PhoneticPredictionActivated;
            PictoPredictions = _app.Configuration.PictographicPrediction;
            VoiceReadingWord = _app.Configuration.Reading;
            ConfigureUI();
        }
        /// <summary>
        /// Sets each button and panel's visibility from its flag, disables audition and reading
        /// without a speech engine, and applies the list font by name. With pictures or definitions
        /// on and a row selected, the word is shown again to match the new settings.
        /// </summary>
        private void ConfigureUI()
        {
            btnAudition.Visibility = _app.Configuration.ShowButtonAudition ? Visibility.Visible : Visibility.Collapsed;
            btnConfiguration.Visibility = _app.Configuration.ShowButtonConfiguration ? Visibility.Visible : Visibility.Collapsed;
            btnDefinition.Visibility = _app.Configuration.ShowButtonDefinition ? Visibility.Visible : Visibility.Collapsed;
            btnPicture.Visibility = _app.Configuration.ShowButtonPicture ? Visibility.Visible : Visibility.Collapsed;
            btnReading.Visibility = _app.Configuration.ShowButtonReading ? Visibility.Visible : Visibility.Collapsed;
            imgPicture.Visibility = _app.Configuration.PictographicPrediction ? Visibility.Visible : Visibility.Collapsed;
            svDefinition.Visibility = _app.Configuration.PredictionsDefinition ? Visibility.Visible : Visibility.Collapsed;
            btnAddImage.Visibility = Visibility.Collapsed;

            btnAudition.IsEnabled = _app.EnginesManager.HasEngines;
            btnReading.IsEnabled = _app.EnginesManager.HasEngines;

            FontFamilyConverter converter = new FontFamilyConverter();
            lvWords.FontFamily = converter.ConvertFromString(_app.Configuration.Font) as FontFamily;
            lvWords.FontSize = _app.Configuration.FontSize;

            // Resize columns
            ResizeColumns();

            if (_app.Configuration.PictographicPrediction && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }
            if(_app.Configuration.PredictionsDefinition && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }
        }
        private void LoadConfiguration()
        {
            // Subscribing before the first Configure makes every later configuration change reach
            // Configuration_Changed.
            _app.Configuration.ConfigurationChanged += new EventHandler(Configuration_Changed);
            Configure();
        }

        /// <summary>
        /// Shows the stored selection again, for example after a new image was linked to it.
        /// </summary>
        public void ReloadWord()
        {
            ShowWord(_selectedPrediction);
        }

        private void ResizeColumns()
        {
            var grid = lvWords.View as GridView;

            // Measures the current rows so the auto widths below account for them.
            lvWords.UpdateLayout();

            // Column 0 stays at width 0 unless function buttons are used, then sizes itself.
            grid.Columns[0].Width = 0;
            
            if (_app.Configuration.UseFunctionButtons)
            {
                grid.Columns[0].Width = Double.NaN;
            }
           
            // Going through 0 before NaN forces the auto-sized column to measure again; assigning
            // NaN when it is already NaN changes nothing and would keep the previous items' width.
            grid.Columns[1].Width = 0;
            grid.Columns[1].Width = Double.NaN;

            // Measures again so the ActualWidth values read next reflect the new widths.
            lvWords.UpdateLayout();

            // Column 2 takes the space left after the other columns and a 10 unit margin, e.g. 300
            // - 40 - 120 - 30 - 10 = 100; Math.Max keeps the width at 0 when the list is
            // narrower than the others.
            grid.Columns[2].Width = Math.Max(0, lvWords.ActualWidth - grid.Columns[0].ActualWidth - grid.Columns[1].ActualWidth - grid.Columns[3].ActualWidth - 10);
        }

        /// <summary>
        /// Moves down one row and wraps: with 5 rows, index 4 goes to 0, and no selection (-1) also
        /// goes to 0. Fewer than two rows leaves the selection alone.
        /// </summary>
        public void SelectNext()
        {
            if (lvWords.ItemsSource == null || lvWords.Items.Count < 2)
            {
                return;
            }

            if (lvWords.SelectedIndex < lvWords.Items.Count - 1)
            {
                lvWords.SelectedIndex += 1;
            }
            else
            {
                lvWords.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// Mirror of SelectNext: with 5 rows, index 0 wraps to 4, and no selection (-1) also lands
        /// on 4.
        /// </summary>
        public void SelectPrevious()
        {
            if (lvWords.ItemsSource == null || lvWords.Items.Count < 2)
            {
                return;
            }

            if (lvWords.SelectedIndex > 0)
            {
                lvWords.SelectedIndex -= 1;
            }
            else
            {
                lvWords.SelectedIndex = lvWords.Items.Count - 1;
            }

        }

        /// <summary>
        /// numberImage is an image record number; below 1 means none. Then, or with pictures off,
        /// the picture is hidden and the add-image button appears only if pictures are on and a
        /// prediction is selected.
        /// </summary>
        private void ShowImage(int numberImage)
        {
            this.btnAddImage.Visibility = Visibility.Collapsed;
            if (numberImage < 1 || !_app.Configuration.PictographicPrediction)
            {
                this.imgPicture.Visibility = System.Windows.Visibility.Collapsed;
                if (_selectedPrediction != "" && _app.Configuration.PictographicPrediction)
                {
                    this.btnAddImage.Visibility = Visibility.Visible;
                }
                return;
            }

            this.imgPicture.Visibility = System.Windows.Visibility.Visible;
            // The old picture is cleared and layout updated so the previous word's picture is not
            // left showing while the new record is looked up and loaded.
            imgPicture.Source = null;

            UpdateLayout();

            Image image = _app.DatabaseController.ImagesController.Research(numberImage);

            string path = System.IO.Path.Combine(ImageUtil.GetImagePath(image));

            imgPicture.Source = ImageUtil.ToImageSource(path);
        }
        /// <summary>
        /// An empty word, or one missing from the lower-cased words map, clears the display. With
        /// definitions on, the matching Word of the current language supplies the text, a
        /// Definition of 0 or less meaning none. With pictures on, "Chat" becomes "chat", its code
        /// from the words map is looked up in the images map, and a missing entry passes -1 to hide
        /// the picture.
        /// </summary>
        private void ShowWord(string word)
        {
            if (word.Length == 0)
            {
                this.ClearWord();
                return;
            }

            LanguagesManager languagesManager = ((App)Application.Current).LanguagesManager;

            if (!languagesManager.words.ContainsKey(word.ToLower()))
            {
                this.ClearWord();
                return;
            }
            if (_app.Configuration.PredictionsDefinition)
            {
                Word wordObj = _app.LanguagesManager.CurrentLanguage.Words.Find(x => x.Text.ToLower() == word.ToLower());
                if (wordObj.Definition > 0)
                {
                    txtDefinition.Text = wordObj.GetDefinition().Text;
                }
                else
                {
                    txtDefinition.Text = Strings.NoDefinitionAvailable;
                }
            }

            if (_app.Configuration.PictographicPrediction && languagesManager.words.ContainsKey(word.ToLower()))
            {
                int wordID = languagesManager.words[word.ToLower()];
                if (languagesManager.images.ContainsKey(wordID))
                {
                    this.ShowImage(languagesManager.images[wordID]);
                }
                else
                {
                    this.ShowImage(-1);
                }
            }
        }
        
        /// <summary>
        /// A new PictosWindow is built on each call and shown modally, so this returns only once
        /// the picker is closed, for example by PictosWindow_SelectedPicto.
        /// </summary>
        private void ShowPictosWindow(List<string> imageUrls)
        {
            PictosWindow = new PictosWindow();
            PictosWindow.PictoSelected += this.PictosWindow_SelectedPicto;
            PictosWindow.ShowPictos(imageUrls);
            PictosWindow.ShowDialog();
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Tells bindings every configuration-backed property may have changed, then reapplies the
        /// settings to the fields and controls.
        /// </summary>
        void Configuration_Changed(object sender, EventArgs e)
        {
            OnPropertyChanged("PredictionsPicture");
            OnPropertyChanged("PredictionsDefinition");
            OnPropertyChanged("PredictionsAudition");
            OnPropertyChanged("Reading");
            OnPropertyChanged("ShowWordEditButton");
            Configure();
        }
      
        private void btnPicture_Click(object sender, RoutedEventArgs e)
        {
            // Toggling through the property saves the configuration; the panels are then
            // reconfigured and the selected word reloaded so the picture appears at once.
            PredictionsPicture = !PredictionsPicture;
            
            this.ConfigureUI();
            if (_app.Configuration.PictographicPrediction && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }
        }
        private void btnDefinition_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as btnPicture_Click, for the definition panel.
            PredictionsDefinition = !PredictionsDefinition;

            this.ConfigureUI();
            if (_app.Configuration.PredictionsDefinition && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }
        }
        private void btnAudition_Click(object sender, RoutedEventArgs e)
        {
            PredictionsAudition = !PredictionsAudition;
        }
        private void btnReading_Click(object sender, RoutedEventArgs e)
        {
            // Speech in progress is stopped before the reading flag flips.
            _app.EnginesManager.CurrentEngine.StopSpeaking();
            Reading = !Reading;
        }
        private void btnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            _app.ShowConfigurationWindow();
        }
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is taken as the prediction string of its row.
            string word = (sender as Button).DataContext as string;
            _app.ShowWordManagerWindow(word);
        }
        private void lvWords_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lvWords.SelectedItem != null)
            {
                PredictionSelected?.Invoke(this, SelectedPrediction);
            }
        }
        private void lvWords_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Raised on every mouse release in the list, even if the selection did not move, with
            // an empty string when nothing is selected.
            SelectionHighlighted?.Invoke(this, SelectedPrediction);
        }
        private void lvWords_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the event handled stops it bubbling to enclosing selectors.
            e.Handled = true;
            if (lvWords.SelectedItem == null)
            {
                _selectedPrediction = "";
                return;
            }
            // Must be set before ShowWord, because ShowImage reads it to decide whether to offer
            // the add-image button.
            _selectedPrediction = lvWords.SelectedItem.ToString();

            ShowWord(_selectedPrediction);

            SelectionChanged?.Invoke(this, SelectedPrediction);
        }
        private void lvWords_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Resize columns 
            this.ResizeColumns();
        }
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        void PredictionsWindow_SourceInitialized(object sender, EventArgs e)
        {
            // The window handle exists only once the source is initialized, so this cannot run in
            // the constructor.
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            // Clearing the WS_SYSMENU bit removes the title-bar system menu along with its caption
            // buttons, including close.
            SetWindowLong(hwnd, GWL_STYLE, (int)(value & ~Convert.ToInt32(WS_SYSMENU)));
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The saved position is read back by the constructor on the next start.
            Properties.Settings.Default.PredictionsWindowX = this.Left;
            Properties.Settings.Default.PredictionsWindowY = this.Top;
            Properties.Settings.Default.Save();
        }
        private void btnAddImage_Click(object sender, RoutedEventArgs e)
        {
            string word = "";
            if (lvWords.SelectedItem != null)
            {
                word = SelectedPrediction;
            }
            // Nothing happens without a selected word; otherwise image search results for it are
            // offered in the picture picker.
            if (word != "")
            {
                List<String> imageUrls = GoogleImageSearchUtil.Search(word);

                ShowPictosWindow(imageUrls);

            }
        }

        private void PictosWindow_SelectedPicto(object sender, string pictoUrl)
        {
            // Closing the picker first ends the modal ShowDialog in ShowPictosWindow.
            this.PictosWindow.ClearPictos();
            this.PictosWindow.Close();

            LanguagesManager languagesManager = ((App)Application.Current).LanguagesManager;
            Image image = new Image();
            image.FileName = ImageUtil.GetNewFileName();
            image.IsUpdated = true;

            // Create's returned id is stored on the image before the image is used to build the
            // download path.
            image.Id = _app.DatabaseController.ImagesController.Create(image);
            ImageUtil.DownloadImage(pictoUrl, ImageUtil.GetImagePath(image), ImageFormat.Jpeg);

            // The selected word is matched case-insensitively, linked to the new image id, flagged
            // as updated and saved through the current language.
            Word word = _app.LanguagesManager.CurrentLanguage.Words.Find(x => x.Text.ToLower() == this.SelectedPrediction.ToLower());
            word.Image = image.Id;
            word.IsUpdated = true;
            _app.LanguagesManager.CurrentLanguage.Update(word);
            
            // The images map is keyed by the word's code in the words map.
            if (languagesManager.words.TryGetValue(word.Text.ToLower(), out var code))
                languagesManager.images[code] = word.Image;

            // Reloading shows the new picture straight away.
            this.ReloadWord();
        }
        #endregion
    }
}
