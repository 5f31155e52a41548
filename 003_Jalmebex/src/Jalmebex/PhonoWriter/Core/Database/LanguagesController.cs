using System.Collections.Generic;
using System.Linq;
using Jalmebex.PhonoWriter.Core.Database.Models;
using Jalmebex.PhonoWriter.Core.Services;

namespace Jalmebex.PhonoWriter.Core.Database
{
    /// <summary>
    /// Reads the languages with their words and alternatives.
    /// </summary>
    public class LanguagesController
    {
        private readonly DatabaseService _service;
        private readonly WordsController _words;
        private readonly AlternativesController _alternatives;

        public LanguagesController(DatabaseService service, WordsController words, AlternativesController alternatives)
        {
            _service = service;
            _words = words;
            _alternatives = alternatives;
        }

        /// <summary>
        /// Every language ordered by Id, each with its words and alternatives, bound to the
        /// controllers so that its Create, Update and Delete persist.
        /// </summary>
        public List<Language> ResearchAll()
        {
            var languages = _service.Query("SELECT Id, Name FROM Languages ORDER BY Id",
                r => new Language { Id = r.GetInt32(0), Name = r.GetString(1), WordsController = _words, AlternativesController = _alternatives });
            var byId = languages.ToDictionary(l => l.Id);

            foreach (var word in _words.ResearchAll())
            {
                if (byId.TryGetValue(word.Language, out var language))
                    language.Words.Add(word);
            }

            // An alternative belongs to the language of its word.
            var alternatives = _service.Query("SELECT a.Id, a.Word, a.Text, w.Language FROM Alternatives a JOIN Words w ON w.Id = a.Word ORDER BY a.Id",
                r => (Language: r.GetInt32(3), Alternative: new Alternative { Id = r.GetInt32(0), Word = r.GetInt32(1), Text = r.GetString(2) }));

            foreach (var item in alternatives)
            {
                if (byId.TryGetValue(item.Language, out var language))
                    language.Alternatives.Add(item.Alternative);
            }

            return languages;
        }
    }
}
