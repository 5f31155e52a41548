using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Services;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Writes the Alternatives table; LanguagesController reads it.
    /// </summary>
    public class AlternativesController
    {
        private readonly DatabaseService _service;

        public AlternativesController(DatabaseService service)
        {
            _service = service;
        }

        /// <summary>
        /// Stores a new alternative, sets its Id and returns it.
        /// </summary>
        public int Create(Alternative alternative)
        {
            // Id comes from the inserted row. Word must be the id of a stored word:
            // LanguagesController loads alternatives through a join on Words, so one without its
            // word is never read back.
            alternative.Id = _service.Insert("INSERT INTO Alternatives (Word, Text) VALUES (@word, @text)",
                ("@word", alternative.Word), ("@text", alternative.Text));
            return alternative.Id;
        }

        public void Update(Alternative alternative)
        {
            // Every column is rewritten, matched by the Id set by Create.
            _service.Execute("UPDATE Alternatives SET Word = @word, Text = @text WHERE Id = @id",
                ("@word", alternative.Word), ("@text", alternative.Text), ("@id", alternative.Id));
        }

        public void Delete(Alternative alternative)
        {
            // Only Id is used; an Id with no row deletes nothing.
            _service.Execute("DELETE FROM Alternatives WHERE Id = @id", ("@id", alternative.Id));
        }
    }
}
