using System;

namespace Jalmebex.PhonoWriter.Client.Classes
{
	/// <summary>
	/// Séparateur (espace, retour à la ligne) trouvé par un fournisseur de texte
	/// </summary>
	public class SeparatorFoundArgs : EventArgs
	{
		/// <summary>
		/// Mot précédant le séparateur
		/// </summary>
		public string PreviousWord { get; }

		public SeparatorFoundArgs(string previousWord)
		{
			PreviousWord = previousWord;
		}
	}
}
