using System.Resources;
using Jalmebex.PhonoWriter.Client.I18N;

namespace Jalmebex.PhonoWriter.Client.Managers
{
	/// <summary>
	/// Accès par leur nom aux textes des jeux de ressources de l'application
	/// </summary>
	public static class ResourcesManager
	{
		/// <summary>
		/// Texte d'une clé dans un jeu de ressources, dans la langue de l'interface
		/// </summary>
		/// <param name="resources">Nom du jeu de ressources (ex. Constants.LICENSE_RESOURCES)</param>
		/// <param name="name">Clé du texte</param>
		public static string GetString(string resources, string name)
		{
			return new ResourceManager(resources, typeof(ResourcesManager).Assembly).GetString(name, Translator.Culture);
		}
	}
}
