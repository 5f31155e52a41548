/*
 * Shows an about dialog whose version label joins the localized Version text and the running App's
 * Version, and whose button closes it.
 */
using ZALVAVIA.PhonoWriter.Client.Resources;
using System.Windows;

namespace ZALVAVIA.PhonoWriter.Client.Windows
{
    //============================================================================\\

    public partial class AboutWindow : Window
    {
        //------------------------------------------------------------------------\\

        public AboutWindow()
        {
            InitializeComponent();

            // The cast assumes the running application object is this program's App type; any
            // other Application subclass would throw InvalidCastException here.
            App app = (App)Application.Current;

            string version = app.Version;
            lblVersion.Content = Strings.Version + " " + version;
        }

        //------------------------------------------------------------------------\\

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //------------------------------------------------------------------------\\
    }

    //============================================================================\\
}
