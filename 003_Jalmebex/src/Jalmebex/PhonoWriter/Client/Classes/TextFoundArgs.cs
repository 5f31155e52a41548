using System;

namespace Jalmebex.PhonoWriter.Client.Classes
{
	/// <summary>
	/// Texte trouvé par un fournisseur de texte
	/// </summary>
	public class TextFoundArgs : EventArgs
	{
		/// <summary>
		/// Mot en cours
		/// </summary>
		public string Text { get; }

		/// <summary>
		/// Manière dont le texte a été obtenu
		/// </summary>
		public FetchTypeEnum FetchType { get; }

		public TextFoundArgs(string text, FetchTypeEnum fetchType)
		{
			Text = text;
			FetchType = fetchType;
		}
	}
}
