using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Jalmebex.PhonoWriter.Client.Predictions;
using Jalmebex.PhonoWriter.Core.Services.Log;

namespace Jalmebex.PhonoWriter.Client.Managers
{
	/// <summary>
	/// Gestionnaire des prédictions : lance les algorithmes sur l'entrée et rend leurs mots
	/// </summary>
	public class PredictionsManager
	{
		private App _app;
		private Log _log;

		/// <summary>
		/// Prédictions du mot en cours, dans l'ordre d'affichage
		/// </summary>
		private List<Prediction> _predictions = new List<Prediction>();

		/// <summary>
		/// Mots qui suivent le mot précédent
		/// </summary>
		private PredictionRelationship _relationship;

		/// <summary>
		/// Levé (hors du thread de l'UI) quand les prédictions d'une requête sont prêtes
		/// </summary>
		public event EventHandler<PredictionsFoundArgs> PredictionsFound;

		public PredictionsManager()
		{
			_app = (App)Application.Current;
			_log = new Log(_app.LogService, GetType().Name);
		}

		/// <summary>
		/// Création des prédictions (la langue courante doit être chargée)
		/// </summary>
		public void Initialize()
		{
			_predictions = new List<Prediction>
			{
				new PredictionClassic(),
				new PredictionFuzzy(),
				new PredictionPhonetic()
			};

			_relationship = new PredictionRelationship();
		}

		/// <summary>
		/// Demande les prédictions de l'entrée ; la réponse arrive par PredictionsFound
		/// </summary>
		/// <param name="input">Mot en cours</param>
		public void Request(string input)
		{
			Task.Run(() =>
			{
				var predictions = _app.PredictionsService.Request(_predictions, input);

				// Une requête remplacée par une plus récente est abandonnée sans réponse
				if (predictions != null)
				{
					PredictionsFound?.Invoke(this, new PredictionsFoundArgs(input, predictions));
				}
			});
		}

		/// <summary>
		/// Mots des prédictions, dans leur ordre (classiques, floues puis phonétiques), chacun une seule fois
		/// </summary>
		/// <param name="predictions">Prédictions d'une requête</param>
		/// <param name="input">Entrée de la requête</param>
		public List<string> Filter(List<PredictionValue> predictions, string input)
		{
			_log.Debug("Filter [input : '{0}', predictions : {1}]", input, predictions.Count);

			return predictions.Select(p => p.Prediction).Where(p => !String.IsNullOrEmpty(p)).Distinct().ToList();
		}

		/// <summary>
		/// Mots qui suivent le plus souvent le mot précédent
		/// </summary>
		/// <param name="previousWord">Mot précédent</param>
		public List<PredictionValue> RequestRelationships(string previousWord)
		{
			return _relationship.Work(previousWord, new ParallelOptions());
		}
	}
}
