using System.Linq;
using System.Text;

namespace Jalmebex.PhonoWriter.Client.Predictions.SoundEx
{
	/// <summary>
	/// Double Metaphone : deux clés phonétiques (principale et alternative) de quatre caractères au plus.
	/// "0" note le son "th", "X" le son "ch"/"sh", "J" le son "j", "A" une voyelle initiale.
	/// </summary>
	public class DoubleMetaphone
	{
		private const int MaxLength = 4;

		private readonly StringBuilder _primary = new StringBuilder();
		private readonly StringBuilder _alternate = new StringBuilder();
		private readonly string _word;
		private readonly int _last;
		private readonly bool _slavoGermanic;

		/// <summary>
		/// Clé principale
		/// </summary>
		public string PrimaryKey { get; }

		/// <summary>
		/// Clé alternative (prononciation d'origine étrangère)
		/// </summary>
		public string AlternateKey { get; }

		/// <summary>
		/// Calcule les deux clés du mot
		/// </summary>
		public DoubleMetaphone(string word)
		{
			// Null becomes empty. Five trailing spaces keep lookahead such as At(current + 4) in
			// range and let patterns ending in a space, like "IER ", match only at the word's end.
			_word = (word ?? string.Empty).ToUpperInvariant() + "     ";
			// Index of the last real letter, before the padding: "SMITH" gives length 10 and _last
			// 4. An empty word gives -1, so Build codes nothing and both keys are empty.
			_last = _word.Length - 6;
			// Any W, K or CZ marks the word, which changes the G, J, R, S and Z rules.
			_slavoGermanic = _word.Contains("W") || _word.Contains("K") || _word.Contains("CZ") || _word.Contains("WITZ");

			Build();

			// One step can append two characters, so a key may pass four before the loop ends; it
			// is cut here.
			PrimaryKey = Truncate(_primary);
			AlternateKey = Truncate(_alternate);
		}

		private static string Truncate(StringBuilder key)
		{
			return key.Length > MaxLength ? key.ToString(0, MaxLength) : key.ToString();
		}

		private char At(int position)
		{
			// Out of range gives '\0', which is no vowel and matches no letter case, so negative
			// lookbehind needs no check.
			return position >= 0 && position < _word.Length ? _word[position] : '\0';
		}

		private bool At(int position, params string[] options)
		{
			if (position < 0)
			{
				return false;
			}

			// Ordinal match; an option running past the padded end never matches.
			return options.Any(o => position + o.Length <= _word.Length && string.CompareOrdinal(_word, position, o, 0, o.Length) == 0);
		}

		private bool IsVowel(int position)
		{
			return "AEIOUY".IndexOf(At(position)) >= 0;
		}

		private void Add(string primary, string alternate)
		{
			_primary.Append(primary);
			_alternate.Append(alternate);
		}

		private void Add(string both)
		{
			Add(both, both);
		}

