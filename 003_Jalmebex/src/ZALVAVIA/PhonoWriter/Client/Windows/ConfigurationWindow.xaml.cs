using ZALVAVIA.PhonoWriter.Client.Enumerations;
using ZALVAVIA.PhonoWriter.Client.Resources;
using ZALVAVIA.PhonoWriter.Client.Utils;
using SQLite.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALVAVIA.PhonoWriter.Client.Windows
{
    /// <summary>
    /// The configuration window
    /// </summary>
    public partial class ConfigurationWindow : Window
    {
        #region Fields

        /// <summary>
        /// The main app
        /// </summary>
        private App _app;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationWindow"/> class.
        /// </summary>
        /// <param name="tabIndex">Index of the tab to display. 0 for 'General' tab, 1 for 'Predictions' tab, and 2 for 'Buttons' tab</param>
        public ConfigurationWindow(int tabIndex = 0)
        {
            // Standard XAML initialization
            InitializeComponent();

            // Get the main application
            _app = (App)Application.Current;

            // We are watching for configuration changed
            _app.Configuration.ConfigurationChanged += Configuration_Changed;

            // Loads the languages to the corresponding combo box
            cbLanguage.ItemsSource = Enum.GetValues(typeof(LanguageEnum)).Cast<LanguageEnum>();

            // Default sizes of the font size between 8 and 30
            for (int i = 8; i <= 30; i = i + 2)
            {
                // Only even sizes from 8 to 30 are offered, twelve entries in all, so a stored odd
                // size such as 11 matches no item and the font size box shows nothing.
                cbFontSize.Items.Add(i);
            }
            // Loads the configuration
            Load();

            // Select the tab in parameter, if it exists : Useful to display a specific tab of the option windows if needed 
            if (tabIndex != 0)
            {
                // Index 0 is the tab a fresh TabControl already shows, so only other tabs need to
                // be selected; indexes beyond the tab count are not checked here.
                tabConfiguration.SelectedIndex = tabIndex;
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Load values from the app configuration to the controls
        /// </summary>
        private void Load()
        {
            // Get the shortcut to the current configuration
            Configuration config = _app.Configuration;

            // Check if it has engines
            bool hasEngines = _app.EnginesManager.HasEngines;

            // General
            chkEditor.IsChecked = config.ShowEditor;    // Show editor
            chkMinimized.IsChecked = config.StartMinimized; // Start minimized
            chkStartWindows.IsChecked = config.StartWithWindows;    // Start with Windows
            chkSplash.IsChecked = config.SplashScreenAtStartup;  // Splash screen at startup
            chkUpdate.IsChecked = config.CheckForUpdatesAtStartup;  // Checks for updates
            chkCenterPredictions.IsChecked = config.CenterPredictionsAtStartup; // Center predictions

            // Language
            cbLanguage.SelectedIndex = config.Language - 1; // Language            
            // The stored font is a family name string, while cbFont lists FontFamily objects from
            // the system fonts, so the name is turned into a FontFamily before it can be matched
            // against the list.
            FontFamilyConverter fontConv = new FontFamilyConverter();
            cbFont.SelectedValue = fontConv.ConvertFrom(config.Font);// Font
            cbFontSize.SelectedValue = config.FontSize;                 // Font size

            // Voice settings if any voice are available
            if (hasEngines)
            {
                // The list of available voices of the current engine
                cbVoice.ItemsSource = _app.EnginesManager.CurrentEngine.AvailableVoices;

                // The selected voice from the configuration
                cbVoice.SelectedValue = config.VoiceName;
            }

            // Without a speech engine the voice list is never filled, and the voice, volume and
            // speed controls are disabled while still showing the stored values, so Save writes
            // them back unchanged.
            cbVoice.IsEnabled = hasEngines;
            // The volume slider snaps to whole steps from 0 to 100, so a stored value outside that
            // range is clamped by the slider and saved clamped.
            sldVolume.Value = config.VoiceVolume;   // Volume
            sldVolume.IsEnabled = hasEngines;
            // The speed slider runs from -10 to 10 in whole steps, so for example a stored 15 is
            // shown and later saved as 10.
            sldSpeed.Value = config.VoiceSpeed; // Speed
            sldSpeed.IsEnabled = hasEngines;

            // Retrieve the list of dictionaries
            List<Dictionary> dicts = _app.DictionariesManager.Dictionaries;
            // The dictionary box holds Dictionary objects, and the selection is matched by Number
            // rather than by reference.
            cbDictionary.ItemsSource = dicts;
            // With no dictionaries, or no dictionary whose Number equals the stored one, nothing
            // is selected.
            if (cbDictionary.Items.Count > 0)
            {
                // FirstOrDefault means that when two dictionaries share a Number the first in the
                // list wins.
                Dictionary selectedDict = dicts.FirstOrDefault(x => x.Number == config.Dictionary);
                if (selectedDict != null)
                {
                    cbDictionary.SelectedItem = selectedDict;
                }
            }

            // Show the 'remove eszetts' field only if the dictionary is in german language
            chkRemoveEszetts.Visibility = (config.Dictionary == 3) ? Visibility.Visible : Visibility.Hidden;

            // The eszett flag is loaded even while its check box is hidden, so its value survives
            // a switch to another dictionary and back.
            chkRemoveEszetts.IsChecked = config.RemoveEszetts; // Remove eszetts

            // Classical mode
            chkPredictionClassic.IsChecked = config.ClassicPredictionActivated;  // Activation
            // Prediction counts and character limits live as Button content, picked from each
            // button's context menu, and Save parses that content back into numbers.
            btnClassicNumber.Content = config.ClassicPredictionsNumber;    // Number of predictions
            btnClassicMinChar.Content = config.ClassicPredictionsMinCharNumber;  // Min char number

            // Phonetic mode
            chkPredictionPhonetic.IsChecked = config.PhoneticPredictionActivated; // Activation
            btnPhoneticMinChar.Content = config.PhoneticMinCharNumber;   // Min char number
            btnPhoneticNbPropositions.Content = config.PhoneticPredictionNumber; // Number of predictions
            // The maximum-characters slider runs from 1 to 20 in whole steps, so stored values
            // outside that range are clamped.
            slPhoneticMaxChar.Value = config.PhoneticMaxCharNumber;  // Max number of characters

            // Fuzzy mode
            chkPredictionFuzzy.IsChecked = config.FuzzyPredictionActivated;  // Activation
            btnFuzzyNumber.Content = config.FuzzyPredictionNumber;     // Number of predictions

            // Pictographic mode
            chkPredictionPictographic.IsChecked = config.PictographicPrediction;        // Acitvation
            chkPictographicHidePictureless.IsChecked = config.PictographicHidePictureless;  // Hide prediction without picture

            // Others
            chkVoiceReadingWord.IsChecked = config.Reading; // Read prediction
            chkShowWordDefinition.IsChecked = config.PredictionsDefinition; // Display definition
            chkShowWordEditButton.IsChecked = config.ShowWordEditbutton;    // Display the button for the prediction edition

            // Arrow key configuration
            chkUseArrowKeys.IsChecked = config.UseArrowKeys;

            // Function key configuration
            chkUseFunctionKeys.IsChecked = config.UseFunctionButtons;

            // mode buttons
            chkShowButtonAudition.IsChecked = config.ShowButtonAudition;    // Display the audition button
            chkShowButtonConfiguration.IsChecked = config.ShowButtonConfiguration;      // Display the configuration button
            chkShowButtonDefinition.IsChecked = config.ShowButtonDefinition;    // Display the definition button  
            chkShowButtonPicture.IsChecked = config.ShowButtonPicture;     // Display the pictures buttons
            chkShowButtonReading.IsChecked = config.ShowButtonReading;      // Display the reading button  
        }

        /// <summary>
        /// Save values from the controls to the app configuration
        /// </summary>
        private void Save()
        {
            // Get the shortcut to the current configuration
            Configuration config = _app.Configuration;

            // General
            config.CheckForUpdatesAtStartup = chkUpdate.IsChecked.Value;    // Check for updates
            config.SplashScreenAtStartup = chkSplash.IsChecked.Value;  // Splash screen at startup
            config.StartWithWindows = chkStartWindows.IsChecked.Value; // Start with Windows
            config.StartMinimized = chkMinimized.IsChecked.Value;  // Start minimized
            config.ShowEditor = chkEditor.IsChecked.Value;  // Show editor
            config.CenterPredictionsAtStartup = chkCenterPredictions.IsChecked.Value;    // Center predictions

            // Language
            config.Language = (Int32)cbLanguage.SelectedValue;  // Language
            // The font is stored by its family Source name, the same string Load converts back
            // into a FontFamily.
            config.Font = ((FontFamily)cbFont.SelectedItem).Source;    // Font
            config.FontSize = (int)cbFontSize.SelectedValue;   // Font size

            // Voice settings
            config.VoiceName = cbVoice.SelectedValue != null ? cbVoice.SelectedValue.ToString() : String.Empty;
            config.VoiceVolume = (Int32)sldVolume.Value;   // Volume
            config.VoiceSpeed = (Int32)sldSpeed.Value;  // Speed

            // Dictionary is stored as the selected item's Number, the same key Load uses to find
            // it again; with no dictionary selected the stored one is kept.
            config.Dictionary = (cbDictionary.SelectedValue as Dictionary)?.Number ?? config.Dictionary; // Dictionary (number)
            config.RemoveEszetts = chkRemoveEszetts.IsChecked.Value;   // Remove eszetts

            // Classical mode
            config.ClassicPredictionActivated = chkPredictionClassic.IsChecked.Value;    // Activation
            // These parse calls depend on the button content being a plain integer string such as
            // "3", which is what the menu headers and the loaded config numbers provide.
            config.ClassicPredictionsMinCharNumber = Int32.Parse(btnClassicMinChar.Content.ToString());    // Min char number
            config.ClassicPredictionsNumber = Int32.Parse(btnClassicNumber.Content.ToString());        // Number of predictions

            // Phonetic mode
            config.PhoneticPredictionActivated = chkPredictionPhonetic.IsChecked.Value;  // Activation
            config.PhoneticMinCharNumber = Int32.Parse(btnPhoneticMinChar.Content.ToString());   // Min char number
            config.PhoneticPredictionNumber = Int32.Parse(btnPhoneticNbPropositions.Content.ToString()); // Number of prediction
            // Because of tick snapping the slider value is whole, so its ToString gives a string
            // such as "12" that Int32.Parse accepts.
            config.PhoneticMaxCharNumber = Int32.Parse(slPhoneticMaxChar.Value.ToString());   // Max number of characters

            // Fuzzy mode
            config.FuzzyPredictionActivated = chkPredictionFuzzy.IsChecked.Value;    // Activation
            config.FuzzyPredictionNumber = Int32.Parse(btnFuzzyNumber.Content.ToString());    // Number of predictions

            // Pictographic mode
            config.PictographicPrediction = chkPredictionPictographic.IsChecked.Value;    // Activation
            config.PictographicHidePictureless = chkPictographicHidePictureless.IsChecked.Value;  // Hide prediction without picture

            // Others
            config.Reading = chkVoiceReadingWord.IsChecked.Value;  // Read prediction
            config.PredictionsDefinition = chkShowWordDefinition.IsChecked.Value;   // Display definition
            config.ShowWordEditbutton = chkShowWordEditButton.IsChecked.Value;   // Display the button for the prediction edition

            // Arrow key configuration
            config.UseArrowKeys = chkUseArrowKeys.IsChecked.Value;

            // Function key configuration
            config.UseFunctionButtons = chkUseFunctionKeys.IsChecked.Value;

            // Mode buttons
            config.ShowButtonAudition = chkShowButtonAudition.IsChecked.Value;  // Display the audition button
            config.ShowButtonConfiguration = chkShowButtonConfiguration.IsChecked.Value;   // Display the configuration button
            config.ShowButtonDefinition = chkShowButtonDefinition.IsChecked.Value; // Display the definition button
            config.ShowButtonPicture = chkShowButtonPicture.IsChecked.Value; // Display the pictures buttons
            config.ShowButtonReading = chkShowButtonReading.IsChecked.Value; // Display the reading button

            // save value
            config.Save();
        }

        /// <summary>
        /// React to cancel button click
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Discard the edits, then close the window
            Load();
            Hide();
        }

        /// <summary>
        /// React to the selection of the number of predictions in fuzzy mode
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnFuzzyNbPropositions_Click(object sender, RoutedEventArgs e)
        {
            // set the selected value to the ContextMenu
            btnFuzzyNumber.Content = ((MenuItem)sender).Header;
        }

        /// <summary>
        /// React to the selection of the minimum characters number of predictions in classic mode
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnMinDisplayCharsItem_Click(object sender, RoutedEventArgs e)
        {
            // set the selected value to the ContextMenu
            btnClassicMinChar.Content = ((MenuItem)sender).Header;
        }

        /// <summary>
        /// React to the selection of the number of predictions in classic mode
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnPredictionsNumberItem_Click(object sender, RoutedEventArgs e)
        {
            // set the selected value to the ContextMenu
            btnClassicNumber.Content = ((MenuItem)sender).Header;
        }

        /// <summary>
        /// React to the selection of the number of predictions in phonetic mode
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnPhoneticNbPropositions_Click(object sender, RoutedEventArgs e)
        {
            // set the selected value to the ContextMenu
            btnPhoneticNbPropositions.Content = ((MenuItem)sender).Header;
        }

        /// <summary>
        /// React to the selection of the minimum characters number of predictions in phonetic mode
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnPhoneticMinChar_Click(object sender, RoutedEventArgs e)
        {
            // set the selected value to the ContextMenu
            btnPhoneticMinChar.Content = ((MenuItem)sender).Header;
        }

        /// <summary>
        /// React to the save button click
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Save the configuration
            Save();

            // Set as valid
            DialogResult = true;

            // Close the window
            Hide();
        }

        /// <summary>
        /// React to the selection change of the dictionary
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void cbDictionary_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Do nothing if the selection is not initiated by a human
            if (!cbDictionary.IsKeyboardFocused && !cbDictionary.IsMouseCaptured)
            {
                // Selections made in code, such as Load filling the box, also raise this event;
                // only a selection made while the box has keyboard focus or mouse capture goes on,
                // so loading never asks about changing the voice.
                return;
            }

            // Do nothing if selected item is null
            if (cbDictionary.SelectedItem == null)
            {
                // The selection can become null when the item source is replaced.
                return;
            }

            // get the code of the dictionary (number)
            int dictCode = ((Dictionary)cbDictionary.SelectedValue).Number;

            // get the language nam
            string dictLang = Utils.LanguageUtils.ConvertLanguageToString(dictCode, false);

            // Show or hide the 'remove eszetts > if the dictionary is in german
            chkRemoveEszetts.Visibility = (dictCode == 3) ? Visibility.Visible : Visibility.Hidden;

            // Do nothing more if no voice is selected
            if (cbVoice.SelectedValue == null)
            {
                // Without a voice there is nothing to compare with the dictionary language, so the
                // voice is left alone.
                return;
            }

            // get the short name of the language of the current voice
            string curVoice = cbVoice.SelectedValue.ToString();

            // if the voice language does not correspond to the dictionary, search for the first voice fitting with
            if (curVoice.Contains(dictLang))
            {
                // Voice names are matched to the dictionary by substring: a voice whose name
                // already contains the language name is kept.
                return;
            }

            // current voice engine list of voices
            List<string> voices = _app.EnginesManager.CurrentEngine.AvailableVoices;

            // try to find an appropriate voice
            foreach (string curvoice in voices)
            {
                // check if it has the language
                if (curvoice.Contains(dictLang))
                {
                    // change the voice the voice has the good language

                    // We ask the user to accept to change the voice with a MessageBox
                    string caption = Strings.Voice;
                    // Only the first voice whose name contains the language name is offered;
                    // declining it ends the search instead of offering the next match.
                    string messageBoxText = String.Format(Strings.SwitchToVoice, curvoice);

                    // Gets teh user choice
                    MessageBoxResult resultDialog = MessageBox.Show(messageBoxText, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (resultDialog != MessageBoxResult.Yes)
                    {
                        break;
                    }
                    // The new voice only takes effect in the configuration when the window is
                    // saved.
                    cbVoice.SelectedValue = curvoice;
                    break;
                }
            }
        }

        /// <summary>
        /// React to the selection change of the language
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // change the current language
            int currLang = (int)cbLanguage.SelectedValue;
            // The interface language changes right away, before the user saves, and stays changed
            // if the dialog is then cancelled.
            _app.ChangeLanguage(currLang);
        }

        /// <summary>
        /// React to the change of the configuration
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void Configuration_Changed(Object sender, EventArgs e)
        {
            // Any change to the shared configuration reloads every control and throws away edits
            // the user has not yet saved.
            Load();
        }

        /// <summary>
        /// React to the closing of the window: Do not close the window but just hide it to prevent recreation and freeze
        /// </summary>
        /// <param name="e">Contextual information</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled and the window hidden, so the same instance and its
            // ConfigurationChanged subscription stay alive for the next opening.
            base.OnClosing(e);
            e.Cancel = true;
            // Unsaved edits are discarded, so a later showing has the controls as configured.
            Load();
            Hide();
        }

        /// <summary>
        /// React to the open context menu event
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void openContextMenu_Click(object sender, RoutedEventArgs e)
        { 
            // Display the context menu by code
            // ContextMenu can't be bind in XAML which causes some bug where the
            // context menu can be open only one on two, fix by code.
            ((Button)sender).ContextMenu.IsEnabled = true;
            ((Button)sender).ContextMenu.PlacementTarget = ((Button)sender);
            ((Button)sender).ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            ((Button)sender).ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// React to the the keydown
        /// </summary>
        /// <param name="sender">Owner</param>
        /// <param name="e">Contextual information</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // If ESCAPE closes the window
            if (e.Key == Key.Escape)
            {
                // Set as invalid
                DialogResult = false;

                // hides the window
                Hide();
            }
        }

        #endregion Methods
    }
}
