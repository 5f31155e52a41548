namespace Jalmebex.PhonoWriter.Client.Utils
{
	/// <summary>
	/// Noms de culture des langues
	/// </summary>
	public static class LanguageUtils
	{
		/// <summary>
		/// Cultures dans l'ordre de LanguagesEnum (1 = français ... 5 = espagnol)
		/// </summary>
		private static readonly string[] _cultures = { "fr-FR", "en-US", "de-DE", "it-IT", "es-ES" };

		/// <summary>
		/// Convertit un numéro de langue (1-based, LanguagesEnum) en nom de culture
		/// </summary>
		/// <param name="language">Numéro de la langue</param>
		/// <param name="shortName">true : code à deux lettres ("fr", pour CultureInfo, la barre d'état, la synthèse et le manuel) ; false : culture complète ("fr-FR", pour le moteur, les voix et XmlLanguage)</param>
		/// <returns>Nom de la culture</returns>
		public static string ConvertLanguageToString(int language, bool shortName)
		{
			var culture = _cultures[language - 1];

			return shortName ? culture.Substring(0, 2) : culture;
		}
	}
}
