/*
 * Drives license activation against the application-wide License held by App. The constructor
 * fills in the setup code and hides the demo controls when the license is already in demo state.
 * Manual, online and demo activation each call the License object, and CheckResults turns the
 * flags it returns into a close or a single error box.
 */
using Jalmebex.PhonoWriter.Client.Enumerations;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    public partial class LicenseWindow
    {
        #region Private Fields

        private Classes.License license;

        #endregion Private Fields

        #region Public Constructors

        public LicenseWindow()
        {
            InitializeComponent();

            // All activation calls go through this shared instance, so a successful activation
            // changes the license the rest of the application reads.
            license = (Application.Current as App).License;

            tbxSetupCode.Text = license.SetupCode.ToString();

            tbxFirstName.Focus();

            if (license.State == LicenseState.Demo)
            {
                btnDemo.Visibility = Visibility.Hidden;
                tbxMessage.Visibility = Visibility.Hidden;
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Closes the window on OK. Otherwise it walks the enum values in ascending order and shows
        /// the message for only the first flag set in results, apart from OK.
        /// </summary>
        public void CheckResults(LicenseResults results)
        {
            if (results == LicenseResults.OK)
            {
                Close();
            }

            Array values = Enum.GetValues(typeof(LicenseResults));
            foreach (LicenseResults res in values)
            {
                if (results.HasFlag(res) && res != LicenseResults.OK)
                {
                    // The enum member name is the resource key, so each flag needs a string of the
                    // same name in the resource set named by LICENSE_RESOURCES.
                    MessageBox.Show(Managers.ResourcesManager.GetString(Values.Constants.LICENSE_RESOURCES,
                        Enum.GetName(typeof(LicenseResults), res)),
                        Jalmebex.PhonoWriter.Client.Resources.Strings.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Activation d'une licence de démonstration
        /// </summary>
        private void Demo()
        {
            // The demo is activated before the notice is shown, so closing the message box does
            // not undo it.
            license.ActivateDemo();
            MessageBox.Show(Jalmebex.PhonoWriter.Client.Resources.License.DemoText1, Jalmebex.PhonoWriter.Client.Resources.License.DemoVersion, MessageBoxButton.OK, MessageBoxImage.Information);
            Close();
        }

        /// <summary>
        /// Bouton cliqué
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnActivation_Click(object sender, RoutedEventArgs e)
        {
            // If the text is not a number, TryParse leaves key at 0, and 0 is passed on to
            // ActivateManual.
            long.TryParse(tbxKey.Text, out long key);
            CheckResults(license.ActivateManual(tbxFirstName.Text, tbxLastName.Text, tbxLicenseCode.Text, key));
        }

        /// <summary>
        /// Activation par internet du logiciel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInternet_Click(object sender, RoutedEventArgs e)
        {
            long.TryParse(tbxKey.Text, out long key);
            CheckResults(license.ActivateOnline(tbxFirstName.Text, tbxLastName.Text, tbxLicenseCode.Text));
        }

        /// <summary>
        /// Activation en mode démonstration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDemo_Click(object sender, RoutedEventArgs e)
        {
            Demo();
        }

        /// <summary>
        /// valide avec la touche entrée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // With a license code entered, Enter runs online activation; otherwise it runs manual
            // activation. Null is passed as the event args, so neither handler may read e.
            if (e.Key == Key.Enter)
            {
                if (!string.IsNullOrWhiteSpace(tbxLicenseCode.Text))
                {
                    btnInternet_Click(sender, null);
                }
                else
                {
                    btnActivation_Click(sender, null);
                }
            }
        }

        #endregion Private Methods
    }
}
