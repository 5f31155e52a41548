using System.Windows.Controls;
using System.Windows.Documents;

namespace Jalmebex.PhonoWriter.Client.Utils
{
    /// <summary>
    /// Lecture des mots autour du curseur d'un RichTextBox
    /// </summary>
    public static class TextBoxUtil
    {
        /// <summary>
        /// Gets the word being typed: its letters from the start of the word up to the caret
        /// </summary>
        /// <param name="rtb">Text box</param>
        /// <returns>The word, or an empty string after a space or a punctuation sign</returns>
        public static string GetCurrentWord(RichTextBox rtb)
        {
            var before = rtb.CaretPosition.GetTextInRun(LogicalDirection.Backward);
            return before.Substring(before.Length - CountWordCharacters(before, LogicalDirection.Backward));
        }

        /// <summary>
        /// Gets the word before the current word, separated from it by spaces or line breaks only
        /// </summary>
        /// <param name="rtb">Text box</param>
        /// <returns>The word, or an empty string when a punctuation sign or the start of the text comes first</returns>
        public static string GetPreviousWord(RichTextBox rtb)
        {
            var position = WordEdge(rtb.CaretPosition, LogicalDirection.Backward);

            // Spaces, runs and paragraph boundaries between the two words are stepped over
            while (position != null && position.GetPointerContext(LogicalDirection.Backward) != TextPointerContext.None)
            {
                if (position.GetPointerContext(LogicalDirection.Backward) == TextPointerContext.Text)
                {
                    var text = position.GetTextInRun(LogicalDirection.Backward);
                    var trimmed = text.TrimEnd();
                    if (trimmed.Length > 0)
                    {
                        return trimmed.Substring(trimmed.Length - CountWordCharacters(trimmed, LogicalDirection.Backward));
                    }
                }
                position = position.GetNextContextPosition(LogicalDirection.Backward);
            }

            return "";
        }

        /// <summary>
        /// Gets the position of the word around the caret
        /// </summary>
        /// <param name="rtb">Text box</param>
        /// <returns>{ offset of the word from Document.ContentStart, length of the word }</returns>
        public static int[] GetCurrentWordPosition(RichTextBox rtb)
        {
            var start = WordEdge(rtb.CaretPosition, LogicalDirection.Backward);
            var end = WordEdge(rtb.CaretPosition, LogicalDirection.Forward);

            return new[] { rtb.Document.ContentStart.GetOffsetToPosition(start), start.GetOffsetToPosition(end) };
        }

        /// <summary>
        /// Moves from the position to the edge of its word in the given direction, inside the position's run
        /// </summary>
        private static TextPointer WordEdge(TextPointer position, LogicalDirection direction)
        {
            var count = CountWordCharacters(position.GetTextInRun(direction), direction);
            return position.GetPositionAtOffset(direction == LogicalDirection.Backward ? -count : count);
        }

        /// <summary>
        /// Counts the letters and digits at the end (backward) or at the start (forward) of the text
        /// </summary>
        internal static int CountWordCharacters(string text, LogicalDirection direction)
        {
            var count = 0;
            while (count < text.Length
                && char.IsLetterOrDigit(text[direction == LogicalDirection.Backward ? text.Length - 1 - count : count]))
            {
                count++;
            }
            return count;
        }
    }
}
