/*
 * Shows the application version after a localized label and closes when its button is clicked.
 */
using System.Windows;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow
    {
        #region Constructers

        public AboutWindow()
        {
            InitializeComponent();

            string version = ((App)Application.Current).Version;

            // The shown text is the localized label, a space, then the version.
            lblVersion.Content = Client.Resources.Strings.Version + " " + version;
        }

        #endregion

        #region Methods

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
    }
}
