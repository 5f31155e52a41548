using System.Linq;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Services;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Reads and writes the Definitions table.
    /// </summary>
    public class DefinitionsController
    {
        private readonly DatabaseService _service;

        public DefinitionsController(DatabaseService service)
        {
            _service = service;
        }

        /// <summary>
        /// The definition of that id, null if none.
        /// </summary>
        public Definition Research(int id)
        {
            return _service.Query("SELECT Id, Text FROM Definitions WHERE Id = @id",
                r => new Definition { Id = r.GetInt32(0), Text = r.GetString(1) }, ("@id", id)).FirstOrDefault();
        }

        /// <summary>
        /// Stores a new definition and returns its id.
        /// </summary>
        /// <param name="text">Text of the definition</param>
        /// <param name="isUpdated">1 when the user wrote it, else 0</param>
        public int Create(string text, int isUpdated)
        {
            return _service.Insert("INSERT INTO Definitions (Text, IsUpdated) VALUES (@text, @isUpdated)",
                ("@text", text), ("@isUpdated", isUpdated));
        }
    }
}
