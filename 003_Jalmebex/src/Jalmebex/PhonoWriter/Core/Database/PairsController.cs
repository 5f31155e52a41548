using System.Collections.Generic;
using System.Linq;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Services;
using Microsoft.Data.Sqlite;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Reads and writes the Pairs table.
    /// </summary>
    public class PairsController
    {
        /// <summary>
        /// The order must match the ordinals in Read.
        /// </summary>
        private const string COLUMNS = "Id, FirstWord, NextWord, Occurrence, IsUpdated";

        private readonly DatabaseService _service;

        public PairsController(DatabaseService service)
        {
            _service = service;
        }

        /// <summary>
        /// Pairs whose first word is the given word.
        /// </summary>
        public List<Pair> ResearchByFirstWord(Word firstWord)
        {
            // With no ORDER BY, the rows come back in no guaranteed order.
            return _service.Query($"SELECT {COLUMNS} FROM Pairs WHERE FirstWord = @first", Read, ("@first", firstWord.Id));
        }

        /// <summary>
        /// The pair of these two words, null if none.
        /// </summary>
        public Pair ResearchByWords(Word first, Word next)
        {
            // Uniqueness of the couple is not enforced here. If several rows match, the first one
            // returned is used.
            return _service.Query($"SELECT {COLUMNS} FROM Pairs WHERE FirstWord = @first AND NextWord = @next", Read,
                ("@first", first.Id), ("@next", next.Id)).FirstOrDefault();
        }

        /// <summary>
        /// Stores a new pair, sets its Id and returns it.
        /// </summary>
        public int Create(Pair pair)
        {
            // A row is created even when the couple already has one; ResearchByWords finds an
            // existing pair to update instead.
            pair.Id = _service.Insert("INSERT INTO Pairs (FirstWord, NextWord, Occurrence, IsUpdated) VALUES (@first, @next, @occurrence, @isUpdated)",
                ("@first", pair.FirstWord), ("@next", pair.NextWord), ("@occurrence", pair.Occurrence), ("@isUpdated", pair.IsUpdated));
            return pair.Id;
        }

        public void Update(Pair pair)
        {
            // Every column is rewritten from the object, so change a pair that was loaded, not one
            // built from scratch.
            _service.Execute("UPDATE Pairs SET FirstWord = @first, NextWord = @next, Occurrence = @occurrence, IsUpdated = @isUpdated WHERE Id = @id",
                ("@first", pair.FirstWord), ("@next", pair.NextWord), ("@occurrence", pair.Occurrence), ("@isUpdated", pair.IsUpdated), ("@id", pair.Id));
        }

        /// <summary>
        /// Static because, unlike a Word, a Pair needs no controller attached.
        /// </summary>
        private static Pair Read(SqliteDataReader r)
        {
            return new Pair { Id = r.GetInt32(0), FirstWord = r.GetInt32(1), NextWord = r.GetInt32(2), Occurrence = r.GetInt32(3), IsUpdated = r.GetBoolean(4) };
        }
    }
}
