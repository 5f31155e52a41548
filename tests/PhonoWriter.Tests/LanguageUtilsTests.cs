using Jalmebex.PhonoWriter.Client.Utils;
using Xunit;

namespace PhonoWriter.Tests
{
    public class LanguageUtilsTests
    {
        [Theory]
        [InlineData(1, "fr-FR", "fr")]
        [InlineData(2, "en-US", "en")]
        [InlineData(3, "de-DE", "de")]
        [InlineData(4, "it-IT", "it")]
        [InlineData(5, "es-ES", "es")]
        public void ConvertLanguageToString_GivesCultureAndShortName(int language, string culture, string shortName)
        {
            // false gives the full culture name and true the two-letter name, for language ids 1
            // to 5.
            Assert.Equal(culture, LanguageUtils.ConvertLanguageToString(language, false));
            Assert.Equal(shortName, LanguageUtils.ConvertLanguageToString(language, true));
        }
    }
}
