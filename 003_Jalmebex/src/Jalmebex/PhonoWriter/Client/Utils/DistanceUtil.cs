using System;

namespace Jalmebex.PhonoWriter.Client.Utils
{
	/// <summary>
	/// Distances d'édition entre deux chaînes
	/// </summary>
	public static class DistanceUtil
	{
		/// <summary>
		/// Nombre minimal d'insertions, suppressions et substitutions pour passer de a à b
		/// </summary>
		public static int LevenshteinDistance(string a, string b)
		{
			return Distance(a, b, false);
		}

		/// <summary>
		/// Comme Levenshtein, mais l'inversion de deux lettres voisines ("hot dog" tapé "hto dgo")
		/// compte pour une seule faute, ce qui convient aux erreurs de frappe et de lecture
		/// </summary>
		public static int HotDogDistance(string a, string b)
		{
			return Distance(a, b, true);
		}

		private static int Distance(string a, string b, bool transpositions)
		{
			var d = new int[a.Length + 1, b.Length + 1];

			for (int i = 0; i <= a.Length; i++)
			{
				d[i, 0] = i;
			}
			for (int j = 0; j <= b.Length; j++)
			{
				d[0, j] = j;
			}

			for (int i = 1; i <= a.Length; i++)
			{
				for (int j = 1; j <= b.Length; j++)
				{
					int cost = a[i - 1] == b[j - 1] ? 0 : 1;
					d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);

					// Inversion de deux lettres voisines
					if (transpositions && i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
					{
						d[i, j] = Math.Min(d[i, j], d[i - 2, j - 2] + 1);
					}
				}
			}

			return d[a.Length, b.Length];
		}
	}
}
