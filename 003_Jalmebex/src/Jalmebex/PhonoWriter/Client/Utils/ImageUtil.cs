using System;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Jalmebex.PhonoWriter.Client.Values;
using Image = Jalmebex.PhonoWriter.Core.Database.Models.Image;

namespace Jalmebex.PhonoWriter.Client.Utils
{
    /// <summary>
    /// Fichiers des images : chemins, chargement, téléchargement et import
    /// </summary>
    public static class ImageUtil
    {
        /// <summary>
        /// Gets the file of the picture: pictures made by the user are in their own folder,
        /// the others are shipped with the application
        /// </summary>
        /// <param name="image">Picture</param>
        /// <returns>Full path of the file</returns>
        public static string GetImagePath(Image image)
        {
            return Path.Combine(image.IsUpdated ? Constants.IMAGES_CUSTOM_PATH : Constants.IMAGES_PATH, image.FileName);
        }

        /// <summary>
        /// Gets a unique file name for a new picture
        /// </summary>
        public static string GetNewFileName()
        {
            return Guid.NewGuid().ToString("N") + ".jpg";
        }

        /// <summary>
        /// Loads a picture from a file path or an URL
        /// </summary>
        /// <param name="path">File path or URL</param>
        public static ImageSource ToImageSource(string path)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // Loaded at once so that the file is not kept open
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(path, UriKind.Absolute);
            bitmap.EndInit();
            return bitmap;
        }

        /// <summary>
        /// Loads the file of a picture
        /// </summary>
        /// <param name="image">Picture</param>
        public static ImageSource ToImageSource(Image image)
        {
            return ToImageSource(GetImagePath(image));
        }

        /// <summary>
        /// Downloads a picture and saves it in the given format
        /// </summary>
        /// <param name="url">URL of the picture</param>
        /// <param name="path">File to write</param>
        /// <param name="format">Format of the file</param>
        public static void DownloadImage(string url, string path, ImageFormat format)
        {
            using (var client = new WebClient())
            using (var stream = new MemoryStream(client.DownloadData(url)))
            using (var picture = System.Drawing.Image.FromStream(stream))
            {
                picture.Save(path, format);
            }
        }

        /// <summary>
        /// Copies a local picture as the file of the picture
        /// </summary>
        /// <param name="sourceFile">Local file</param>
        /// <param name="image">Picture</param>
        public static void Upload(string sourceFile, Image image)
        {
            File.Copy(sourceFile, GetImagePath(image), true);
        }
    }
}
