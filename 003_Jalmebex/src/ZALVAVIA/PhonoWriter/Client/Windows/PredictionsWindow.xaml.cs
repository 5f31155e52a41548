/*
 * Shows a list of word predictions in a WPF window, and for the selected word a definition and a
 * pictogram taken from the dictionaries manager. A caller passes a list to ShowPredictions, which
 * binds it and selects the first entry. The list's selection handler stores that text, fills the
 * definition and picture through ShowWord, and raises SelectionChanged; a double click raises
 * PredictionSelected with the same stored text. The toggle properties write straight to the shared
 * application configuration and save it. Configuration changes re-raise their notifications and
 * rerun Configure. Closing the window saves its position and shuts the application down.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Interop;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;
using System.Windows.Controls;
using ZALVAVIA.PhonoWriter.Client.Managers;
using ZALVAVIA.PhonoWriter.Client.Utils;
using ZALVAVIA.PhonoWriter.Client.Values;
using ZALVAVIA.PhonoWriter.Client.Resources;

namespace ZALVAVIA.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour PredictionsWindow.xaml
    /// </summary>
    public partial class PredictionsWindow : Window, INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// PredictionSelected fires on a double click over a selected row; SelectionChanged fires
        /// each time a non-null row becomes selected; both carry the stored selected text.
        /// </summary>
        public event EventHandler<string> PredictionSelected;
        public event EventHandler<string> SelectionChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the list font.
        /// </summary>
        /// <value>
        /// The list font.
        /// </value>
        private string ListFont
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the list font.
        /// </summary>
        /// <value>
        /// The size of the list font.
        /// </value>
        private int ListFontSize
        {
            get;
            set;
        }

        /// <summary>
        /// Each toggle reads from and writes to the application configuration, saves it on every
        /// set, then raises PropertyChanged so bound controls follow.
        /// </summary>
        public bool PredictionsPicture
        {
            get
            {
                return _app.Configuration.PictographicPrediction;
            }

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
                // Reports false while no speech engine is available, even if the stored flag is
                // true; the setter stores the requested value regardless.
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
                return _app.Configuration.Reading && _app.EnginesManager.HasEngines;
            }

            set
            {
                _app.Configuration.Reading = value;
                _app.Configuration.Save();
                OnPropertyChanged("Reading");
            }
        }

        /// <summary>
        /// Computed on each read from the list; no PropertyChanged is ever raised for it, so
        /// bindings only see its value when they re-read.
        /// </summary>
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

        /// <summary>
        /// Written only by the list's selection handler; it starts empty, so ReloadWord before any
        /// selection goes to ShowWord with an empty string, which clears the definition and
        /// picture.
        /// </summary>
        private string _selectedPrediction = string.Empty;
        public string SelectedPrediction
        {
            get
            {
                return _selectedPrediction;
            }
        }

        #region DLL Import
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int value);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);
        #endregion

        #region Const
        /// <summary>
        /// Clearing WS_SYSMENU from the GWL_STYLE value in SourceInitialized removes the title-bar
        /// system menu and its buttons.
        /// </summary>
        private const int GWL_STYLE = -16; //hex constant for style changing
        private const int WS_SYSMENU = 0x80000; //window s system menu constant
        #endregion

        #endregion

        #region Constructor
        public PredictionsWindow()
        {
            // Must be set before LoadConfiguration, which reads the configuration and subscribes
            // to its change event.
            _app = (App)App.Current;

            InitializeComponent();
            LoadConfiguration();
            // The style change needs a native window handle, which only exists once
            // SourceInitialized fires.
            SourceInitialized += PredictionsWindow_SourceInitialized;

            // Manual placement is chosen only when both saved coordinates are non-zero. Otherwise
            // the startup location is left unchanged, and the Left and Top assigned below only
            // take effect if it is Manual.
            if (!_app.Configuration.CenterPredictionsAtStartup)
            {
                if (Properties.Settings.Default.PredictionsWindowX != 0 &&
                Properties.Settings.Default.PredictionsWindowY != 0)
                {
                    WindowStartupLocation = WindowStartupLocation.Manual;
                }

                Left = Properties.Settings.Default.PredictionsWindowX;
                Top = Properties.Settings.Default.PredictionsWindowY;
            }
        }

        private App _app;
        #endregion

        /// <summary>
        /// A snapshot of configuration values, refreshed by Configure each time the configuration
        /// changes.
        /// </summary>
        private int PredictionsNumber;
        private int PredictionsMinChar;
        private int FuzzyPredictionNumber;
        private int PhoneticPredictionsMinChar;
        private int PhoneticPredictionMaxChar;
        private int PhoneticPredictionsNumber;
        private bool PhoneticPredictions;
        private bool PictoPredictions;
        private bool VoiceReadingWord;

        #region Public Method
        /// <summary>
        /// Shows the predictions.
        /// </summary>
        /// <param name="predictions">The predictions.</param>
        public void ShowPredictions(List<string> predictions)
        {
            // Resets the definition and picture first, then unbinds the list, so a null or empty
            // input leaves an empty list. Selecting the first entry at the end runs the selection
            // handler, which shows that word and raises SelectionChanged.
            ClearWord();
            lvWords.ItemsSource = null;

            if(predictions == null || predictions.Count == 0)
            {
                return;
            }

            lvWords.ItemsSource = predictions;

            if (lvWords.Items.Count == 0)
            {
                imgPicture.Source = null;
                txtDefinition.Text = "";
            }

            // Columns are resized after binding because their auto widths depend on the new items.
            ResizeColumns();

            lvWords.SelectedItem = predictions[0];
        }
        #endregion

        #region Methods
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.Activated" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.Initialized" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Brings the window to the front as soon as it is created.
            Activate();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.Closed" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Closing this window ends the whole application, not just the window.
            _app.Shutdown();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            lvWords.ItemsSource = null;

            imgPicture.Source = null;

            ClearWord();
        }

        /// <summary>
        /// Clears the word.
        /// </summary>
        public void ClearWord()
        {
            txtDefinition.Text = Strings.NoDefinitionAvailable;
            // Any number below 1 makes ShowImage collapse the picture.
            ShowImage(-1);
        }

        /// <summary>
        /// Configure the view according to the configuration.
        /// </summary>
        private void Configure()
        {         
            ListFont = _app.Configuration.Font;
            ListFontSize = _app.Configuration.FontSize;

            // predictions
            PredictionsMinChar = _app.Configuration.ClassicPredictionsMinCharNumber;
            PredictionsNumber = _app.Configuration.ClassicPredictionsNumber;

            // fuzzy
            FuzzyPredictionNumber = _app.Configuration.FuzzyPredictionNumber;

            // phonetic
            PhoneticPredictionsMinChar = _app.Configuration.PhoneticMinCharNumber;
            PhoneticPredictionMaxChar = _app.Configuration.PhoneticMaxCharNumber;
            PhoneticPredictionsNumber = _app.Configuration.PhoneticPredictionNumber;
            PhoneticPredictions = _app.Configuration.PhoneticPredictionActivated;

            PictoPredictions = _app.Configuration.PictographicPrediction;
            VoiceReadingWord = _app.Configuration.Reading;

            // ConfigureUI runs last so that the fields above are set before the controls are
            // rebuilt.
            ConfigureUI();
        }

        /// <summary>
        /// Configures the ui.
        /// </summary>
        private void ConfigureUI()
        {
            // Each button is shown or collapsed from its own flag. Audition and reading are
            // disabled when no speech engine is available.
            btnAudition.Visibility = _app.Configuration.ShowButtonAudition ? Visibility.Visible : Visibility.Collapsed;
            btnConfiguration.Visibility = _app.Configuration.ShowButtonConfiguration ? Visibility.Visible : Visibility.Collapsed;
            btnDefinition.Visibility = _app.Configuration.ShowButtonDefinition ? Visibility.Visible : Visibility.Collapsed;
            btnPicture.Visibility = _app.Configuration.ShowButtonPicture ? Visibility.Visible : Visibility.Collapsed;
            btnReading.Visibility = _app.Configuration.ShowButtonReading ? Visibility.Visible : Visibility.Collapsed;

            imgPicture.Visibility = _app.Configuration.PictographicPrediction ? Visibility.Visible : Visibility.Collapsed;
            svDefinition.Visibility = _app.Configuration.PredictionsDefinition ? Visibility.Visible : Visibility.Collapsed;

            btnAudition.IsEnabled = _app.EnginesManager.HasEngines;
            btnReading.IsEnabled = _app.EnginesManager.HasEngines;

            FontFamilyConverter ffconv = new FontFamilyConverter();
            // The configured font name is converted to a FontFamily; the "as" cast gives null if
            // the conversion returns anything else.
            lvWords.FontFamily = ffconv.ConvertFromString(_app.Configuration.Font) as FontFamily;
            lvWords.FontSize = _app.Configuration.FontSize;

            ResizeColumns();

            // Refreshes the definition and picture of the current selection so that they reflect
            // the settings just applied.
            if(_app.Configuration.PictographicPrediction && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }

            if(_app.Configuration.PredictionsDefinition && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        private void LoadConfiguration()
        {
            // LoadConfiguration is called only from the constructor, so this handler is subscribed
            // once per window.
            _app.Configuration.ConfigurationChanged += Configuration_Changed;

            Configure();
        }

        /// <summary>
        /// Reloads the word.
        /// </summary>
        public void ReloadWord()
        {
            ShowWord(_selectedPrediction);
        }

        /// <summary>
        /// Resizes the columns.
        /// </summary>
        private void ResizeColumns()
        {
            GridView gridView = lvWords.View as GridView;

            // UpdateLayout before and after the width changes makes the ActualWidth values read
            // below reflect the current items.
            lvWords.UpdateLayout();

            // Column 0 is kept at zero width unless UseFunctionButtons is on, in which case it is
            // auto-sized.
            gridView.Columns[0].Width = 0;

            if(_app.Configuration.UseFunctionButtons)
            {
                gridView.Columns[0].Width = Double.NaN;
            }

            // Setting 0 and then NaN forces WPF to re-measure the auto width; assigning NaN to a
            // column already at NaN would not recompute it.
            gridView.Columns[1].Width = 0;
            gridView.Columns[1].Width = Double.NaN;

            lvWords.UpdateLayout();

            // Column 2 takes the remaining width minus a 10 pixel margin, e.g. list 300, columns
            // 0, 1 and 3 at 30, 40 and 20 gives 300 − 30 − 40 − 20 − 10 = 200. Math.Abs turns a
            // negative remainder into a positive width.
            gridView.Columns[2].Width = Math.Abs(lvWords.ActualWidth - gridView.Columns[0].ActualWidth - gridView.Columns[1].ActualWidth - gridView.Columns[3].ActualWidth - 10) ;
        }

        /// <summary>
        /// Selects the next.
        /// </summary>
        public void SelectNext()
        {
            // With fewer than two items nothing moves. Otherwise selection wraps: with 3 items,
            // index 2 goes to 0. With no selection (−1) it goes to 0.
            if(lvWords.ItemsSource == null || lvWords.Items.Count < 2)
            {
                return;
            }

            if (lvWords.SelectedIndex < lvWords.Items.Count - 1)
            {
                lvWords.SelectedIndex = lvWords.SelectedIndex + 1;
                return;
            }

            lvWords.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the previous.
        /// </summary>
        public void SelectPrevious()
        {
            // Mirror of SelectNext: index 0 wraps to the last item, and no selection (−1) also
            // goes to the last item, since −1 is not above 0.
            if (lvWords.ItemsSource == null || lvWords.Items.Count < 2)
            {
                return;
            }

            if (lvWords.SelectedIndex > 0)
            {
                lvWords.SelectedIndex = lvWords.SelectedIndex - 1;
                return;
            }

            lvWords.SelectedIndex = lvWords.Items.Count - 1;
        }

        /// <summary>
        /// Displays available images for words.
        /// </summary>
        /// <param name="numberImage">The image number.</param>
        private void ShowImage(int numberImage)
        {
            // Numbers below 1, or pictograms turned off, collapse the picture. This is how
            // ClearWord and ShowWord signal that there is no image.
            if(numberImage < 1 || !_app.Configuration.PictographicPrediction)
            {
                imgPicture.Visibility = Visibility.Collapsed;
                return;
            }

            imgPicture.Visibility = Visibility.Visible;
            // The old picture is cleared and the layout updated before the new file is loaded.
            imgPicture.Source = null;

            UpdateLayout();

            // Looks for "<n>.jpg" in the ARASAAC folder, e.g. 42 gives "42.jpg". If that file is
            // absent it uses the same name in the custom images folder.
            string imageName = Path.Combine(ZALVAVIA.PhonoWriter.Client.Values.Constants.IMAGES_PATH, "ARASAAC", numberImage + ".jpg");

            if (!File.Exists(imageName))
            {
                imageName = Path.Combine(ZALVAVIA.PhonoWriter.Client.Values.Constants.IMAGES_CUSTOM_PATH, numberImage + ".jpg");
            }

            imgPicture.Source = ImageUtil.ToImageSource(imageName);
        }

        /// <summary>
        /// Shows the definition.
        /// </summary>
        /// <param name="word">The word.</param>
        private void ShowWord(string word)
        {
            // An empty word clears the panels. A word absent from the manager's lowercase word
            // table also clears them, so only known words get a definition or a picture.
            if (word.Length == 0)
            {
                ClearWord();
                return;
            }

            DictionariesManager chm = ((App)App.Current).DictionariesManager;

            if (!chm.words.ContainsKey(word.ToLower()))
            {
                ClearWord();

                return;
            }

            if (_app.Configuration.PredictionsDefinition)
            {
                // Finds the first dictionary entry whose lowercased text equals the lowercased
                // word; a Definition value above 0 means the entry has a definition.
                var w = _app.DictionariesManager.CurrentDictionary.Words.Find(x => x.Text.ToLower() == word.ToLower());

                if(w.Definition > 0)
                {
                    txtDefinition.Text = w.GetDefinition().Text;
                }
                else
                {
                    txtDefinition.Text = Strings.NoDefinitionAvailable;
                }
            }

            if (_app.Configuration.PictographicPrediction)
            {
                // Two lookups: the word table maps the word to a code, and the image table maps
                // that code to an image number. A code with no image collapses the picture.
                if (chm.words.ContainsKey(word.ToLower()))
                {
                    int code = chm.words[word.ToLower()];
                    if (chm.images.ContainsKey(code))
                    {
                        ShowImage(chm.images[code]);
                    }
                    else
                    {
                        ShowImage(-1);
                    }
                }
            }
        }
        #endregion  

        #region OnPropertyChanged
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// All five bound properties are re-announced because any of their configuration values may
        /// have changed; Configure then reapplies fonts, visibility and the current word.
        /// </summary>
        private void Configuration_Changed(object sender, EventArgs e)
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
            // The property setter saves the new value; ConfigureUI then updates panel visibility
            // before the current word is shown again.
            PredictionsPicture = !PredictionsPicture;
            ConfigureUI();

            if (_app.Configuration.PictographicPrediction && lvWords.SelectedItem != null)
            {
                ShowWord(lvWords.SelectedItem.ToString());
            }
        }

        private void btnDefinition_Click(object sender, RoutedEventArgs e)
        {
            PredictionsDefinition = !PredictionsDefinition;
            ConfigureUI();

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
            // Any speech in progress is stopped before reading is toggled.
            _app.EnginesManager.CurrentEngine.StopSpeaking();

            Reading = !Reading;
        }

        private void btnConfiguration_Click(object sender, RoutedEventArgs e)
        {
            _app.ShowConfigurationWindow();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // The edit button's DataContext is the row's word string, which is passed to the word
            // manager window.
            string s = btn.DataContext as string;
            _app.ShowWordManagerWindow(s);
        }

        private void lvWords_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lvWords.SelectedItem != null)
            {
                // Passes the text stored by the selection handler, not a fresh read of the list.
                PredictionSelected?.Invoke(this, SelectedPrediction);
            }
        }

        private void lvWords_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void lvWords_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marking the routed event handled stops it from bubbling to parent elements.
            e.Handled = true;

            if (lvWords.SelectedItem == null)
            {
                return;
            }

            _selectedPrediction = lvWords.SelectedItem.ToString();

            ShowWord(_selectedPrediction);

            SelectionChanged?.Invoke(this, SelectedPrediction);
        }

        private void lvWords_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeColumns();
        }

        private void PredictionsWindow_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new WindowInteropHelper(this).Handle;
            int ws = GetWindowLong(handle, GWL_STYLE);
            SetWindowLong(handle, GWL_STYLE, ws & ~Convert.ToInt32(WS_SYSMENU));
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Saved so that the constructor can restore the position the next time the window
            // opens.
            Properties.Settings.Default.PredictionsWindowX = Left;
            Properties.Settings.Default.PredictionsWindowY = Top;
            Properties.Settings.Default.Save();
        }
        #endregion
    }

    /// <summary>
    /// Turns a ListViewItem into an "F" label from its 1-based position, e.g. the third row gives
    /// "F3". The value must be a container inside a ListView, and the conversion is one-way only.
    /// </summary>
    public class IndexConverter : IValueConverter
    {
        #region IValueConverter Methods
        public object Convert(object value, Type TargetType, object parameter, CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;

            int index = listView.ItemContainerGenerator.IndexFromContainer(item) + 1;

            return "F" + index.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
