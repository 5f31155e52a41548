using System.Windows;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour NewsWindow.xaml : nouveautés de la version, affichées une fois par nouvelle version
    /// </summary>
    public partial class NewsWindow : Window
    {
        #region Constructers

        public NewsWindow()
        {
            InitializeComponent();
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
