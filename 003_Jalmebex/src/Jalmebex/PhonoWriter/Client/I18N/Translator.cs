using System.Globalization;
using Jalmebex.PhonoWriter.Client.Resources;

namespace Jalmebex.PhonoWriter.Client.I18N
{
	/// <summary>
	/// Langue des textes de l'interface
	/// </summary>
	public static class Translator
	{
		private static CultureInfo _culture;

		/// <summary>
		/// Culture des classes de ressources (Strings, License, Update)
		/// </summary>
		public static CultureInfo Culture
		{
			get { return _culture; }
			set
			{
				_culture = value;

				Strings.Culture = value;
				License.Culture = value;
				Update.Culture = value;
			}
		}
	}
}
