using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Jalmebex.PhonoWriter.Client.Predictions
{
	/// <summary>
	/// Une requête : lance toutes les prédictions en parallèle sur la même entrée
	/// </summary>
	public class PredictionsRequest
	{
		private readonly List<Prediction> _predictions;
		private readonly string _input;
		private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

		public PredictionsRequest(List<Prediction> predictions, string input)
		{
			_predictions = predictions;
			_input = input;
		}

		/// <summary>
		/// Lance les prédictions et réunit leurs résultats dans l'ordre des prédictions
		/// </summary>
		/// <returns>Les résultats, ou null si la requête a été abandonnée</returns>
		public List<PredictionValue> Run()
		{
			var results = new List<PredictionValue>[_predictions.Count];
			var parallelOptions = new ParallelOptions { CancellationToken = _cancellation.Token };

			try
			{
				Parallel.For(0, _predictions.Count, parallelOptions, i =>
				{
					results[i] = _predictions[i].Work(_input, parallelOptions);
				});
			}
			catch (OperationCanceledException)
			{
				return null;
			}

			if (_cancellation.IsCancellationRequested)
			{
				return null;
			}

			return results.SelectMany(r => r).ToList();
		}

		/// <summary>
		/// Abandonne la requête
		/// </summary>
		public void Cancel()
		{
			_cancellation.Cancel();
		}
	}
}