		private void Build()
		{
			int current = 0;

			// Lettres muettes en début de mot
			if (At(0, "GN", "KN", "PN", "WR", "PS"))
			{
				// Only the first letter is dropped; the second is coded normally.
				current = 1;
			}

			// X initial se prononce S (Xavier)
			if (At(0) == 'X')
			{
				Add("S");
				current = 1;
			}

			// Runs while either key is short, and never past _last, so the padding is never coded.
			while ((_primary.Length < MaxLength || _alternate.Length < MaxLength) && current <= _last)
			{
				char c = At(current);

				switch (c)
				{
					case 'A': case 'E': case 'I': case 'O': case 'U': case 'Y':
						// Only a leading vowel is coded, as A; inner vowels add nothing.
						if (current == 0)
						{
							Add("A");
						}
						current++;
						break;

					case 'B':
						Add("P");
						// A doubled letter is consumed in one step, so "BB" gives a single P.
						current += At(current + 1) == 'B' ? 2 : 1;
						break;

					case 'Ç':
						Add("S");
						current++;
						break;

					case 'C':
						current = DoC(current);
						break;

					case 'D':
						if (At(current, "DG"))
						{
							if (At(current + 2, "I", "E", "Y"))
							{
								Add("J");
								current += 3;
							}
							else
							{
								Add("TK");
								current += 2;
							}
						}
						else
						{
							Add("T");
							current += At(current, "DT", "DD") ? 2 : 1;
						}
						break;

					case 'F': case 'K': case 'N': case 'Q': case 'V':
						Add(c == 'Q' ? "K" : c == 'V' ? "F" : c.ToString());
						current += At(current + 1) == c ? 2 : 1;
						break;

					case 'G':
						current = DoG(current);
						break;

					case 'H':
						// H seulement entre voyelles ou en tête devant une voyelle
						if ((current == 0 || IsVowel(current - 1)) && IsVowel(current + 1))
						{
							// IsVowel(-1) is false, hence the separate test for position 0. The
							// vowel after H is consumed with it; it would add nothing anyway.
							Add("H");
							current += 2;
						}
						else
						{
							current++;
						}
						break;

					case 'J':
						current = DoJ(current);
						break;

					case 'L':
						if (At(current + 1) == 'L')
						{
							// "-illo", "-illa", "-alle" espagnols : L muet dans l'alternative
							if ((current == _last - 2 && At(current - 1, "ILLO", "ILLA", "ALLE"))
								|| ((At(_last - 1, "AS", "OS") || At(_last, "A", "O")) && At(current - 1, "ALLE")))
							{
								// The alternate key gets nothing for the double L.
								Add("L", "");
							}
							else
							{
								Add("L");
							}
							current += 2;
						}
						else
						{
							Add("L");
							current++;
						}
						break;

					case 'M':
						Add("M");
						// In "DUMB" the final B is skipped with the M, and in "DUMBER" too. A
						// doubled M is also consumed once.
						current += (At(current - 1, "UMB") && (current + 1 == _last || At(current + 2, "ER"))) || At(current + 1) == 'M' ? 2 : 1;
						break;

					case 'Ñ':
						Add("N");
						current++;
						break;

					case 'P':
						if (At(current + 1) == 'H')
						{
							Add("F");
							current += 2;
						}
						else
						{
							Add("P");
							current += At(current + 1, "P", "B") ? 2 : 1;
						}
						break;

					case 'R':
						// R final muet du français (Rogier)
						if (current == _last && !_slavoGermanic && At(current - 2, "IE") && !At(current - 4, "ME", "MA"))
						{
							// Only the alternate key keeps the R: "ROGIER" gives primary "RJ" and
							// alternate "RJR".
							Add("", "R");
						}
						else
						{
							Add("R");
						}
						current += At(current + 1) == 'R' ? 2 : 1;
						break;

					case 'S':
						current = DoS(current);
						break;

					case 'T':
						if (At(current, "TION", "TIA", "TCH"))
						{
							// Consumes three letters: the N of "TION" is still coded on its own,
							// while "TCH" is used up.
							Add("X");
							current += 3;
						}
						else if (At(current, "TH", "TTH"))
						{
							if (At(current + 2, "OM", "AM") || At(0, "VAN ", "VON ", "SCH"))
							{
								Add("T");
							}
							else
							{
								// Primary key gets the th sound, alternate keeps T.
								Add("0", "T");
							}
							current += 2;
						}
						else
						{
							Add("T");
							current += At(current + 1, "T", "D") ? 2 : 1;
						}
						break;

					case 'W':
						current = DoW(current);
						break;

					case 'X':
						// X final muet du français (Breaux)
						if (!(current == _last && (At(current - 3, "IAU", "EAU") || At(current - 2, "AU", "OU"))))
						{
							Add("KS");
						}
						// XC and XX are consumed as one.
						current += At(current + 1, "C", "X") ? 2 : 1;
						break;

					case 'Z':
						if (At(current + 1) == 'H')
						{
							Add("J");
							current += 2;
						}
						else
						{
							if (At(current + 1, "ZO", "ZI", "ZA") || (_slavoGermanic && current > 0 && At(current - 1) != 'T'))
							{
								Add("S", "TS");
							}
							else
							{
								Add("S");
							}
							current += At(current + 1) == 'Z' ? 2 : 1;
						}
						break;

					default:
						current++;
						break;
				}
			}
		}

