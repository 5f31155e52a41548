using ZALVAVIA.PhonoWriter.Client.Enumerations;
using ZALVAVIA.PhonoWriter.Client.Predictions.SoundEx;
using System.Collections.Generic;

namespace ZALVAVIA.PhonoWriter.Client.Predictions.Algorithms
{
    /// <summary>
    /// Static helpers that turn a word into phonetic codes, one method per algorithm.
    /// </summary>
    internal class Algorithms
    {
        /// <summary>
        /// Gets code that represents the given word using the current algorithm.
        /// </summary>
        public static string Current(string word, LanguageEnum language)
        {
            // Current only delegates to Splitter, so every caller of Current follows whatever
            // Splitter produces for the given language.
            return Splitter(word, language);
        }

        /// <summary>
        /// Gets code that represents the given word using the Double Metaphone algorithm.
        /// </summary>
        public static List<string> DoubleMetaphone(string word)
        {
            DoubleMetaphone doubleMetaphone = new DoubleMetaphone(word);
            // Always two entries: the primary key first, then the alternate key.
            return new List<string>() { doubleMetaphone.PrimaryKey, doubleMetaphone.AlternateKey };
        }

        /// <summary>
        /// Gets code that represents the given word using the SoundEx algorithm.
        /// </summary>
        public static string SoundEx(string word)
        {
            return FastSoundEx.SoundEx2(word);
        }

        /// <summary>
        /// Gets code that represents the given word using the Splitter algorithm.
        /// </summary>
        public static string Splitter(string word, LanguageEnum language)
        {
            return SplitterHashing.Hash(word, language);
        }
    }
}
