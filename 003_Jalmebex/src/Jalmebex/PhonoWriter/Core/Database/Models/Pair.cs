namespace Jalmebex.PhonoWriter.Core.Database.Models
{
    /// <summary>
    /// Two words that follow each other, with how often they did.
    /// </summary>
    public class Pair
    {
        public int Id { get; set; }

        /// <summary>
        /// Id of the first word
        /// </summary>
        public int FirstWord { get; set; }

        /// <summary>
        /// Id of the word that follows
        /// </summary>
        public int NextWord { get; set; }

        public int Occurrence { get; set; }

        public bool IsUpdated { get; set; }

        public Pair()
        {
        }

        public Pair(Word first, Word next)
        {
            FirstWord = first.Id;
            NextWord = next.Id;
            Occurrence = 1;
        }
    }
}
