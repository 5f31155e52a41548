using Jalmebex.PhonoWriter.Client.Utils;
using Xunit;

namespace PhonoWriter.Tests
{
    public class DistanceUtilTests
    {
        [Fact]
        public void HotDogDistance_CountsAnInversionOnce_LevenshteinTwice()
        {
            // Without a swap of adjacent letters, both distances agree: 3 for "chat" to "chien".
            Assert.Equal(3, DistanceUtil.LevenshteinDistance("chat", "chien"));
            Assert.Equal(3, DistanceUtil.HotDogDistance("chat", "chien"));
            Assert.Equal(2, DistanceUtil.LevenshteinDistance("hto", "hot"));
            // "hto" to "hot" swaps two adjacent letters: Levenshtein counts 2 edits, HotDog counts
            // 1.
            Assert.Equal(1, DistanceUtil.HotDogDistance("hto", "hot"));
        }
    }
}
