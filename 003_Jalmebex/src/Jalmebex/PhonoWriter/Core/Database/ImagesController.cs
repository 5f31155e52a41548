using System.Linq;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Services;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Reads and writes the Images table.
    /// </summary>
    public class ImagesController
    {
        private readonly DatabaseService _service;

        public ImagesController(DatabaseService service)
        {
            _service = service;
        }

        /// <summary>
        /// The picture of that id, null if none.
        /// </summary>
        public Image Research(int id)
        {
            return _service.Query("SELECT Id, FileName, IsUpdated FROM Images WHERE Id = @id",
                r => new Image { Id = r.GetInt32(0), FileName = r.GetString(1), IsUpdated = r.GetBoolean(2) }, ("@id", id)).FirstOrDefault();
        }

        /// <summary>
        /// Stores a new picture, sets its Id and returns it.
        /// </summary>
        public int Create(Image image)
        {
            image.Id = _service.Insert("INSERT INTO Images (FileName, IsUpdated) VALUES (@fileName, @isUpdated)",
                ("@fileName", image.FileName), ("@isUpdated", image.IsUpdated));
            return image.Id;
        }
    }
}
