using Jalmebex.PhonoWriter.Client.Values;
using System;
using System.Diagnostics;
using System.Windows;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Fenêtre affichée en mode démonstration
    /// </summary>
    public partial class DemoWindow
    {
        #region Private Fields

        private bool _response;

        #endregion Private Fields

        #region Public Constructors

        public DemoWindow()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Retourn true si on a cliqué Activer
        /// </summary>
        /// <returns>Retourn true si on a cliqué Activer</returns>
        public bool Show()
        {
            this.ShowDialog();

            return _response;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Bouton cliqué
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivateButton_Click(object sender, RoutedEventArgs e)
        {
            _response = true;
            this.Close();
        }

        /// <summary>
        /// ferme la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void BuyButton_Click(object sender, RoutedEventArgs e)
        {
            Classes.License license = (Application.Current as App).License;
            if (license.LicenseCode.ToLowerInvariant() == "phon16919")
            {
                Process.Start(Constants.PAYPAL_GRE10_URL);
            }
            else
            {
                Process.Start(Constants.PAYPAL_URL);
            }
        }

        #endregion Private Methods
    }
}
