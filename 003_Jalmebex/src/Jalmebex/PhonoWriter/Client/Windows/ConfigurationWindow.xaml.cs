using Jalmebex.PhonoWriter.Client.Managers;
using Jalmebex.PhonoWriter.Client.Resources;
using Jalmebex.PhonoWriter.Client.Utils;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Interaction logic for ConfigurationWindow.xaml
    /// </summary>
    public partial class ConfigurationWindow : Window
    {
        #region Fields

        /// <summary>
        /// Current Application
        /// </summary>
        private App _app;

        #endregion

        #region Constructor

        public ConfigurationWindow(int tabIndex = 0)
        {
            InitializeComponent();

            _app = (App)Application.Current;
            // The window is hidden rather than closed, so this subscription lives as long as the
            // instance. Changes made in other windows reload the controls, and any unsaved edits
            // here are lost.
            _app.Configuration.ConfigurationChanged += Configuration_Changed;

            cbLanguage.ItemsSource = Enum.GetValues(typeof(LanguagesEnum)).Cast<LanguagesEnum>();

            // The font sizes are 8, 10, …, 30, twelve boxed ints. A stored size matches an item
            // only if it is even and within that range. The cast in Save relies on the items being
            // ints.
            for (int i = 8; i <= 30; i += 2)
            {
                cbFontSize.Items.Add(i);
            }

            Load();

            // Tab 0 is already selected by default, so only other tabs need setting. The call runs
            // after Load so the tab opens with its values already filled in.
            if (tabIndex != 0)
            {
                tabConfiguration.SelectedIndex = tabIndex;
            }
        }

        #endregion

        #region Configuration Management

        /// <summary>
        /// Load configuration in controls
        /// </summary>
        private void Load()
        {
            Configuration config = _app.Configuration;

            bool hasEngines = _app.EnginesManager.HasEngines;

            #region General

            chkEditor.IsChecked = config.ShowEditor;
            chkMinimized.IsChecked = config.StartMinimized;
            chkStartWindows.IsChecked = config.StartWithWindows;
            chkSplash.IsChecked = config.SplashScreenAtStartup;
            chkUpdate.IsChecked = config.CheckForUpdatesAtStartup;
            chkCenterPredictions.IsChecked = config.CenterPredictionsAtStartup;

            // InterfaceLanguage is treated as a 1-based position in LanguagesEnum's declaration
            // order, so a stored 1 selects index 0. Setting the index here raises
            // cbLanguage_SelectionChanged, which means every Load also calls ChangeLanguage.
            cbLanguage.SelectedIndex = config.InterfaceLanguage - 1;

            FontFamilyConverter ffc = new FontFamilyConverter();
            // The converter turns the stored family name into a FontFamily. The selection then
            // works by equality with an item from Fonts.SystemFontFamilies. Save writes back its
            // Source name.
            cbFont.SelectedValue = ffc.ConvertFrom(config.Font);
            cbFontSize.SelectedValue = config.FontSize;

            // Voices are listed only when an engine exists. Otherwise the voice, volume and speed
            // controls are left disabled and the voice list stays empty.
            if (hasEngines)
            {
                cbVoice.ItemsSource = _app.EnginesManager.CurrentEngine.AvailableVoices;
                cbVoice.SelectedValue = config.VoiceName;
            }

            cbVoice.IsEnabled = hasEngines;
            sldVolume.Value = config.VoiceVolume;
            sldVolume.IsEnabled = hasEngines;

            sldSpeed.Value = config.VoiceSpeed;
            sldSpeed.IsEnabled = hasEngines;
            
            List<Language> languages = _app.LanguagesManager.Languages;
            cbDictionary.ItemsSource = languages;
            if (cbDictionary.Items.Count > 0)
            {
                // If no dictionary has the stored id, the combo keeps its previous selection or
                // stays empty.
                Language l = languages.FirstOrDefault(x => x.Id == config.Language);
                if (l != null)
                {
                    cbDictionary.SelectedItem = l;
                }
            }

            chkRemoveEszetts.Visibility = (config.Language == 3) ? Visibility.Visible : Visibility.Hidden;
            chkRemoveEszetts.IsChecked = config.RemoveEszetts;

            #endregion
            #region Predictions

            chkPredictionClassic.IsChecked = config.ClassicPredictionActivated;

            // The value buttons hold either the int from the configuration or a MenuItem header
            // string such as "4". Save reads them through ToString, so both forms parse.
            btnClassicNumber.Content = config.ClassicPredictionsNumber;
            btnClassicMinChar.Content = config.ClassicPredictionsMinCharNumber;

            chkPredictionPhonetic.IsChecked = config.PhoneticPredictionActivated;

            btnPhoneticMinChar.Content = config.PhoneticMinCharNumber;
            btnPhoneticNbPropositions.Content = config.PhoneticPredictionNumber;
            slPhoneticMaxChar.Value = config.PhoneticMaxCharNumber;

            chkPredictionFuzzy.IsChecked = config.FuzzyPredictionActivated;

            btnFuzzyNumber.Content = config.FuzzyPredictionNumber;

            chkPredictionPictographic.IsChecked = config.PictographicPrediction;
            chkPictographicHidePictureless.IsChecked = config.PictographicHidePictureless;

            #endregion
            #region Display Options

            chkVoiceReadingWord.IsChecked = config.Reading;
            chkShowWordDefinition.IsChecked = config.PredictionsDefinition;
            chkShowWordEditButton.IsChecked = config.ShowWordEditbutton;
            chkUseArrowKeys.IsChecked = config.UseArrowKeys;
            chkUseFunctionKeys.IsChecked = config.UseFunctionButtons;

            chkShowButtonAudition.IsChecked = config.ShowButtonAudition;
            chkShowButtonConfiguration.IsChecked = config.ShowButtonConfiguration;
            chkShowButtonDefinition.IsChecked = config.ShowButtonDefinition;
            chkShowButtonPicture.IsChecked = config.ShowButtonPicture;
            chkShowButtonReading.IsChecked = config.ShowButtonReading;

            #endregion
        }

        /// <summary>
        /// Save the current configuration
        /// </summary>
        private void Save()
        {
            Configuration c = _app.Configuration;

            // General

            c.CheckForUpdatesAtStartup = chkUpdate.IsChecked.Value;
            c.SplashScreenAtStartup = chkSplash.IsChecked.Value;
            c.StartWithWindows = chkStartWindows.IsChecked.Value;
            c.StartMinimized = chkMinimized.IsChecked.Value;
            c.ShowEditor = chkEditor.IsChecked.Value;
            c.CenterPredictionsAtStartup = chkCenterPredictions.IsChecked.Value;

            c.InterfaceLanguage = (int)cbLanguage.SelectedValue;

            c.Font = ((FontFamily)cbFont.SelectedItem).Source;
            c.FontSize = (int)cbFontSize.SelectedValue;
            // When no voice is selected, an empty name is stored.
            c.VoiceName = (cbVoice.SelectedValue != null) ? cbVoice.SelectedValue.ToString() : string.Empty;
            // Both sliders snap to whole ticks, volume 0 to 100 and speed -10 to 10, so the int
            // cast drops nothing.
            c.VoiceVolume = (int)sldVolume.Value;
            c.VoiceSpeed = (int)sldSpeed.Value;
            // With no dictionary selected, the stored one is kept.
            c.Language = (cbDictionary.SelectedValue as Language)?.Id ?? c.Language;
            c.RemoveEszetts = chkRemoveEszetts.IsChecked.Value;

            // Predictions

            c.ClassicPredictionActivated = chkPredictionClassic.IsChecked.Value;
            // The menus offer only 1 to 9 (1 to 7 for the classic count). After a Load, though, a
            // button shows whatever the configuration held.
            c.ClassicPredictionsMinCharNumber = int.Parse(btnClassicMinChar.Content.ToString());
            c.ClassicPredictionsNumber = int.Parse(btnClassicNumber.Content.ToString());
            
            c.PhoneticPredictionActivated = chkPredictionPhonetic.IsChecked.Value;
            c.PhoneticMinCharNumber = int.Parse(btnPhoneticMinChar.Content.ToString());
            c.PhoneticPredictionNumber = int.Parse(btnPhoneticNbPropositions.Content.ToString());
            // The slider snaps to whole ticks from 1 to 30, so ToString gives an integer text such
            // as "12" that int.Parse accepts.
            c.PhoneticMaxCharNumber = int.Parse(slPhoneticMaxChar.Value.ToString());

            c.FuzzyPredictionActivated = chkPredictionFuzzy.IsChecked.Value;
            c.FuzzyPredictionNumber = int.Parse(btnFuzzyNumber.Content.ToString());

            c.PictographicPrediction = chkPredictionPictographic.IsChecked.Value;
            c.PictographicHidePictureless = chkPictographicHidePictureless.IsChecked.Value;

            // Display

            c.Reading = chkVoiceReadingWord.IsChecked.Value;
            c.PredictionsDefinition = chkShowWordDefinition.IsChecked.Value;
            c.ShowWordEditbutton = chkShowWordEditButton.IsChecked.Value;
            c.UseArrowKeys = chkUseArrowKeys.IsChecked.Value;
            c.UseFunctionButtons = chkUseFunctionKeys.IsChecked.Value;

            c.ShowButtonAudition = chkShowButtonAudition.IsChecked.Value;
            c.ShowButtonConfiguration = chkShowButtonConfiguration.IsChecked.Value;
            c.ShowButtonDefinition = chkShowButtonDefinition.IsChecked.Value;
            c.ShowButtonPicture = chkShowButtonPicture.IsChecked.Value;
            c.ShowButtonReading = chkShowButtonReading.IsChecked.Value;

            // Every field is assigned before this single persist call. An exception above leaves
            // earlier fields changed in memory but not saved.
            c.Save();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel discards the edits: the controls are loaded again from the configuration,
            // which also sets back the interface language, then the window is hidden.
            Load();
            Hide();
        }

        /// <summary>
        /// Set FuzzyNumber Button value with the selected item of the ContextMenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFuzzyNbPropositions_Click(object sender, RoutedEventArgs e)
        {
            btnFuzzyNumber.Content = (sender as MenuItem).Header;
        }

        /// <summary>
        /// Set MinChar Button value to displayed values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMinDisplayCharsItem_Click(object sender, RoutedEventArgs e)
        {
            btnClassicMinChar.Content = (sender as MenuItem).Header;
        }

        /// <summary>
        /// Set Number number Button value to displayed values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPredictionsNumberItem_Click(object sender, RoutedEventArgs e)
        {
            btnClassicNumber.Content = (sender as MenuItem).Header;
        }

        /// <summary>
        /// Set Phonetic number number Button value to displayed values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPhoneticNbPropositions_Click(object sender, RoutedEventArgs e)
        {
            btnPhoneticNbPropositions.Content = (sender as MenuItem).Header;
        }

        private void btnPhoneticMinChar_Click(object sender, RoutedEventArgs e)
        {
            btnPhoneticMinChar.Content = (sender as MenuItem).Header;
        }

        /// <summary>
        /// Save modified configuration and close this window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            this.Save();
            this.DialogResult = true;
            this.Hide();
        }

        /// <summary>
        /// Update VoiceName if selected language has an associated voice.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDictionary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If the user don't change the selection by keyboard or mouse, return
            if ((!cbDictionary.IsKeyboardFocused && !cbDictionary.IsMouseCaptured) || cbDictionary.SelectedItem == null)
            {
                return;
            }

            int languageId = ((Language)cbDictionary.SelectedValue).Id;

            string selectedLanguage = LanguageUtils.ConvertLanguageToString(languageId, false);

            // The eszett option is shown only for dictionary id 3, the same rule Load applies.
            // Hidden keeps the row's space, so the layout does not shift.
            chkRemoveEszetts.Visibility = (languageId == 3) ? Visibility.Visible : Visibility.Hidden;

            // If no voice is selected (none in the list, or no engine), or the current voice corresponds to the selected language
            if (cbVoice.SelectedValue == null || cbVoice.SelectedValue.ToString().Contains(selectedLanguage))
            {
                return;
            }

            // Else, search for an associated voice (first found)
            foreach (string voice in _app.EnginesManager.CurrentEngine.AvailableVoices)
            {
                if (voice.Contains(selectedLanguage))
                {
                    string voiceCaption = Strings.Voice;

                    if (MessageBox.Show(String.Format(Strings.SwitchToVoice, voice), voiceCaption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        cbVoice.SelectedValue = voice;

                    break;
                }
            }
        }

        /// <summary>
        /// Change interface language when selected language changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items are boxed LanguagesEnum values, and unboxing one to int gives its underlying
            // number. If nothing is selected, SelectedValue is null and the cast throws.
            int selectedLanguage = (int)cbLanguage.SelectedValue;
            _app.ChangeLanguage(selectedLanguage);
        }


        /// <summary>
        /// When configuration changed from another window, reload the new configuration content
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Configuration_Changed(object sender, EventArgs e)
        {
            Load();
        }

        /// <summary>
        /// When trying to close the window, hide it instead 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Cancelling the close keeps this instance reusable after the user closes it. Setting
            // DialogResult also closes the window, and that close ends here too, so the window is
            // hidden instead; unsaved edits are discarded as with Cancel.
            e.Cancel = true;
            Load();
            this.Hide();
        }

        /// <summary>
        /// When a value button is clicked, open the associated context menu to select the desired value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openContextMenu_Click(object sender, RoutedEventArgs e)
        {
            (sender as Button).ContextMenu.IsEnabled = true;
            (sender as Button).ContextMenu.PlacementTarget = (sender as Button);
            (sender as Button).ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            (sender as Button).ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// When Escape key pressed, close the current window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // DialogResult can be set only on a window shown with ShowDialog.
                this.DialogResult = false;
                this.Hide();
            }
        }

        #endregion
    }
}
