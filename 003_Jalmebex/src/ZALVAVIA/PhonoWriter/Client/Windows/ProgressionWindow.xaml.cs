/*
 * Shows a title, a message and a progress bar. The setters marshal through each control's
 * dispatcher with a blocking Invoke at Background priority, so callers on other threads wait until
 * the change is applied. The constructor resets to an empty message and zero, then sets the range
 * to 0..steps, so progress is counted in steps: 5 of 20 fills a quarter.
 */
using System.Windows;

namespace ZALVAVIA.PhonoWriter.Client.Windows
{
	/// <summary>
	/// Interaction logic for ProgressionWindow.xaml
	/// </summary>
	public partial class ProgressionWindow : Window
	{
        public string Message
        {
            get
            {
                return (string)lbl.Content;
            }

            set
            {
                lbl.Dispatcher.Invoke(() =>
                {
                    object ret = lbl.Content = value;
                    return ret;

                }, System.Windows.Threading.DispatcherPriority.Background);         
            }
        }

        public double Value
        {
            get
            {
                return pb.Value;
            }

            set
            {
                pb.Dispatcher.Invoke(() =>
                {
                    return pb.Value = value;

                }, System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        public ProgressionWindow(string title, double steps)
		{
			this.InitializeComponent();
            this.DataContext = this;

            this.Title = title;

            this.Update("", 0);

            pb.Minimum = 0;
            pb.Maximum = steps;
        }

        public void Update(string message, double progress)
        {
            Message = message;
            Value = progress;
        }
    }
}
