using Jalmebex.PhonoWriter.Client.Predictions.SoundEx;
using Xunit;

namespace PhonoWriter.Tests
{
    public class SoundExTests
    {
        [Theory]
        [InlineData("Robert", "R163")]
        [InlineData("Ashcraft", "A261")] // H between two consonants of the same digit
        [InlineData("Pfister", "P236")]  // second letter with the first letter's digit
        [InlineData("Lee", "L000")]
        public void SoundEx2_GivesFourCharacterCode(string word, string code)
        {
            Assert.Equal(code, FastSoundEx.SoundEx2(word));
        }

        [Theory]
        [InlineData("Smith", "SM0", "XMT")]
        [InlineData("Schmidt", "XMT", "SMT")]
        [InlineData("Xavier", "SF", "SFR")] // silent French final R in the primary key
        public void DoubleMetaphone_GivesPrimaryAndAlternateKeys(string word, string primary, string alternate)
        {
            var metaphone = new DoubleMetaphone(word);

            Assert.Equal(primary, metaphone.PrimaryKey);
            Assert.Equal(alternate, metaphone.AlternateKey);
        }
    }
}
