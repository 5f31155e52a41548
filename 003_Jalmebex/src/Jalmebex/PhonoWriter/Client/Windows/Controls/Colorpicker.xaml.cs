using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace Jalmebex.PhonoWriter.Client.Windows.Controls
{
    /// <summary>
    /// Liste déroulante des couleurs nommées (Brushes)
    /// </summary>
    public partial class Colorpicker : UserControl
    {
        /// <summary>
        /// Last colour chosen in the list, or the one given by the owner
        /// </summary>
        public Brush SelectedColor { get; set; }

        /// <summary>
        /// Raised when the user picks a colour; clearing the list raises nothing
        /// </summary>
        public event EventHandler SelectChanged;

        public Colorpicker()
        {
            InitializeComponent();

            superCombo.ItemsSource = typeof(Brushes).GetProperties().Select(p => (Brush)p.GetValue(null)).ToList();
        }

        private void superCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (superCombo.SelectedItem == null)
                return;

            SelectedColor = (Brush)superCombo.SelectedItem;
            SelectChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
