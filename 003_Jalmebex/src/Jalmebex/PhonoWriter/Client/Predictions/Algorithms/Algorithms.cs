using System.Collections.Generic;
using Jalmebex.PhonoWriter.Client.Predictions.SoundEx;
using Jalmebex.PhonoWriter.Core.Algorithms;
using Jalmebex.PhonoWriter.Core.Enumerations;

namespace Jalmebex.PhonoWriter.Client.Predictions.Algorithms
{
	/// <summary>
	/// Named wrappers over the word hashing algorithms.
	/// </summary>
	internal class Algorithms
	{
		/// <summary>
		/// Hashes the word with the algorithm currently in use (the Splitter algorithm)
		/// </summary>
		/// <param name="word">The word to be hash</param>
		/// <param name="language">Language of the word</param>
		/// <returns>The hashed word</returns>
		public static string Current(string word, LanguagesEnum language)
		{
			// PredictionFuzzy calls SplitterHashing.Hash directly, so changing this does not
			// change fuzzy matching against stored hashes.
			return Splitter( word, language );
		}

		/// <summary>
		/// Use the Double Metaphone Algorithm to hash the word
		/// </summary>
		/// <param name="word">The word to be hash</param>
		/// <returns>The hashed word</returns>
		public static List<string> DoubleMetaphone(string word)
		{
			var metaphone = new DoubleMetaphone(word);
			// Always returns two entries, primary first, so callers can index them.
			return new List< string > { metaphone.PrimaryKey, metaphone.AlternateKey };
		}

		/// <summary>
		/// Use the SoundEx Algorithm to hash the word
		/// </summary>
		/// <param name="word">The word to be hash</param>
		/// <returns>The hashed word</returns>
		public static string SoundEx(string word)
		{
			return FastSoundEx.SoundEx2( word );
		}

		/// <summary>
		/// Use the Splitter Algorithm to hash the word
		/// </summary>
		/// <param name="word">The word to be hash</param>
		/// <param name="language">The language of the word</param>
		/// <returns>The hashed word</returns>
		public static string Splitter(string word, LanguagesEnum language)
		{
			return SplitterHashing.Hash(word, language);
		}
	}
}
