using Jalmebex.PhonoWriter.Client.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour PictosWindow.xaml : choix d'un pictogramme parmi les résultats d'une recherche
    /// </summary>
    public partial class PictosWindow : Window
    {
        #region Events

        /// <summary>
        /// Raised with the address of the picture the user clicked
        /// </summary>
        public event EventHandler<string> PictoSelected;

        #endregion

        #region Constructers

        public PictosWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes every picture shown
        /// </summary>
        public void ClearPictos()
        {
            wpPictos.Children.Clear();
        }

        /// <summary>
        /// Shows one clickable picture per address
        /// </summary>
        /// <param name="imageUrls">Addresses of the pictures</param>
        public void ShowPictos(List<string> imageUrls)
        {
            ClearPictos();

            foreach (string url in imageUrls)
            {
                var button = new Button()
                {
                    Width   = 120,
                    Height  = 120,
                    Margin  = new Thickness(4),
                    Tag     = url,
                    Content = new Image() { Source = ImageUtil.ToImageSource(url) }
                };
                button.Click += Picto_Click;
                wpPictos.Children.Add(button);
            }
        }

        #endregion

        #region EventHandlers

        private void Picto_Click(object sender, RoutedEventArgs e)
        {
            PictoSelected?.Invoke(this, (string)((Button)sender).Tag);
        }

        #endregion
    }
}
