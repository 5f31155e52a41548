using System.Text;

namespace Jalmebex.PhonoWriter.Client.Predictions.SoundEx
{
	/// <summary>
	/// Code SoundEx américain : première lettre puis trois chiffres (ex. "Robert" -> "R163")
	/// </summary>
	public static class FastSoundEx
	{
		// Chiffre de chaque lettre A..Z ; '0' = voyelles et Y (séparent deux consonnes), '-' = H et W (transparents)
		private const string Codes = "0123012-02245501262301-202";

		/// <summary>
		/// Calcule le code SoundEx du mot (vide si le mot ne contient aucune lettre A-Z)
		/// </summary>
		public static string SoundEx2(string word)
		{
			var result = new StringBuilder(4);
			char last = ' ';

			foreach (char c in word.ToUpperInvariant())
			{
				if (c < 'A' || c > 'Z')
				{
					continue;
				}

				char code = Codes[c - 'A'];

				if (result.Length == 0)
				{
					result.Append(c);
				}
				else if (code != '0' && code != '-' && code != last)
				{
					result.Append(code);

					if (result.Length == 4)
					{
						break;
					}
				}

				// H et W ne séparent pas deux consonnes de même chiffre
				if (code != '-')
				{
					last = code;
				}
			}

			return result.Length == 0 ? string.Empty : result.ToString().PadRight(4, '0');
		}
	}
}
