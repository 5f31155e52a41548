using System.Collections.Generic;
using System.Linq;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Services;
using Microsoft.Data.Sqlite;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Reads and writes the Words table.
    /// </summary>
    public class WordsController
    {
        /// <summary>
        /// The order must match the ordinals 0 to 8 in Read; moving a column makes every field
        /// after it read the wrong value.
        /// </summary>
        private const string COLUMNS = "Id, Language, Text, FuzzyHash, Occurrence, Image, Definition, IsHidden, IsUpdated";

        private readonly DatabaseService _service;
        private readonly DefinitionsController _definitions;

        public WordsController(DatabaseService service, DefinitionsController definitions)
        {
            _service = service;
            _definitions = definitions;
        }

        /// <summary>
        /// The word of that id, null if none.
        /// </summary>
        public Word Research(int id)
        {
            return _service.Query($"SELECT {COLUMNS} FROM Words WHERE Id = @id", Read, ("@id", id)).FirstOrDefault();
        }

        /// <summary>
        /// Words of the language that start with the given text and are no longer than length.
        /// </summary>
        public List<Word> ResearchByBeginning(Language language, string beginning, int length)
        {
            // substr is compared exactly, so the match is case-sensitive. Unlike LIKE, it treats %
            // and _ as plain characters. Length counts characters. With "cha" and 5, "chat" and
            // "chaud" match but "chanter" does not. An empty beginning returns every word of the
            // language up to that length.
            return _service.Query($"SELECT {COLUMNS} FROM Words WHERE Language = @language AND substr(Text, 1, length(@beginning)) = @beginning AND length(Text) <= @length ORDER BY Id",
                Read, ("@language", language.Id), ("@beginning", beginning), ("@length", length));
        }

        /// <summary>
        /// Only for LanguagesController, which groups every word by language in one pass.
        /// </summary>
        internal List<Word> ResearchAll()
        {
            return _service.Query($"SELECT {COLUMNS} FROM Words ORDER BY Id", Read);
        }

        /// <summary>
        /// Stores a new word, sets its Id and returns it.
        /// </summary>
        public int Create(Word word)
        {
            // Id is taken from the inserted row. The controller is attached so GetDefinition also
            // works on a word built with the constructor.
            word.Id = _service.Insert("INSERT INTO Words (Language, Text, FuzzyHash, Occurrence, Image, Definition, IsHidden, IsUpdated) VALUES (@language, @text, @fuzzyHash, @occurrence, @image, @definition, @isHidden, @isUpdated)",
                Values(word));
            word.DefinitionsController = _definitions;
            return word.Id;
        }

        public void Update(Word word)
        {
            // Every column is rewritten, matched by Id. FuzzyHash is written as given, so it must
            // be recomputed by the caller when Text changes.
            _service.Execute("UPDATE Words SET Language = @language, Text = @text, FuzzyHash = @fuzzyHash, Occurrence = @occurrence, Image = @image, Definition = @definition, IsHidden = @isHidden, IsUpdated = @isUpdated WHERE Id = @id",
                Values(word));
        }

        /// <summary>
        /// Deletes the word with its pairs and alternatives, which would otherwise point to nothing.
        /// </summary>
        public void Delete(Word word)
        {
            // Pairs are removed whether the word is first or next. The three statements run in
            // order in one command.
            _service.Execute("DELETE FROM Words WHERE Id = @id; DELETE FROM Pairs WHERE FirstWord = @id OR NextWord = @id; DELETE FROM Alternatives WHERE Word = @id",
                ("@id", word.Id));
        }

        /// <summary>
        /// Not static, because every word read gets this controller's DefinitionsController.
        /// </summary>
        private Word Read(SqliteDataReader r)
        {
            return new Word
            {
                Id = r.GetInt32(0),
                Language = r.GetInt32(1),
                Text = r.GetString(2),
                FuzzyHash = r.GetString(3),
                Occurrence = r.GetInt32(4),
                Image = r.GetInt32(5),
                Definition = r.GetInt32(6),
                IsHidden = r.GetBoolean(7),
                IsUpdated = r.GetBoolean(8),
                DefinitionsController = _definitions
            };
        }

        private static (string, object)[] Values(Word word)
        {
            return new (string, object)[]
            {
                ("@id", word.Id), ("@language", word.Language), ("@text", word.Text), ("@fuzzyHash", word.FuzzyHash), ("@occurrence", word.Occurrence),
                ("@image", word.Image), ("@definition", word.Definition), ("@isHidden", word.IsHidden), ("@isUpdated", word.IsUpdated)
            };
        }
    }
}
