using Jalmebex.PhonoWriter.Client.Utils;
using Xunit;

namespace PhonoWriter.Tests
{
    public class LanguageUtilsTests
    {
        [Theory]
        [InlineData(3, "de-DE", "de")]
        public void ConvertLanguageToString_GivesCultureAndShortName(int language, string culture, string shortName)
        {
            Assert.Equal(culture, LanguageUtils.ConvertLanguageToString(language, false));
            Assert.Equal(shortName, LanguageUtils.ConvertLanguageToString(language, true));
        }
    }
}
