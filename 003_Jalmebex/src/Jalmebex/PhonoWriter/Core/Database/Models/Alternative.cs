namespace Jalmebex.PhonoWriter.Core.Database.Models
{
    /// <summary>
    /// Another spelling of a word.
    /// </summary>
    public class Alternative
    {
        public int Id { get; set; }

        /// <summary>
        /// Id of the word
        /// </summary>
        public int Word { get; set; }

        public string Text { get; set; }
    }
}
