using System;
using System.IO;
using System.Xml.Serialization;

namespace Jalmebex.PhonoWriter.Client
{
	/// <summary>
	/// Configuration de l'application, enregistrée en XML (un élément par propriété sous &lt;Configuration&gt;)
	/// </summary>
	public class Configuration
	{
		private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(Configuration));

		private string _file;

		/// <summary>
		/// Levé après chaque enregistrement
		/// </summary>
		public event EventHandler ConfigurationChanged;

		#region General

		public bool ActivateLogs { get; set; }
		public bool AutomaticPaste { get; set; }
		public bool CenterPredictionsAtStartup { get; set; }
		public bool CheckForUpdatesAtStartup { get; set; } = true;
		public bool ShowEditor { get; set; } = true;
		public bool SplashScreenAtStartup { get; set; } = true;
		public bool StartMinimized { get; set; }
		public bool StartWithWindows { get; set; }

		/// <summary>
		/// Version de l'application au dernier démarrage (vide au premier)
		/// </summary>
		public string Version { get; set; } = string.Empty;

		#endregion

		#region Languages, font and voice

		/// <summary>
		/// Langue de l'interface (valeur de LanguagesEnum, 1 = français)
		/// </summary>
		public int InterfaceLanguage { get; set; } = 1;

		/// <summary>
		/// Langue du dictionnaire et des prédictions (Id de la langue, 1 = français)
		/// </summary>
		public int Language { get; set; } = 1;

		public bool RemoveEszetts { get; set; }
		public string Font { get; set; } = "Arial";
		public int FontSize { get; set; } = 16;
		public string VoiceName { get; set; } = string.Empty;
		public int VoiceSpeed { get; set; }
		public int VoiceVolume { get; set; } = 50;

		#endregion

		#region Predictions

		public bool ClassicPredictionActivated { get; set; } = true;
		public int ClassicPredictionsNumber { get; set; } = 3;
		public int ClassicPredictionsMinCharNumber { get; set; } = 1;
		public bool FuzzyPredictionActivated { get; set; } = true;
		public int FuzzyPredictionNumber { get; set; } = 2;
		public bool PhoneticPredictionActivated { get; set; } = true;
		public int PhoneticPredictionNumber { get; set; } = 2;
		public int PhoneticMinCharNumber { get; set; } = 3;
		public int PhoneticMaxCharNumber { get; set; } = 20;
		public bool PictographicPrediction { get; set; }
		public bool PictographicHidePictureless { get; set; }

		#endregion

		#region Display

		public bool PredictionsAudition { get; set; }
		public bool PredictionsDefinition { get; set; }
		public bool Reading { get; set; }
		public bool ShowButtonAudition { get; set; } = true;
		public bool ShowButtonConfiguration { get; set; } = true;
		public bool ShowButtonDefinition { get; set; } = true;
		public bool ShowButtonPicture { get; set; } = true;
		public bool ShowButtonReading { get; set; } = true;
		public bool ShowWordEditbutton { get; set; } = true;
		public bool UseArrowKeys { get; set; } = true;
		public bool UseFunctionButtons { get; set; } = true;

		#endregion

		/// <summary>
		/// Ouvre la configuration du fichier, ou celle par défaut si le fichier n'existe pas encore
		/// </summary>
		/// <param name="file">Fichier de configuration</param>
		public static Configuration Open(string file)
		{
			Configuration configuration = new Configuration();

			if (File.Exists(file))
			{
				using (var stream = File.OpenRead(file))
				{
					configuration = (Configuration)_serializer.Deserialize(stream);
				}
			}

			configuration._file = file;
			return configuration;
		}

		/// <summary>
		/// Enregistre la configuration dans son fichier et prévient les abonnés
		/// </summary>
		public void Save()
		{
			var namespaces = new XmlSerializerNamespaces();
			namespaces.Add(string.Empty, string.Empty);

			using (var stream = File.Create(_file))
			{
				_serializer.Serialize(stream, this, namespaces);
			}

			ConfigurationChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
