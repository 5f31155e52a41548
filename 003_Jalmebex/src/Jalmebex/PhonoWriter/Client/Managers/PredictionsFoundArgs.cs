using System;
using System.Collections.Generic;
using Jalmebex.PhonoWriter.Client.Predictions;

namespace Jalmebex.PhonoWriter.Client.Managers
{
	/// <summary>
	/// Prédictions trouvées pour une entrée
	/// </summary>
	public class PredictionsFoundArgs : EventArgs
	{
		/// <summary>
		/// Entrée de la requête
		/// </summary>
		public string Input { get; }

		/// <summary>
		/// Prédictions trouvées
		/// </summary>
		public List<PredictionValue> Predictions { get; }

		public PredictionsFoundArgs(string input, List<PredictionValue> predictions)
		{
			Input = input;
			Predictions = predictions;
		}
	}
}
