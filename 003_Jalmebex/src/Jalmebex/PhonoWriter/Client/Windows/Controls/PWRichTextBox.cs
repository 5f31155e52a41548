/*
 * Keeps the document's language on edited text: after each text change, it sets the Language of
 * the affected range to `Document.Language`, which `MainWindow.UpdateComponents` keeps at the
 * configured language.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Jalmebex.PhonoWriter.Client.Windows.Controls
{
    /// <summary>
    /// PhonoWriter's custom RichTexTBox component
    /// </summary>
    public class PWRichTextBox : RichTextBox
    {
        static PWRichTextBox()
        {
            // Points the default style key at this type, so WPF looks up a style keyed by
            // `PWRichTextBox` instead of the `RichTextBox` one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PWRichTextBox), new FrameworkPropertyMetadata(typeof(PWRichTextBox)));
        }
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            var changes = e.Changes.ToList();
            if (changes.Count > 0)
            {
                foreach (var change in changes)
                {
                    TextPointer start = null;
                    TextPointer end = null;
                    if (change.AddedLength > 0)
                    {
                        // Offsets count symbols from `ContentStart`. `GetPositionAtOffset` returns
                        // null when an offset falls past the content, and the null check below
                        // skips that change.
                        start = Document.ContentStart.GetPositionAtOffset(change.Offset);
                        end = Document.ContentStart.GetPositionAtOffset(change.Offset + change.AddedLength);                       
                    } else
                    {
                        // For a pure removal, the range is the `RemovedLength` symbols before the
                        // change offset, clamped at zero. For example, Offset 5 with RemovedLength
                        // 8 gives the range 0..5.
                        var offset = System.Math.Max(change.Offset - change.RemovedLength,0);
                        start = Document.ContentStart.GetPositionAtOffset(offset);
                        end = Document.ContentStart.GetPositionAtOffset(change.Offset);
                    }

                    if (start != null && end != null)
                    {
                        var textRange = new TextRange(
                            start,
                            end);
                        textRange.ApplyPropertyValue(LanguageProperty, Document.Language);
                    }
                }
            }
            base.OnTextChanged(e);
        }
    }
}