		/// <summary>
		/// Codes the C and returns the index of the next letter to code; DoG, DoJ, DoS and DoW keep
		/// the same rule.
		/// </summary>
		private int DoC(int current)
		{
			// "-ach-" germanique (Bacher, Macher)
			if (current > 1 && !IsVowel(current - 2) && At(current - 1, "ACH") && At(current + 2) != 'I'
				&& (At(current + 2) != 'E' || At(current - 2, "BACHER", "MACHER")))
			{
				Add("K");
				return current + 2;
			}

			if (current == 0 && At(current, "CAESAR"))
			{
				Add("S");
				// Consumes the C and the A after it.
				return current + 2;
			}

			if (At(current, "CHIA"))
			{
				Add("K");
				return current + 2;
			}

			if (At(current, "CH"))
			{
				if (current > 0 && At(current, "CHAE"))
				{
					Add("K", "X");
				}
				// Origine grecque en tête de mot (Charisma, Chorus)
				else if (current == 0 && (At(current + 1, "HARAC", "HARIS", "HOR", "HYM", "HIA", "HEM")) && !At(0, "CHORE"))
				{
					Add("K");
				}
				else if (At(0, "VAN ", "VON ", "SCH") || At(current - 2, "ORCHES", "ARCHIT", "ORCHID") || At(current + 2, "T", "S")
					|| ((At(current - 1, "A", "O", "U", "E") || current == 0) && At(current + 2, "L", "R", "N", "M", "B", "H", "F", "V", "W", " ")))
				{
					Add("K");
				}
				else if (current > 0)
				{
					if (At(0, "MC"))
					{
						Add("K");
					}
					else
					{
						Add("X", "K");
					}
				}
				else
				{
					Add("X");
				}
				// Every CH branch consumes both letters.
				return current + 2;
			}

			if (At(current, "CZ") && !At(current - 2, "WICZ"))
			{
				Add("S", "X");
				return current + 2;
			}

			if (At(current + 1, "CIA"))
			{
				Add("X");
				return current + 3;
			}

			if (At(current, "CC") && !(current == 1 && At(0) == 'M'))
			{
				if (At(current + 2, "I", "E", "H") && !At(current + 2, "HU"))
				{
					// Accident, Accede ; sinon Bacci, Bertucci
					Add((current == 1 && At(current - 1) == 'A') || At(current - 1, "UCCEE", "UCCES") ? "KS" : "X");
					return current + 3;
				}

				Add("K");
				return current + 2;
			}

			if (At(current, "CK", "CG", "CQ"))
			{
				Add("K");
				return current + 2;
			}

			if (At(current, "CI", "CE", "CY"))
			{
				if (At(current, "CIO", "CIE", "CIA"))
				{
					Add("S", "X");
				}
				else
				{
					Add("S");
				}
				return current + 2;
			}

			Add("K");

			if (At(current + 1, " C", " Q", " G"))
			{
				// A space then C, Q or G, possible when the input holds several words, is consumed
				// with this C.
				return current + 3;
			}

			// A following C, K or Q is skipped, but not the C of CE or CI, which is then coded as
			// S on its own.
			return At(current + 1, "C", "K", "Q") && !At(current + 1, "CE", "CI") ? current + 2 : current + 1;
		}

		private int DoG(int current)
		{
			if (At(current + 1) == 'H')
			{
				// GH after a consonant codes as K.
				if (current > 0 && !IsVowel(current - 1))
				{
					Add("K");
				}
				else if (current == 0)
				{
					// A leading GH gives J before I, otherwise K.
					Add(At(current + 2) == 'I' ? "J" : "K");
				}
				// GH muet après B, H ou D (Hugh, bough, broughton)
				else if (!((current > 1 && At(current - 2, "B", "H", "D")) || (current > 2 && At(current - 3, "B", "H", "D")) || (current > 3 && At(current - 4, "B", "H"))))
				{
					// Laugh, tough
					if (current > 2 && At(current - 1) == 'U' && At(current - 3, "C", "G", "L", "R", "T"))
					{
						Add("F");
					}
					else if (At(current - 1) != 'I')
					{
						Add("K");
					}
				}
				// Both G and H are consumed even when nothing was added.
				return current + 2;
			}

			if (At(current + 1) == 'N')
			{
				if (current == 1 && IsVowel(0) && !_slavoGermanic)
				{
					Add("KN", "N");
				}
				else if (!At(current + 2, "EY") && At(current + 1) != 'Y' && !_slavoGermanic)
				{
					Add("N", "KN");
				}
				else
				{
					Add("KN");
				}
				return current + 2;
			}

			if (At(current + 1, "LI") && !_slavoGermanic)
			{
				Add("KL", "L");
				return current + 2;
			}

			// A leading G before Y or one of these pairs: primary K, alternate J.
			if (current == 0 && (At(current + 1) == 'Y' || At(current + 1, "ES", "EP", "EB", "EL", "EY", "IB", "IL", "IN", "IE", "EI", "ER")))
			{
				Add("K", "J");
				return current + 2;
			}

			if ((At(current + 1, "ER") || At(current + 1) == 'Y') && !At(0, "DANGER", "RANGER", "MANGER")
				&& !At(current - 1, "E", "I") && !At(current - 1, "RGY", "OGY"))
			{
				Add("K", "J");
				return current + 2;
			}

			if (At(current + 1, "E", "I", "Y") || At(current - 1, "AGGI", "OGGI"))
			{
				if (At(0, "VAN ", "VON ", "SCH") || At(current + 1, "ET"))
				{
					Add("K");
				}
				else if (At(current + 1, "IER "))
				{
					// The trailing space matches the padding, so this applies only when GIER ends
					// the word or precedes a space.
					Add("J");
				}
				else
				{
					Add("J", "K");
				}
				return current + 2;
			}

			Add("K");
			return At(current + 1) == 'G' ? current + 2 : current + 1;
		}

