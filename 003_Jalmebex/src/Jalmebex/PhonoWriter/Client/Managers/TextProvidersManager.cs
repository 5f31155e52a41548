using System;
using System.Collections.Generic;
using Jalmebex.PhonoWriter.Client.Classes;

namespace Jalmebex.PhonoWriter.Client.Managers
{
	/// <summary>
	/// Réunit les fournisseurs de texte (éditeur, espion du clavier) : relaie leurs événements et
	/// applique les prédictions dans celui qui a parlé en dernier
	/// </summary>
	public class TextProvidersManager
	{
		private List<ITextProvider> _providers;

		public event EventHandler<TextFoundArgs> TextFound;
		public event EventHandler<SeparatorFoundArgs> SeparatorFound;
		public event EventHandler PunctuationFound;

		/// <summary>
		/// Dernier fournisseur à avoir levé un événement
		/// </summary>
		public ITextProvider CurrentProvider { get; private set; }

		/// <summary>
		/// Prépare la liste des fournisseurs
		/// </summary>
		public void Initialize()
		{
			_providers = new List<ITextProvider>();
		}

		/// <summary>
		/// Enregistre un fournisseur et relaie ses événements
		/// </summary>
		public void RegisterProvider(ITextProvider provider)
		{
			_providers.Add(provider);

			provider.TextFound += (sender, e) =>
			{
				CurrentProvider = provider;
				TextFound?.Invoke(sender, e);
			};
			provider.SeparatorFound += (sender, e) =>
			{
				CurrentProvider = provider;
				SeparatorFound?.Invoke(sender, e);
			};
			provider.PunctuationFound += (sender, e) =>
			{
				CurrentProvider = provider;
				PunctuationFound?.Invoke(sender, e);
			};
		}

		/// <summary>
		/// Applique la prédiction dans le fournisseur courant
		/// </summary>
		/// <param name="input">Lettres tapées</param>
		/// <param name="prediction">Prédiction choisie</param>
		public void Apply(string input, string prediction)
		{
			CurrentProvider.Apply(input, prediction);
		}
	}
}
