using Jalmebex.PhonoWriter.Client.Resources;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour RelationshipsLearnerWindow.xaml : apprend les relations entre mots consécutifs d'un texte
    /// </summary>
    public partial class RelationshipsLearnerWindow : Window
    {
        #region Attributes

        private readonly App _app;

        #endregion

        #region Constructers

        public RelationshipsLearnerWindow()
        {
            InitializeComponent();

            _app = (App)Application.Current;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Enregistre chaque couple de mots consécutifs du texte dans la langue courante
        /// </summary>
        /// <param name="text">Texte à apprendre</param>
        /// <returns>Nombre de couples transmis</returns>
        public int Learn(string text)
        {
            var language = _app.LanguagesManager.CurrentLanguage;
            var words = Regex.Matches(text, @"[\p{L}\p{Nd}]+");
            int pairs = 0;

            for (int i = 1; i < words.Count; i++)
            {
                int end = words[i - 1].Index + words[i - 1].Length;

                // As in the editor, two words make a pair only when nothing but spaces separates them.
                if (!string.IsNullOrWhiteSpace(text.Substring(end, words[i].Index - end)))
                    continue;

                _app.PredictionsService.UpdatePair(language, words[i - 1].Value, words[i].Value);
                pairs++;
            }

            return pairs;
        }

        #endregion

        #region EventHandlers

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "Text documents (.txt)|*.txt";

            if (dialog.ShowDialog(this) == true)
            {
                tbxText.Text = File.ReadAllText(dialog.FileName);
            }
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            lblStatus.Content = Strings.RelationshipsStatus + " : " + Learn(tbxText.Text);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The same instance is shown again by the application, so closing only hides it.
            e.Cancel = true;
            Hide();
        }

        #endregion
    }
}
