using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace Jalmebex.PhonoWriter.Client.Predictions
{
	/// <summary>
	/// Algorithme de prédiction : donne des mots pour l'entrée de l'utilisateur
	/// </summary>
	public abstract class Prediction
	{
		/// <summary>
		/// Application (configuration, langues, moteurs, base de données)
		/// </summary>
		protected App _app = (App)Application.Current;

		/// <summary>
		/// Nom de l'algorithme
		/// </summary>
		protected string _name;

		/// <summary>
		/// Calcule les prédictions ; s'arrête dès que parallelOptions.CancellationToken est annulé
		/// </summary>
		/// <param name="input">Entrée de l'utilisateur</param>
		/// <param name="parallelOptions">Options de la requête en cours</param>
		/// <returns>Prédictions trouvées</returns>
		public abstract List<PredictionValue> Work(string input, ParallelOptions parallelOptions);
	}
}
