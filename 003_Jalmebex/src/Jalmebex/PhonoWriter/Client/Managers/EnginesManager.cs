using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows;
using Jalmebex.PhonoWriter.Client.Values;
using Jalmebex.PhonoWriter.CommonLibrary;

namespace Jalmebex.PhonoWriter.Client.Managers
{
	/// <summary>
	/// Gestionnaire des moteurs vocaux : les modules exportés (MEF) comme AbstractEngine dans le dossier Engines
	/// </summary>
	public class EnginesManager
	{
		private CompositionContainer _container;

		/// <summary>
		/// Moteurs trouvés
		/// </summary>
		private List<AbstractEngine> _engines = new List<AbstractEngine>();

		/// <summary>
		/// Moteur utilisé (le premier trouvé, null s'il n'y en a aucun)
		/// </summary>
		public AbstractEngine CurrentEngine { get; private set; }

		/// <summary>
		/// Pour savoir si un moteur est disponible
		/// </summary>
		public bool HasEngines => CurrentEngine != null;

		/// <summary>
		/// Charge les moteurs du dossier Engines à côté de l'exécutable et leur donne la voix configurée
		/// </summary>
		public EnginesManager()
		{
			var folder = Path.Combine(Constants.APPLICATION_PATH, "Engines");

			if (Directory.Exists(folder))
			{
				_container = new CompositionContainer(new DirectoryCatalog(folder));
				_engines = _container.GetExportedValues<AbstractEngine>().ToList();
			}

			CurrentEngine = _engines.FirstOrDefault();

			if (CurrentEngine != null)
			{
				CurrentEngine.SetVoiceToUse(((App)Application.Current).Configuration.VoiceName);
			}
		}

		/// <summary>
		/// Libère les moteurs
		/// </summary>
		public void Dispose()
		{
			foreach (var engine in _engines)
			{
				engine.Dispose();
			}

			_container?.Dispose();
		}
	}
}
