using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Jalmebex.PhonoWriter.Client.Predictions
{
	/// <summary>
	/// Complète l'entrée : mots visibles qui commencent par elle, les plus fréquents d'abord.
	/// </summary>
	internal class PredictionClassic : Prediction
	{
		public PredictionClassic()
		{
			_name = "Classic";
		}

		public override List<PredictionValue> Work(string input, ParallelOptions parallelOptions)
		{
			var predictionValues = new List<PredictionValue>();

			if (parallelOptions.CancellationToken.IsCancellationRequested)
				return predictionValues;

			if (!_app.Configuration.ClassicPredictionActivated || input.Length < _app.Configuration.ClassicPredictionsMinCharNumber)
				return predictionValues;

			// La casse est ignorée : "Bon" complète aussi en "bonjour" (App remet la majuscule)
			var words = _app.LanguagesManager.CurrentLanguage.Words
				.Where(w => !w.IsHidden && w.Text.StartsWith(input, StringComparison.CurrentCultureIgnoreCase))
				.OrderByDescending(w => w.Occurrence)
				.Take(_app.Configuration.ClassicPredictionsNumber);

			foreach (var word in words)
			{
				predictionValues.Add(new PredictionValue { Prediction = word.Text, Value = word.Occurrence, Type = PredictionTypes.CLASSIC });
			}

			return predictionValues;
		}
	}
}
