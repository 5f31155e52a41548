using System.Globalization;
using System.Text;
using Jalmebex.PhonoWriter.Core.Enumerations;

namespace Jalmebex.PhonoWriter.Core.Algorithms
{
    /// <summary>
    /// Splitter hashing: the letters of a word split into its consonants and its vowels, so that
    /// words written with the right consonants but wrong vowels (or the reverse) can be found.
    /// </summary>
    public static class SplitterHashing
    {
        /// <summary>
        /// Hashes the word into "consonants,vowels": its lower-cased letters in order, anything
        /// else left out. Accented vowels, œ and æ are vowels. Y is a vowel in French and German;
        /// in the other languages only when no vowel follows it ("my", "hoy" but "yes", "yo").
        /// </summary>
        /// <param name="word">The word to hash</param>
        /// <param name="language">Language of the word</param>
        /// <returns>"consonants,vowels", "," when the word has no letter</returns>
        public static string Hash(string word, LanguagesEnum language)
        {
            var consonants = new StringBuilder();
            var vowels = new StringBuilder();
            var text = word.ToLowerInvariant();

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];

                if (!char.IsLetter(c))
                    continue;

                bool vowel = IsVowel(c);

                if (c == 'y' || c == 'ÿ')
                    vowel = language == LanguagesEnum.Francais || language == LanguagesEnum.Deutsch
                        || i + 1 == text.Length || !IsVowel(text[i + 1]);

                (vowel ? vowels : consonants).Append(c);
            }

            return consonants + "," + vowels;
        }

        /// <summary>
        /// Reads a hash back into its parts: [0] the consonants, [1] the vowels.
        /// </summary>
        public static string[] Split(string hash)
        {
            return hash.Split(',');
        }

        /// <summary>
        /// A, e, i, o, u with or without accents, œ and æ.
        /// </summary>
        private static bool IsVowel(char c)
        {
            char letter = c.ToString().Normalize(NormalizationForm.FormD)[0];
            return "aeiouœæ".IndexOf(letter) >= 0;
        }
    }
}
