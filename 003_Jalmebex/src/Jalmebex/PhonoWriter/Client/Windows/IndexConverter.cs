/*
 * Turns a ListViewItem into "F" plus its one-based row number in the owning ListView, so the third
 * row reads "F3".
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Jalmebex.PhonoWriter.Client.Windows
{
    public class IndexConverter : IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = (ListViewItem)value;
            var listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            // IndexFromContainer is zero-based, hence the + 1.
            int index = listView.ItemContainerGenerator.IndexFromContainer(item) + 1;
            return "F" + index;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Writing back is unsupported, so bindings must be one-way.
            throw new System.NotSupportedException();
        }
    }
}
