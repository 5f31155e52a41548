namespace Jalmebex.PhonoWriter.Core.Database.Models
{
    /// <summary>
    /// Definition of a word, linked to it by its Id.
    /// </summary>
    public class Definition
    {
        public int Id { get; set; }

        public string Text { get; set; }
    }
}