		private int DoJ(int current)
		{
			// Jose, San Jacinto : J espagnol
			if (At(current, "JOSE") || At(0, "SAN "))
			{
				// JOSE alone at the start, or any J after a leading SAN, codes as H in both keys.
				if ((current == 0 && At(current + 4) == ' ') || At(0, "SAN "))
				{
					Add("H");
				}
				else
				{
					Add("J", "H");
				}
				return current + 1;
			}

			if (current == 0)
			{
				// A leading J: primary J, alternate A.
				Add("J", "A");
			}
			else if (IsVowel(current - 1) && !_slavoGermanic && At(current + 1, "A", "O"))
			{
				Add("J", "H");
			}
			else if (current == _last)
			{
				// A final J adds nothing to the alternate key.
				Add("J", "");
			}
			else if (!At(current + 1, "L", "T", "K", "S", "N", "M", "B", "Z") && !At(current - 1, "S", "K", "L"))
			{
				Add("J");
			}

			// A J matching no branch above adds nothing; a doubled J is consumed in one step.
			return At(current + 1) == 'J' ? current + 2 : current + 1;
		}

		private int DoS(int current)
		{
			// Island, carlisle
			if (At(current - 1, "ISL", "YSL"))
			{
				// The S is silent: nothing is added.
				return current + 1;
			}

			if (current == 0 && At(current, "SUGAR"))
			{
				Add("X", "S");
				return current + 1;
			}

			if (At(current, "SH"))
			{
				Add(At(current + 1, "HEIM", "HOEK", "HOLM", "HOLZ") ? "S" : "X");
				return current + 2;
			}

			if (At(current, "SIO", "SIA"))
			{
				if (_slavoGermanic)
				{
					Add("S");
				}
				else
				{
					Add("S", "X");
				}
				return current + 3;
			}

			if ((current == 0 && At(current + 1, "M", "N", "L", "W")) || At(current + 1) == 'Z')
			{
				Add("S", "X");
				return At(current + 1) == 'Z' ? current + 2 : current + 1;
			}

			if (At(current, "SC"))
			{
				if (At(current + 2) == 'H')
				{
					if (At(current + 3, "OO", "ER", "EN", "UY", "ED", "EM"))
					{
						if (At(current + 3, "ER", "EN"))
						{
							Add("X", "SK");
						}
						else
						{
							Add("SK");
						}
					}
					else if (current == 0 && !IsVowel(3) && At(3) != 'W')
					{
						// Index 3 is the letter after SCH because current is 0 here.
						Add("X", "S");
					}
					else
					{
						Add("X");
					}
				}
				else if (At(current + 2, "I", "E", "Y"))
				{
					Add("S");
				}
				else
				{
					Add("SK");
				}
				// S, C and the next letter are consumed together.
				return current + 3;
			}

			// S final muet du français (Artois)
			if (current == _last && At(current - 2, "AI", "OI"))
			{
				Add("", "S");
			}
			else
			{
				Add("S");
			}

			return At(current + 1, "S", "Z") ? current + 2 : current + 1;
		}

		private int DoW(int current)
		{
			if (At(current, "WR"))
			{
				Add("R");
				return current + 2;
			}

			if (current == 0 && (IsVowel(current + 1) || At(current, "WH")))
			{
				// Wasserman : A ou F
				if (IsVowel(current + 1))
				{
					Add("A", "F");
				}
				else
				{
					Add("A");
				}
			}

			// W final polonais ou germanique (Filipowicz, Tchaikovsky)
			if ((current == _last && IsVowel(current - 1)) || At(current - 1, "EWSKI", "EWSKY", "OWSKI", "OWSKY") || At(0, "SCH"))
			{
				// Only the alternate key gets F.
				Add("", "F");
				return current + 1;
			}

			if (At(current, "WICZ", "WITZ"))
			{
				Add("TS", "FX");
				return current + 4;
			}

			// Any other W adds nothing.
			return current + 1;
		}
	}
}
