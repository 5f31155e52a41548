using System.Collections.Generic;
using System.Windows;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Enumerations;

namespace Jalmebex.PhonoWriter.Client.Managers
{
	/// <summary>
	/// Gestionnaire des langues du dictionnaire et de leurs mots
	/// </summary>
	public class LanguagesManager
	{
		private App _app;
		private Language _currentLanguage;

		/// <summary>
		/// Mots de la langue courante : texte en minuscules -> code (position d'ajout : 0, 1, 2...)
		/// </summary>
		public Dictionary<string, int> words = new Dictionary<string, int>();

		/// <summary>
		/// Image de chaque mot de la langue courante : code -> Word.Image (0 = aucune)
		/// </summary>
		public Dictionary<int, int> images = new Dictionary<int, int>();

		/// <summary>
		/// Langues, dans l'ordre des Id (1 = français ... 5 = espagnol)
		/// </summary>
		public List<Language> Languages { get; private set; } = new List<Language>();

		/// <summary>
		/// Langue des prédictions ; la changer recharge words et images
		/// </summary>
		public Language CurrentLanguage
		{
			get { return _currentLanguage; }
			set
			{
				_currentLanguage = value;
				LoadWords();
			}
		}

		public LanguagesManager()
		{
			_app = (App)Application.Current;
		}

		/// <summary>
		/// Charge les langues et leurs mots depuis la base de données
		/// </summary>
		public void Initialize()
		{
			Languages = _app.DatabaseController.LanguagesController.ResearchAll();

			// Configuration.Language est 1-based, Languages est indexée depuis 0 (comme App.Configuration_Changed)
			CurrentLanguage = Languages[_app.Configuration.Language - 1];
		}

		/// <summary>
		/// Langue d'une valeur de LanguagesEnum (null si elle n'est pas dans la base)
		/// </summary>
		public Language GetLanguage(LanguagesEnum language)
		{
			return Languages.Find(l => l.Id == (int)language);
		}

		private void LoadWords()
		{
			words.Clear();
			images.Clear();

			foreach (var word in _currentLanguage.Words)
			{
				var text = word.Text.ToLower();

				// Un texte présent deux fois (casse différente) garde son premier mot
				if (words.ContainsKey(text))
				{
					continue;
				}

				// Le code est la position d'ajout
				var id = words.Count;
				words.Add(text, id);
				images.Add(id, word.Image);
			}
		}
	}
}
