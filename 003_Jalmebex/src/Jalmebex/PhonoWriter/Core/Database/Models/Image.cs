namespace Jalmebex.PhonoWriter.Core.Database.Models
{
    /// <summary>
    /// A picture file linked to words by its Id.
    /// </summary>
    public class Image
    {
        public int Id { get; set; }

        public string FileName { get; set; }

        public bool IsUpdated { get; set; }
    }
}
