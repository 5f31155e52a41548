using Jalmebex.PhonoWriter.Core.Algorithms;
using Jalmebex.PhonoWriter.Core.Enumerations;
using Xunit;

namespace PhonoWriter.Tests
{
    public class SplitterHashingTests
    {
        [Fact]
        public void Hash_SeparatesConsonantsFromVowels_AndSplitReadsItBack()
        {
            var hash = SplitterHashing.Hash("Bonjour", LanguagesEnum.Francais);

            // Letters are lowercased, and consonants then vowels are joined by a comma in their
            // order: b-n-j-r, o-o-u.
            Assert.Equal("bnjr,oou", hash);
            Assert.Equal(new[] { "bnjr", "oou" }, SplitterHashing.Split(hash));
        }

        [Fact]
        public void Hash_CountsAccentedVowels_AndYByLanguage_AndDropsOtherSigns()
        {
            // Accented vowels count as vowels, and the space and "!" are dropped.
            Assert.Equal("t,éé", SplitterHashing.Hash("Été !", LanguagesEnum.Francais));
            Assert.Equal("stl,yo", SplitterHashing.Hash("stylo", LanguagesEnum.Francais));
            // In English, y is a consonant at the start ("yes") and a vowel at the end ("my"). In
            // French, it is a vowel inside a word ("stylo").
            Assert.Equal("ys,e", SplitterHashing.Hash("yes", LanguagesEnum.English));
            Assert.Equal("m,y", SplitterHashing.Hash("my", LanguagesEnum.English));
            // Digits are dropped, which leaves only the comma.
            Assert.Equal(",", SplitterHashing.Hash("42", LanguagesEnum.English));
        }
    }
}
