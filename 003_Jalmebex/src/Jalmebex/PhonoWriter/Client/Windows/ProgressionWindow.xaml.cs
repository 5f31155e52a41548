/*
 * Shows a title, a message and a progress bar for a task of a given number of steps. Update sets
 * both, and each setter passes its change through the control's Dispatcher at Background priority
 * so callers on other threads can report progress.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    /// <summary>
    /// Logique d'interaction pour ProgressionWindow.xaml
    /// </summary>
    public partial class ProgressionWindow : Window
    {
        public string Message
        {
            get
            {
                return (string) this.lbl.Content;
            }
            set
            {
                this.lbl.Dispatcher.Invoke(new Func<object>(() => this.lbl.Content = value), DispatcherPriority.Background);
            }
        }

        public double Value
        {
            get
            {
                return this.pb.Value;
            }
            set
            {
                this.pb.Dispatcher.Invoke<double>(new Func<double>(() => this.pb.Value = value) , DispatcherPriority.Background);
            }
        }

        public ProgressionWindow(string title, double steps)
        {
            InitializeComponent();

            this.DataContext = this;

            this.Title = title;
            this.Update("", 0);
            pb.Minimum = 0;
            // Progress is counted in steps, from 0 up to the steps count.
            pb.Maximum = steps;
        }

        public void Update(string message, double progress)
        {
            this.Message = message;
            this.Value = progress;
        }
    }
}
