using System;

namespace Jalmebex.PhonoWriter.Client.Classes {
    /// <summary>
    /// Interface used by the main window to receive events from the spy service, and to write modification on the text processor.
    /// </summary>
    public interface ITextProvider {

        /// <summary>
        /// Triggered when text is detected in the text processor.
        /// </summary>
        event EventHandler<TextFoundArgs> TextFound;

        /// <summary>
        /// Triggered when a separator is detected in the text processor.
        /// </summary>
        event EventHandler<SeparatorFoundArgs> SeparatorFound;

        /// <summary>
        /// Triggered when a punctuation is detected in the text processor.
        /// </summary>
        event EventHandler PunctuationFound;


        /// <summary>
        /// Apply prediction based on the type of edit mode used (using fetch type if in manual edit mode)
        /// </summary>
        /// <param name="input">Text of the input</param>
        /// <param name="prediction">Choosen prediction (text)</param>
        void Apply(string input, string prediction);

        /// <summary>
        /// Used in edit mode, indicate that we want to go backgward on word by word basis.
        /// </summary>
        string GetPreviousWord();
    }
}
