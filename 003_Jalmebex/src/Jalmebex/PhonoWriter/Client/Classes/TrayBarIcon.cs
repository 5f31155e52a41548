using System;
using System.Drawing;
using System.Windows.Forms;
using Jalmebex.PhonoWriter.Client.Resources;

namespace Jalmebex.PhonoWriter.Client.Classes
{
    /// <summary>
    /// Icône de la zone de notification : bulles d'information et menu des actions de l'application
    /// </summary>
    public class TrayBarIcon : IDisposable
    {
        private readonly NotifyIcon _notifyIcon;

        public TrayBarIcon()
        {
            var app = (App)System.Windows.Application.Current;

            var menu = new ContextMenuStrip();
            var editor = new ToolStripMenuItem(Strings.ShowEditor, null, (s, e) => app.ToggleMainWindow());
            // The tick follows the configuration, which the configuration window can change too.
            menu.Opening += (s, e) => editor.Checked = app.Configuration.ShowEditor;
            menu.Items.Add(editor);
            menu.Items.Add(Strings.CenterPredictions, null, (s, e) => app.CenterPredictionsWindow());
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(Strings.Configuration, null, (s, e) => app.ShowConfigurationWindow());
            menu.Items.Add(Strings.Update, null, (s, e) => app.CheckForUpdateAsync(true));
            menu.Items.Add(Strings.About, null, (s, e) => app.ShowAboutWindow());
            menu.Items.Add(new ToolStripSeparator());
            // The editor's own close asks to save its text and, unless cancelled, shuts the program down
            menu.Items.Add(Strings.Quit, null, (s, e) => app.MainWindow.Close());

            _notifyIcon = new NotifyIcon()
            {
                Icon             = SystemIcons.Application,
                Text             = "PhonoWriter",
                ContextMenuStrip = menu,
                Visible          = true
            };
        }

        /// <summary>
        /// Affiche une bulle d'information
        /// </summary>
        /// <param name="title">Titre</param>
        /// <param name="text">Texte</param>
        /// <param name="icon">Image</param>
        public void Message(string title, string text, ToolTipIcon icon)
        {
            _notifyIcon.ShowBalloonTip(5000, title, text, icon);
        }

        /// <summary>
        /// Retire l'icône de la zone de notification
        /// </summary>
        public void Dispose()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.ContextMenuStrip.Dispose();
            _notifyIcon.Dispose();
        }
    }
}
