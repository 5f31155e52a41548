using System;
using System.IO;

namespace Jalmebex.PhonoWriter.Client.Values
{
	/// <summary>
	/// Chemins, adresses et noms partagés par l'application
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Dossier de l'exécutable
		/// </summary>
		public static readonly string APPLICATION_PATH = AppDomain.CurrentDomain.BaseDirectory;

		public static readonly string EXECUTABLE_PATH = Path.Combine(APPLICATION_PATH, "PhonoWriter.exe");

		/// <summary>
		/// Données livrées avec l'application (dictionnaire de base) ; Images : images du dictionnaire de base, qui n'en livre aucune
		/// </summary>
		public static readonly string COMMON_APP_PATH = Path.Combine(APPLICATION_PATH, "Data");

		public static readonly string IMAGES_PATH = Path.Combine(COMMON_APP_PATH, "Images");

		public static readonly string DATABASE_BASE_FILE = Path.Combine(COMMON_APP_PATH, "dictionary.sqlite3");

		/// <summary>
		/// Dossier de l'utilisateur dans Mes Documents
		/// </summary>
		public static readonly string LOCAL_APP_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PhonoWriter");

		public static readonly string IMAGES_CUSTOM_PATH = Path.Combine(LOCAL_APP_PATH, "Images");

		public static readonly string CONFIG_FILE = Path.Combine(LOCAL_APP_PATH, "configuration.xml");

		public static readonly string DATABASE_FILE = Path.Combine(LOCAL_APP_PATH, "phonowriter.sqlite3");

		public static readonly string DATABASE_FILE_COPY = Path.Combine(LOCAL_APP_PATH, "phonowriter.sqlite3.copy");

		public static readonly string LOG_FILE = Path.Combine(LOCAL_APP_PATH, "phonowriter.log");

		public static readonly string LICENSE_FILE = Path.Combine(LOCAL_APP_PATH, "license.lic");

		/// <summary>
		/// Nom du jeu de ressources des textes de la licence
		/// </summary>
		public const string LICENSE_RESOURCES = "Jalmebex.PhonoWriter.Client.Resources.License";

		public const string PAYPAL_URL = "https://www.phonowriter.example/acheter";

		public const string PAYPAL_GRE10_URL = "https://www.phonowriter.example/acheter/gre10";
	}
}
